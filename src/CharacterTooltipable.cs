using UnityEngine;

using Lorrorio.SabersEdge.Data;

/// <summary>
/// Opens the shared character tooltip ("CharacterTooltip") while the object is pressed and closes
/// it when released: for a character of the player's collection, or, with live health and
/// defence, for one on the board. A disabled tooltipable opens nothing.
/// </summary>
public class CharacterTooltipable : MonoBehaviour, ITooltipable
{
	private Character _character;
	private CharacterComponent _characterComponent;
	private bool _showLockedTraits;

	private UICharacterTooltipComponent _tooltip;

	private bool _isTooltipOpen = false;

	bool ITooltipable.IsSticky { get { return false; } }

	void ITooltipable.OnTooltipGesture(TooltipInfo tooltipInfo)
	{
		if (tooltipInfo.Pressed)
		{
			if (!enabled || _tooltip == null)
			{
				return;
			}

			if (_characterComponent != null)
			{
				_tooltip.Open(_characterComponent, tooltipInfo.Position);
				_isTooltipOpen = true;
			}
			else if (_character != null)
			{
				_tooltip.Open(_character, tooltipInfo.Position, _showLockedTraits);
				_isTooltipOpen = true;
			}
		}
		else
		{
			CloseTooltip();
		}
	}

	void ITooltipable.OnTooltipUpdate(TooltipInfo tooltipInfo)
	{
		if (_isTooltipOpen && _tooltip != null)
		{
			TooltipHelper.SetScale(_tooltip.Root, tooltipInfo);
		}
	}

	void Start()
	{
		_tooltip = RegisterComponent.GetComponent<UICharacterTooltipComponent>("CharacterTooltip");
	}

	/// <summary>
	/// A character outside the board; showLockedTraits also lists the traits not yet unlocked.
	/// </summary>
	public void Init(Character character, bool showLockedTraits = false)
	{
		_character = character;
		_characterComponent = null;
		_showLockedTraits = showLockedTraits;
		gameObject.layer = LayerMask.NameToLayer(UILayer.Tooltipable);
	}

	/// <summary>
	/// A character on the board, shown with its current health and defence.
	/// </summary>
	public void Init(CharacterComponent characterComponent)
	{
		_characterComponent = characterComponent;
		_character = characterComponent != null ? characterComponent.Character : null;
		_showLockedTraits = false;
		gameObject.layer = LayerMask.NameToLayer(UILayer.Tooltipable);
	}

	/// <summary>
	/// Disabling also closes a tooltip this object opened.
	/// </summary>
	public void SetEnabled(bool enable)
	{
		enabled = enable;
		if (!enable)
		{
			CloseTooltip();
		}
	}

	public bool IsTooltipOpen()
	{
		return _isTooltipOpen;
	}

	private void CloseTooltip()
	{
		if (_isTooltipOpen && _tooltip != null)
		{
			_tooltip.Close();
		}
		_isTooltipOpen = false;
	}
}
