// Stand-in for the minimap asset's MapCanvasController: keeps the transform it follows.
using UnityEngine;

public class MapCanvasController : MonoBehaviour
{
    public Transform playerTransform;
    public override string Describe() { return playerTransform ? "playerTransform " + playerTransform.gameObject.name : null; }
}
