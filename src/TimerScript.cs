using UnityEngine;

/// <summary>
/// Both callbacks are empty, so this adds no behaviour.
/// </summary>
public class TimerScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
