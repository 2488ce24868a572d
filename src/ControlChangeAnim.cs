/*
 * Plays the show or hide animation of a control panel and swaps the two buttons, so only the
 * button for the opposite action is visible.
 */
using UnityEngine;
using UnityEngine.Serialization;

public class ControlChangeAnim : MonoBehaviour
{
    public GameObject showBTN;
    public GameObject hideBTN;
    public Animator mAnimator;
    
    public void showControlNow()
    {
        // Both bools are set each time, so the animator never has both of them true.
        mAnimator.SetBool("isShowing", true);
        mAnimator.SetBool("isHidding", false);
        showBTN.SetActive(false);
        hideBTN.SetActive(true);
    }

    public void hideControlNow()
    {
        mAnimator.SetBool("isShowing", false);
        mAnimator.SetBool("isHidding", true);
        showBTN.SetActive(true);
        hideBTN.SetActive(false);
    }
}
