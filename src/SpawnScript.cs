using UnityEngine;

public class SpawnScript : MonoBehaviour {

	public GameObject obj;
	public GameObject player;
	public float spawnMin = 1f;
	public float spawnMax = 2f;
    public int x = 60;

    void FixedUpdate()
    {
        int last = x;
        x = (int)player.transform.position.x;

        // The truncated x spawns once as it reaches a multiple of 28, including 0.
        if (x % 28 == 0 && x != last)
        {
            Instantiate(obj, transform.position, Quaternion.identity);
        }
    }
}
