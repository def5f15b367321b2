using UnityEngine;

/// <summary>
/// Has no behaviour; attaching it to an object has no effect.
/// </summary>
public class Passengercollection : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
