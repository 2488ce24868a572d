/*
 * Drives a door animator: the door opens when a collider tagged Player enters this trigger and
 * closes when it leaves. Colliders with other tags are ignored.
 */
using UnityEngine;

public class DoorController : MonoBehaviour
{
    public Animator door;

    public void OnTriggerEnter(Collider car)
    {
        if (car.transform.tag == "Player")
        {
            Debug.Log("Car Enter");
            // The two bools are always set to opposite values.
            door.SetBool("isOpen", true);
            door.SetBool("isClose", false);
        }
    }

    public void OnTriggerExit(Collider car)
    {
        if (car.transform.tag == "Player")
        {
            Debug.Log("car exit");
            door.SetBool("isClose", true);
            door.SetBool("isOpen", false);
        }
    }
}
