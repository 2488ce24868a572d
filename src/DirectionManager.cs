/*
 * Shows a direction marker at start. When any collider enters this trigger, it destroys that
 * marker and activates the next one.
 */
using UnityEngine;

public class DirectionManager : MonoBehaviour
{
    public GameObject DirectionCube;
    public GameObject NextDirection;

    private void Start()
    {
        DirectionCube.SetActive(true);
    }

    public void OnTriggerEnter(Collider car)
    {
        Destroy(DirectionCube);
        NextDirection.SetActive(true);
    }
}
