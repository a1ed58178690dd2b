using UnityEngine;

public class CameraRunnerScript : MonoBehaviour
{

    public Transform player;

    // Update is called once per frame
    void Update()
    {
        // The camera tracks only the runner's x. The fixed y of 0 and z of -10 keep the view level
        // and in front of the scene.
        transform.position = new Vector3(player.position.x, 0, -10);
    }
}
