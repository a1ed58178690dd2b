/*
 * On any trigger entry, spawns obj 98 units to the right at z 0.
 */
using UnityEngine;

public class ChangeScene : MonoBehaviour {

    public GameObject obj;

    void OnTriggerEnter2D(Collider2D other)
    {
        Instantiate(obj, new Vector3(transform.position.x + 98, transform.position.y, 0), Quaternion.identity);
    }
}
