/*
 * Fades a colored texture over the given time after an optional delay: FadeOut tweens its alpha
 * linearly from 0 to 1, and FadeIn from 1 to 0.
 */
using UnityEngine;

public class UIScreenFadeComponent : MonoBehaviour
{
    [SerializeField]
    private UITexture _texture;

    [SerializeField]
    private Color _color;

    void Awake()
    {
        _texture.color = _color;
    }

    public void FadeOut(float time, float delay = 0f)
    {
        // Cancelling first stops an earlier fade from still writing alpha.
        LeanTween.cancel(gameObject);
        LeanTween.value(gameObject, UpdateAlpha, 0f, 1f, time).setEase(LeanTweenType.linear).setDelay(delay);
    }

    public void FadeIn(float time, float delay = 0f)
    {
        LeanTween.cancel(gameObject);
        LeanTween.value(gameObject, UpdateAlpha, 1f, 0f, time).setEase(LeanTweenType.linear).setDelay(delay);
    }

    void UpdateAlpha(float v)
    {
        _texture.alpha = v;
    }
}
