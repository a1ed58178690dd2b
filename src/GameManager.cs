using UnityEngine;

public class GameManager : MonoBehaviour {

    /// <summary>
    /// This is the number of scenarios, default 3, and it can be set in the Inspector.
    /// </summary>
    public int scenarios = 3;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
