/*
 * Fades the arrow texture's alpha with LeanTween value tweens bound to this GameObject and toggles
 * the flare. Awake records the authored alpha, which Reset and FadeIn restore. Each fade and Reset
 * cancels this object's tweens first, so only one fade runs at a time. When FadeIn completes,
 * OnFadedIn rewinds the legacy animation and shows the flare again.
 */
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using UnityEngine;

public class GatchaSlidingArrowComponent : MonoBehaviour
{
	[SerializeField] UITexture _arrowTexture;
	[SerializeField] UITexture _flareTexture;

	float _initialArrowAlpha;
	LeanTweenType _tweenType = LeanTweenType.linear;

	//--------------------------------------------------------------------------

	private void Awake()
	{
		// Captured before any fade, so later restores use the inspector value rather than a faded
		// one.
		_initialArrowAlpha = _arrowTexture.alpha;
	}

	//--------------------------------------------------------------------------

	public void Reset()
	{
		// Cancelling first stops a running fade from overwriting the restored alpha on later
		// frames.
		LeanTween.cancel(gameObject);

		_arrowTexture.alpha = _initialArrowAlpha;
		_flareTexture.gameObject.SetActive(true);
	}

	//--------------------------------------------------------------------------

	public void Hide()
	{
		// Instant: no tween is started.
		_arrowTexture.alpha = 0;
		_flareTexture.gameObject.SetActive(false);
	}

	//--------------------------------------------------------------------------

	public void FadeOut(float time)
	{
		_flareTexture.gameObject.SetActive(false);

		LeanTween.cancel(gameObject);
		// The fade starts from the current alpha, so an interrupted fade carries on from where it
		// stopped. For example, an alpha of 0.4 tweens down to 0 over time.
		LeanTween.value(gameObject, UpdateArrowAlpha, _arrowTexture.alpha, 0, time).setEase(_tweenType);
	}

	//--------------------------------------------------------------------------

	public void FadeIn(float time, float delay = 0f)
	{
		LeanTween.cancel(gameObject);
		// The delay holds off the start of the tween, and the flare reappears only once the fade
		// reaches the recorded alpha.
		LeanTween.value(gameObject, UpdateArrowAlpha, _arrowTexture.alpha, _initialArrowAlpha, time).setEase(_tweenType)
			.setOnComplete(OnFadedIn)
			.setDelay(delay);
	}

	//--------------------------------------------------------------------------

	public void UpdateArrowAlpha(float v)
	{
		// Called by the tween with each interpolated alpha.
		_arrowTexture.alpha = v;
	}

	//--------------------------------------------------------------------------

	public void OnFadedIn()
	{
		// Restarts the Animation component's clips from the beginning before the flare is shown.
		animation.Rewind();
		_flareTexture.gameObject.SetActive(true);
	}
}
