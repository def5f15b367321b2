using UnityEngine;

/// <summary>
/// Hides the three soldiers when an object tagged "vanished" enters this trigger.
/// </summary>
public class vanish : MonoBehaviour {

	public GameObject soldier1;
	public GameObject soldier2;
	public GameObject soldier3;



	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerEnter(Collider col)
	
	
	{
		if (col.tag == "vanished") {
			print ("321");
			soldier1.SetActive (false);
			soldier2.SetActive (false);
			soldier3.SetActive (false);


		}

	}
}
