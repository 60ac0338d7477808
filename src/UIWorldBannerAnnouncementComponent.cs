using System;
using Lorrorio.SabersEdge.Data;
using UnityEngine;

/// <summary>
/// One announcement of the world map banner, for one running event: it slides in and out
/// sideways, shows the time the event has left, and reports taps and swipes to the banner.
/// </summary>
public class UIWorldBannerAnnouncementComponent : MonoBehaviour, ISwipable
{
	[SerializeField]
	private UIWidget _panel;

	[SerializeField]
	private UILabel _timerLabel;

	private Action<EventInfo> _onClicked;
	private Action<bool> _onSwiped;

	public EventInfo EventDefinition { get; private set; }

	public LeanTweenType TweenType { get; set; }

	public float TweenTime { get; set; }

	/// <summary>
	/// True while the announcement slides in or out.
	/// </summary>
	public bool IsTweening { get; private set; }

	/// <summary>
	/// Showing the announcement counts as a view of the banner.
	/// </summary>
	public void SetAnnouncementData(EventInfo eventDefinition, Action<EventInfo> onClicked, Action<bool> onSwiped)
	{
		EventDefinition = eventDefinition;
		_onClicked = onClicked;
		_onSwiped = onSwiped;
		RefreshTimer();
		DataTracker.Instance.OnBannerView(eventDefinition);
	}

	/// <summary>
	/// The width of the banner's panel, the distance an announcement slides; the screen's width
	/// without a panel.
	/// </summary>
	public float GetPanelWidth()
	{
		return _panel != null ? _panel.width : Screen.width;
	}

	/// <summary>
	/// Slides out of the panel towards the swipe's side and then destroys itself, or, with
	/// tweenOut false, slides in to the panel's centre from where it was placed.
	/// </summary>
	public void Tween(bool toLeft, bool tweenOut = true)
	{
		float to = tweenOut ? GetPanelWidth() * (toLeft ? -1f : 1f) : 0f;

		IsTweening = true;
		LeanTween.cancel(gameObject);
		LeanTween.moveLocalX(gameObject, to, TweenTime).setEase(TweenType).setOnComplete(() =>
		{
			IsTweening = false;
			if (tweenOut)
			{
				Destroy(gameObject);
			}
		});
	}

	private void Update()
	{
		RefreshTimer();
	}

	/// <summary>
	/// The timer shows only for an event that ends.
	/// </summary>
	private void RefreshTimer()
	{
		if (_timerLabel == null)
		{
			return;
		}

		if (EventDefinition == null || EventDefinition.ShouldNeverEnd)
		{
			_timerLabel.gameObject.SetActive(false);
			return;
		}

		TimeSpan left = EventDefinition.EventEndDate - TimeTracker.Instance.ServerTime;
		if (left < TimeSpan.Zero)
		{
			left = TimeSpan.Zero;
		}

		_timerLabel.gameObject.SetActive(true);
		_timerLabel.text = string.Format(Lorrorio.Localization.Localization.GetString("UI_dynamic_timer"), left.Days, left.Hours.ToString("00"), left.Minutes.ToString("00"));
	}

	/// <summary>
	/// NGUI's click message; ignored while sliding.
	/// </summary>
	private void OnClick()
	{
		if (IsTweening || EventDefinition == null)
		{
			return;
		}

		DataTracker.Instance.OnBannerClicked(EventDefinition);
		if (_onClicked != null)
		{
			_onClicked(EventDefinition);
		}
	}

	void ISwipable.OnSwipe(bool toLeft)
	{
		if (_onSwiped != null)
		{
			_onSwiped(toLeft);
		}
	}
}
