/*
 * Shows a tile type's skill tooltip on long press. The owner sets Character, TileType and Level,
 * and Start finds the shared SkillTooltip. The gesture recognizer's calls then show the skill on
 * press, hide it on release and rescale it on updates.
 */
using Lorrorio.SabersEdge.Data;
using System;
using UnityEngine;

public class TileTypeTooltipColliderComponent : MonoBehaviour, ITooltipable
{
	private Character _character;

	private UISkillTooltipComponent _tooltip;

	private TileType _tileType;

	private int _level;

	public Character Character
	{
		set
		{
			_character = value;
		}
	}

	public TileType TileType
	{
		set
		{
			_tileType = value;
		}
	}

	public int Level
	{
		set
		{
			_level = value;
		}
	}

	bool ITooltipable.IsSticky
	{
		get
		{
			return false;
		}
	}

	void ITooltipable.OnTooltipGesture(TooltipInfo tooltipInfo)
	{
		if (!(_tileType == null) && !(_tooltip == null))
		{
			if (tooltipInfo.Pressed)
			{
				// The fifth argument tells the tooltip whether the current player's crew already
				// includes this character.
				_tooltip.Show(_character, _tileType.Skill, true, _level, DataManager.Instance.CurrentPlayer.Crew.HasCharacter(_character), tooltipInfo.Position);
			}
			else
			{
				_tooltip.Hide();
			}
		}
	}

	void ITooltipable.OnTooltipUpdate(TooltipInfo tooltipInfo)
	{
		if (_tooltip != null)
		{
			TooltipHelper.SetScale(_tooltip.transform, tooltipInfo);
		}
	}

	private void Start()
	{
		// This moves the object onto the Tooltipable layer.
		base.gameObject.layer = LayerMask.NameToLayer("Tooltipable");
		_tooltip = RegisterComponent.GetComponent<UISkillTooltipComponent>("SkillTooltip");
	}
}
