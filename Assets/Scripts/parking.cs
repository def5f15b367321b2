/*
 * On the Player's first entry into this trigger, park1 is hidden and both player rigidbodies are
 * made kinematic for six seconds. The script also sets the static reached flag, which Movements
 * checks each frame to move its object. Start clears reached, so a reloaded scene begins
 * unreached.
 */
using UnityEngine;
using System.Collections;

public class parking : MonoBehaviour {

	public GameObject park1;
	public GameObject player;
	public GameObject player1;
	/// <summary>
	/// Static, so all instances share one value.
	/// </summary>
	public static bool reached;
    public bool once;
	// Use this for initialization
	void Start () {
        reached = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider col)
	{
		if (col.tag == "Player") 
		{
			park1.gameObject.SetActive(false);
            // once stops a second freeze on re-entry, though park1 is hidden on every entry.
            if(!once)
            {
                park1.SetActive(false);
                player.GetComponent<Rigidbody>().isKinematic = true;
                player1.GetComponent<Rigidbody>().isKinematic = true;
                StartCoroutine(BusActivate());
                Debug.Log("ThisWorking");
                reached = true;
                once = true;
            }
			
		}
	}

    IEnumerator BusActivate()
    {
        Debug.Log("Working");
        // WaitForSeconds runs on scaled time, so if timeScale is 0 the players stay frozen.
        yield return new WaitForSeconds(6);
        Debug.Log("Coroutine working now");
        player.GetComponent<Rigidbody>().isKinematic = false;
        player1.GetComponent<Rigidbody>().isKinematic = false;
    }
}
