/*
 * Shows a number on a UILabel and animates changes to it. SetValue writes a value at once.
 * UpdateValue counts the text from the stored value to the new one with a LeanTween value tween,
 * then pulses the label's scale up or down and back. _currentValue holds the target of the last
 * call, so a call made mid-tween starts counting from that target rather than from the number on
 * screen. Init must run first when no label is assigned, because every other method uses _label.
 */
using UnityEngine;
using System;

namespace Lorrorio.SabersEdge
{
	public class UILabelValueTweener : MonoBehaviour
	{
		[SerializeField]
		private UILabel _label;

		[SerializeField]
		private float _numberTweenTime = 0.4f;

		[SerializeField]
		private float _numberScaleTime = 0.2f;
		
		[SerializeField]
		private float _numberScaleUpRatio = 1.5f;
		
		[SerializeField]
		private float _numberScaleDownRatio = 0.75f;
		
		private float _currentValue; // value currently displayed
		private string _format;
		private int? _valueTweenId; // id of the running count tween, if any

		public void Init()
		{
			if (_label == null)
			{
				// Takes the first UILabel among the children, inactive ones included; with no such
				// child the empty array makes the index throw.
				_label = GetComponentsInChildren<UILabel>(true)[0];
			}
		}

		public void SetValue(float value, string format = "")
		{
			//we just want to set the actual value
			LeanTween.cancel(_label.gameObject);
			// The format is applied to the raw float here, while tweened text is rounded to an int
			// first.
			_label.text = value.ToString(format);
			_currentValue = value;
		}

		// call this when you update the currency value
		public void UpdateValue(float value, string format = "", Action animCompleted = null)
		{
			// Exact float equality; on no change there is no animation and the callback runs
			// immediately.
			if (_currentValue == value)
			{
				// no change
				if(animCompleted != null) animCompleted();
				return;
			}

			_format = format;

			// Duration grows with the size of the change and is capped at _numberTweenTime. With
			// the default 0.4, a change of 25 takes 0.1 s and any change above 100 takes 0.4 s.
			float tweenTime = GetCurrencyNumberTweenTime(Mathf.Abs(value - _currentValue));
			float scaleTime = _numberScaleTime / 2f;

			// By default an increase pulses to 1.5x and a decrease shrinks to 0.75x.
			float scale = _currentValue < value ? _numberScaleUpRatio : _numberScaleDownRatio;

			// order animation of numbers first, then scale
			
			//tween to number
			if (_valueTweenId.HasValue) LeanTween.cancel(_label.gameObject, _valueTweenId.Value);
			// Only the previous count tween is cancelled, and the new one starts from the last
			// target.
			_valueTweenId = LeanTween.value(_label.gameObject, UpdateTextValue, _currentValue, value, tweenTime).setEase(LeanTweenType.linear).id;

			// then scale
			LeanTween.scale(_label.gameObject, Vector3.one * scale, scaleTime).setEase(LeanTweenType.easeOutCubic).setDelay(tweenTime);
			// The shrink-back starts when the first half ends, so the whole pulse lasts
			// _numberScaleTime and animCompleted fires at its end.
			LeanTween.scale(_label.gameObject, Vector3.one, scaleTime).setEase(LeanTweenType.easeInCubic).setDelay(tweenTime + scaleTime).setOnComplete(animCompleted);

			_currentValue = value;
		}

		private float GetCurrencyNumberTweenTime(float value)
		{
			if (value > 100)
			{
				return _numberTweenTime;
			}
			else
			{
				return value / 100 * _numberTweenTime;
			}
		}

		private void UpdateTextValue(float v)
		{
			_label.text = Mathf.RoundToInt(v).ToString(_format);
		}
	}
}
