using UnityEngine;

/// <summary>
/// A bar showing a stat against its maximum, with the value written beside it. The bar fills at a
/// constant rate when animated, so a full bar takes 1 / _fillSpeed seconds.
/// </summary>
public class UIStatBarComponent : MonoBehaviour
{
	[SerializeField]
	private UIProgressBar _progressBar;

	[SerializeField]
	private UILabel _valueLabel;

	[SerializeField]
	private float _fillSpeed = 2f;

	private int _maxValue;
	private int _value;

	/// <summary>
	/// A maximum of 0 or less leaves the bar empty.
	/// </summary>
	public int MaxValue
	{
		get { return _maxValue; }
		set { _maxValue = value; }
	}

	public void SetStat(int value)
	{
		SetStat(value, false);
	}

	public void SetStat(int value, bool animated)
	{
		_value = value;
		float target = _maxValue <= 0 ? 0f : Mathf.Clamp01((float)_value / _maxValue);

		if (_valueLabel != null)
		{
			_valueLabel.text = _maxValue > 0 ? string.Format("{0}/{1}", _value, _maxValue) : _value.ToString();
		}

		if (_progressBar == null)
		{
			return;
		}

		LeanTween.cancel(gameObject);
		if (animated && _fillSpeed > 0f)
		{
			float from = _progressBar.value;
			LeanTween.value(gameObject, UpdateBar, from, target, Mathf.Abs(target - from) / _fillSpeed);
		}
		else
		{
			_progressBar.value = target;
		}
	}

	/// <summary>
	/// Empties the bar at once, stopping any fill under way.
	/// </summary>
	public void ResetProgress()
	{
		LeanTween.cancel(gameObject);
		_value = 0;
		if (_progressBar != null)
		{
			_progressBar.value = 0f;
		}
	}

	private void UpdateBar(float value)
	{
		_progressBar.value = value;
	}
}
