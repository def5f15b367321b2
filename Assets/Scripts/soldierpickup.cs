/*
 * Each time the Player enters this trigger, the soldier is shown and Update moves it toward
 * reachcube at 2 units per second. The entry also schedules HideSoldier six seconds later, which
 * hides the soldier and soldierpickup1. Only the first entry also freezes both player rigidbodies
 * for three seconds through BusActivate.
 */
using UnityEngine;
using System.Collections;

public class soldierpickup : MonoBehaviour {

	public GameObject soldier;
	public GameObject player;
	public GameObject player1;
	public GameObject soldierpickup1;
    public Transform reachcube;
	public bool once;
	// Use this for initialization
	void Start () {
		soldier.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
        if (soldier.gameObject.activeInHierarchy)
        {
            
            // MoveTowards never overshoots, so the soldier stops exactly at reachcube.
            soldier.transform.position = Vector3.MoveTowards(soldier.transform.position, reachcube.transform.position, Time.deltaTime * 2);
           
        }
	}

	void OnTriggerEnter(Collider col)
	{
		if (col.tag == "Player") 
		{
            print("yahoo");
            // Every entry schedules another HideSoldier, while the freeze below is limited to the
            // first entry by once.
            Invoke("HideSoldier", 6);
			soldier.SetActive (true);
            if (!once)
			{
				player.GetComponent<Rigidbody>().isKinematic = true;
				player1.GetComponent<Rigidbody>().isKinematic = true;
				once = true;
				StartCoroutine (BusActivate ());

			}
            

        }
    }

	IEnumerator BusActivate()
	{
	
		yield return new WaitForSeconds (3);
		player.GetComponent<Rigidbody>().isKinematic = false;
		player1.GetComponent<Rigidbody>().isKinematic = false;
	}

    public void HideSoldier()
    {
        soldierpickup1.SetActive(false);
        soldier.SetActive(false);
    }
}
