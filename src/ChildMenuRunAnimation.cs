/*
 * Plays open and close motions on every direct child through its EMOpenCloseMotion component, so
 * each child must carry one.
 */
using UnityEngine;

public class ChildMenuRunAnimation : MonoBehaviour 
{
    void RunAnimationStart()
    {
        foreach (Transform child in transform)
        {
            child.GetComponent<EMOpenCloseMotion>().Close();
            // Close is called before Open, so each child's open motion is requested right after a
            // close.
            child.GetComponent<EMOpenCloseMotion>().Open();
        }
    }

    void RunAnimationClose()
    {
        foreach (Transform child in transform)
        {
            child.GetComponent<EMOpenCloseMotion>().Close();
        }
    }
}
