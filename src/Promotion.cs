/*
 * Holds one promotion's data and timing. Its end time is the start time plus Data.Duration hours,
 * recomputed whenever StartTime is set. SetDisplayed restarts the clock on first display, so the
 * countdown runs from when the player first sees it.
 */
using System;
using System.Linq;
using UnityEngine;
using Lorrorio.SabersEdge.Data;

public class Promotion
{
	public Promotion (PromotionData data, double startTime, bool hasBeenDisplayed)
	{
		// Data is assigned before StartTime because the StartTime setter computes the end time
		// from Data.Duration.
		_data = data;
		StartTime = TimeTracker.ConvertServerDate (startTime);
		_hasBeenDisplayed = hasBeenDisplayed;
	}

	public Promotion (Character character)
	{
        var promotionData = SingletonBehaviour<ComponentManager>.Instance.GetComponentsOfType<PromotionData>().ToList();
		var pData = promotionData.Find (x => x.CharacterId == character.Id);
		
		_data = pData;
		StartTime = TimeTracker.Instance.ServerTime;
	}

	public void SetDisplayed ()
	{
		if (_hasBeenDisplayed) 
		{
			return;
		}
		StartTime = TimeTracker.Instance.ServerTime;
		_hasBeenDisplayed = true;
	}

	private void UpdatePromotionEndTime()
	{
		if (Data == null)
		{
			return;
		}
		// Duration counts hours: a Duration of 48 ends 48 hours after _startTime. With no Data the
		// end stays at DateTime's default, so TimeLeft is negative.
		this._promotionEndTime = _startTime.Add (new TimeSpan((int)Data.Duration,0,0));
	}

	public TimeSpan TimeLeft
	{
		get{
			return _promotionEndTime.Subtract (TimeTracker.Instance.ServerTime);
		}
	}

	public bool IsStillActive
	{
		get {
			return TimeLeft.TotalMilliseconds > 0 && Data.Active && !SingletonBehaviour<PromotionManager>.Instance.IsCharacterDark(this);
		}
	}

	public DateTime StartTime
	{
		get {
			return _startTime;
		}
		set {
			_startTime = value;
			UpdatePromotionEndTime();
		}
	}

	public PromotionData Data
	{
		get {
			return _data;
		}
		set {
			_data = value;
		}
	}

	public bool HasBeenDisplayed
	{
		get {
			return _hasBeenDisplayed;
		}
		set {
			_hasBeenDisplayed = value;
		}
	}

	private PromotionData _data;
	private DateTime _startTime;
	private bool  _hasBeenDisplayed;
	private DateTime _promotionEndTime;
}
