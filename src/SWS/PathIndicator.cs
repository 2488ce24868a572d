/*
 * Emits one particle from a child ParticleSystem every 0.2 seconds, each rotated to the object's y
 * heading plus modRotation.
 */
using System.Collections;
using UnityEngine;

namespace SWS
{
    public class PathIndicator : MonoBehaviour
    {
	    public float modRotation;
	    private ParticleSystem pSys;

	    void Start ()
	    {
		    pSys = GetComponentInChildren<ParticleSystem>();
		    StartCoroutine("EmitParticles");
	    }

	    IEnumerator EmitParticles ()
	    {
		    yield return new WaitForEndOfFrame();
		    while(true)
		    {
			    // The Euler angles are in degrees, but startRotation takes radians. For example,
			    // 90 + 0 gives about 1.57.
			    float rot = (transform.eulerAngles.y + modRotation) * Mathf.Deg2Rad;
			    pSys.startRotation = rot;
			    pSys.Emit(1);
			    yield return new WaitForSeconds(0.2f);
		    }
	    }
    }
}
