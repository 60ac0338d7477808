/*
 * Each time the object is enabled, its label fades in, holds, fades out, and then the object
 * deactivates itself; the default times are 0.25, 0.75 and 0.5 seconds.
 */
using UnityEngine;

public class UIFadeAndDisableLabel : MonoBehaviour
{
    public float FadeInTime = 0.25f;
    public float WaitTime = 0.75f;
    public float FadeOutTime = 0.5f;

    private UILabel label;
    private float timer;
    private bool fadeIn;
    private bool fadeOut;

    void Awake()
    {
        label = GetComponent<UILabel>();
    }

    void OnEnable()
    {
        // Resets to the fade-in phase, so reactivating the object replays the whole sequence.
        timer = 0;
        fadeIn = true;
        fadeOut = false;
        label.alpha = 0;
    }

    void Update()
    {
        timer = timer + Time.deltaTime;

        if (fadeIn)
        {
            if (timer >= FadeInTime)
            {
                // The timer restarts at each phase change, which drops any overshoot from the last
                // frame.
                timer = 0;
                fadeIn = false;
                label.alpha = 1;
            }
            else
            {
                label.alpha = timer / FadeInTime;
            }
        }
        else if (fadeOut)
        {
            if (timer >= FadeOutTime)
            {
                gameObject.SetActive(false);
            }
            else
            {
                label.alpha = 1-(timer / FadeOutTime);
            }
        }
        else if (!fadeOut)
        {
            if (timer >= WaitTime)
            {
                timer = 0;
                fadeOut = true;
            }
        }
    }
}
