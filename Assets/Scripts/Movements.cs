using UnityEngine;

/// <summary>
/// Moves this object toward Bus and then bus1 every frame, but only after a parking trigger has set
/// parking.reached.
/// </summary>
public class Movements : MonoBehaviour
{
    public Transform Bus;
    public Transform bus1;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if(parking.reached == true)
        {

            // Each call advances at most 2 units per second, so the object ends up nearer bus1
            // when both moves run in one frame.
            transform.position = Vector3.MoveTowards(transform.position, Bus.transform.position, 2 * Time.deltaTime);

            transform.position = Vector3.MoveTowards(transform.position, bus1.transform.position, 2 * Time.deltaTime);
        }
    }
}
