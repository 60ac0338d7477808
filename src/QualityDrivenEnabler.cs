/*
 * Activates or deactivates the direct children of configured containers, depending on how the
 * current graphics quality level compares with a configured threshold. The check runs once in
 * Awake, so later changes to the quality level have no effect.
 */
using UnityEngine;

public class QualityDrivenEnabler : MonoBehaviour
{
	public enum QualityDrivenEnablerCondition{
		LessThan,
		LessThanOrEqual,
		GreaterThan,
		GreaterThanOrEqual,
		Equal
	}

	#region Serialized attributes
	[SerializeField] private GameObject[] _containers = null;
	[SerializeField] private QualityDrivenEnablerCondition _condition;
	[SerializeField] private int _qualityLevel = 0;
	#endregion Serialized attributes

	#region Getters
	public QualityDrivenEnablerCondition Condition
	{
		get{ return _condition; }
	}

	public int QualityLevel
	{
		get{ return _qualityLevel; }
	}
	#endregion Getters

	#region Unity methods
	void Awake()
	{
		bool enabled = MeetsCondition(QualitySettings.GetQualityLevel());
		SetChildrenActive(enabled);
	}
	#endregion Unity methods

	/// <summary>
	/// Example: with GreaterThanOrEqual and threshold 2, quality 2 or above enables the children
	/// and quality 1 deactivates them; an unknown condition value gives false.
	/// </summary>
	private bool MeetsCondition(int currentQuality)
	{
		switch(_condition)
		{
			case QualityDrivenEnablerCondition.Equal:
				return currentQuality == _qualityLevel;
			case QualityDrivenEnablerCondition.GreaterThan:
				return currentQuality > _qualityLevel;
			case QualityDrivenEnablerCondition.GreaterThanOrEqual:
				return currentQuality >= _qualityLevel;
			case QualityDrivenEnablerCondition.LessThan:
				return currentQuality < _qualityLevel;
			case QualityDrivenEnablerCondition.LessThanOrEqual:
				return currentQuality <= _qualityLevel;
			default:
				return false;
		}
	}

	/// <summary>
	/// Only direct children are toggled, never the containers themselves or deeper descendants;
	/// null container entries are skipped.
	/// </summary>
	private void SetChildrenActive(bool childrenActive)
	{
		for(int containerIndex=0; containerIndex < _containers.Length; containerIndex ++)
		{
			if(_containers[containerIndex] == null)
				continue;

			for(int childIndex=0; childIndex < _containers[containerIndex].transform.childCount; childIndex ++)
			{
				_containers[containerIndex].transform.GetChild(childIndex).gameObject.SetActive(childrenActive);
			}
		}
	}
}
