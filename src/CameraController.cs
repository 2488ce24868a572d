/*
 * Switches which of four camera objects is active: three are found by the tags Camera1, Camera2
 * and Camera3, and the fourth, RccCamera, is set in the Inspector. findCameras caches the tagged
 * three and falls back to RccCamera. Each view method runs that lookup first if it has not
 * happened yet, then turns exactly one camera on and the other three off.
 */
using UnityEngine;

public class CameraController : MonoBehaviour
{
    GameObject leftCamera;
    GameObject rightCamera;
    GameObject frontCamera;
    public GameObject RccCamera;

    private void Awake()
    {


    }

    private void Start()
    {
        // The lookup waits two seconds after Start, unless a view press did it first. It runs
        // once, while the tagged cameras are active, as FindGameObjectWithTag only finds those.
        Invoke("findCameras", 2f);
    }

    public void findCameras()
    {
        // Only leftCamera is checked, so once it is cached, later calls skip the tag lookup and
        // only reset the view to RccCamera.
        if (!leftCamera)
        {
            leftCamera = GameObject.FindGameObjectWithTag("Camera1");
            rightCamera = GameObject.FindGameObjectWithTag("Camera2");
            frontCamera = GameObject.FindGameObjectWithTag("Camera3");
        }
        leftCamera.SetActive(false);
        rightCamera.SetActive(false);
        frontCamera.SetActive(false);
        RccCamera.SetActive(true);
    }

    public void LeftCameraActive()
    {
        if (!leftCamera)
        {
            // If a view is chosen before the delayed lookup, the lookup runs here instead, and its
            // switch to RccCamera is overridden by the lines below.
            findCameras();
        }
        leftCamera.SetActive(true);
        rightCamera.SetActive(false);
        frontCamera.SetActive(false);
        RccCamera.SetActive(false);
        
    }

    public void RightCameraActive()
    {
        if (!leftCamera)
        {
            findCameras();
        }
        rightCamera.SetActive(true);
        leftCamera.SetActive(false);
        frontCamera.SetActive(false);
        RccCamera.SetActive(false);
       
    }

    public void UpCameraActive()
    {
        if (!leftCamera)
        {
            findCameras();
        }
        frontCamera.SetActive(true);
        leftCamera.SetActive(false);
        rightCamera.SetActive(false);
        RccCamera.SetActive(false);
        
    }

    public void DownCameraActive()
    {
        if (!leftCamera)
        {
            findCameras();
        }
        // This view leaves the same state as the reset at the end of findCameras, with only
        // RccCamera on.
        RccCamera.SetActive(true);
        leftCamera.SetActive(false);
        rightCamera.SetActive(false);
        frontCamera.SetActive(false);
        
    }
}
