/*
 * Once the animation stops, deactivates the parent object, which also stops this Update, then
 * invokes the completion handler.
 */
using System;

using UnityEngine;


public class XenolithHideAnimComponent : MonoBehaviour
{
    public Animation anim;

    public Action CompletedAnimHandler = () => {};

	void Update () 
    {
	    if (!anim.isPlaying)
	    {
	        gameObject.transform.parent.gameObject.SetActive(false);
            CompletedAnimHandler();
	    }
	}
}
