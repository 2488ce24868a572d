/*
 * Lets the left and right keys scrub an SWS path by hand. The tween is started and then paused,
 * and its fullPosition is set to progress while a key is held, with progress clamped between 0 and
 * the tween duration.
 */
using DG.Tweening;
using SWS;
using UnityEngine;

public class PathInputDemo : MonoBehaviour
{
	public float speedMultiplier = 10f;
	public float progress;
	private splineMove move;
	private Animator animator;

	void Start ()
	{
		animator = gameObject.GetComponent<Animator>();
		move = gameObject.GetComponent<splineMove>();
		move.StartMove();
		move.Pause();

		progress = 0f;
	}

	void Update ()
	{
		float myScale = speedMultiplier / 100f;
		float myDuration = move.tween.Duration();

		if (Input.GetKey("right"))
		{
			// For example, speedMultiplier 10 gives myScale 0.1, so progress moves one time unit
			// per second (10 × 0.1).
			progress += Time.deltaTime * 10f * myScale;
			progress = Mathf.Clamp(progress, 0f, myDuration);
			move.tween.fullPosition = progress;
		}

		if (Input.GetKey("left"))
		{
			progress -= Time.deltaTime * 10f * myScale;
			progress = Mathf.Clamp(progress, 0f, myDuration);
			move.tween.fullPosition = progress;
		}

		// The walk animation gets the mover's speed only while a key is held and the position is
		// not at either end. Otherwise its speed is 0.
		if ((Input.GetKey("right") || Input.GetKey("left")) && (progress != 0f && progress != myDuration))
		{
		    
			animator.SetFloat("Speed", move.speed);
            
		}
		else 
		{
			animator.SetFloat("Speed", 0f);
		}	
	}
	

    void LateUpdate ()
	{
		// While left is held, 180 degrees is added to the local y angle, after Update has run for
		// this frame.
		if (Input.GetKey("left"))
		{
			Vector3 myRot = transform.localEulerAngles;
			myRot.y += 180;
			transform.localEulerAngles = myRot;
		}
    }
}
