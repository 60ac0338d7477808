/*
 * Represents one pre-fight crew slot in the 3D scene. It holds a character, spawns that
 * character's menu model under itself, and broadcasts a PrefightSlotChangedEvent whenever it is
 * filled or emptied. It also acts as a tooltip target, opening the shared character tooltip while
 * a press is held and closing it on release. Start records the slot object that models are
 * parented to and looks up the tooltip.
 */
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using Lorrorio.Core;
using UnityEngine;

public class UIPreFightCrewSlot : MonoBehaviour, ITooltipable
{
	[SerializeField] private Lorrorio.SabersEdge.DeprecatedData.Point _slotPosition;
	[SerializeField] private GameObject _slotAvailableGO;
	[SerializeField] private GameObject _slotSelectedGO;

	private GameObject _slot;
	private Character _characterInSlot;
	private GameObject _characterModel;
	private CharacterMenuComponent _characterMenuComponent;
	private UICharacterTooltipComponent _characterTooltip;

	#region ITooltipable implementation

	bool ITooltipable.IsSticky
	{
		get { return false; }
	}

	void ITooltipable.OnTooltipGesture(TooltipInfo tooltipInfo)
	{
		if (tooltipInfo.Pressed)
		{
			if (_characterTooltip != null && _characterInSlot != null)
			{
				// Opened with locked traits hidden; nothing opens for an empty slot.
				_characterTooltip.Open(_characterInSlot, tooltipInfo.Position,false);
			}
		}
		else
		{
			if (_characterTooltip != null)
			{
				_characterTooltip.Close();
			}
		}
	}

	void ITooltipable.OnTooltipUpdate(TooltipInfo tooltipInfo)
	{
		if (_characterTooltip != null)
		{
			// Called while the tooltip is shown, to scale its root from the gesture info.
			TooltipHelper.SetScale(_characterTooltip.Root, tooltipInfo);
		}
	}
	#endregion

	public Point SlotPosition 
	{ 
		get 
		{
			// A new Point is built on each read from the serialized coordinates.
			return new Point(_slotPosition.x, _slotPosition.y);
		}
	}

	public Character CharacterInSlot 
	{ 
		get 
		{
			return _characterInSlot;
		}
	}

	private void Start()
	{
		_slot = this.gameObject;
		_slot.SetLayerRecursively(LayerMask.NameToLayer("PreFight3D"));
		// The root alone takes the Tooltipable layer; its children keep PreFight3D.
		_slot.layer = LayerMask.NameToLayer("Tooltipable");
		_characterTooltip = RegisterComponent.GetComponent<UICharacterTooltipComponent>("CharacterTooltip");
	}

	public void ToggleSlotAvailable(bool available)
	{
		if (_slotAvailableGO == null)
			return;

		_slotAvailableGO.SetActive(available);
	}


	public void ToggleSlotSelected(bool selected)
	{
		if(_slotSelectedGO == null)
			return;
		
		_slotSelectedGO.SetActive(selected);
	}

	public void AddCharacterInSlot (Character character)
	{
		// Any earlier model is destroyed first, so the slot holds at most one model.
		if (_characterModel != null)
		{
			Destroy(_characterModel);
		}

		_characterInSlot = character;
		
		_characterModel = Instantiate(character.Skin.LoadCharacterModelMenu()) as GameObject;		
		_characterMenuComponent = _characterModel.GetComponent<CharacterMenuComponent>();
		_characterMenuComponent.Init(character);
		_characterMenuComponent.EquipCurrentWeapon();
		_characterModel.ReParent(_slot);
		// Models whose character name contains this text are scaled down to 0.8.
		if(character.Name.Contains("Empire_Boss"))
		{
			_characterModel.transform.localScale = new Vector3(0.8f,0.8f,0.8f);
		}
		_characterModel.SetLayerRecursively(LayerMask.NameToLayer("PreFight3D"));
		// Called after the layer change so the menu component can react to the model's new layer.
		_characterMenuComponent.LayerChanged();

		Messenger.Default.Send<PrefightSlotChangedEvent>(new PrefightSlotChangedEvent
		{
			Occupied = true,
			Character = character,
			Position = SlotPosition
		});
	}

	public void EmptySlot()
	{
		if (_characterModel != null)
		{
			Destroy(_characterModel);
			_characterModel = null;
		}

		_characterMenuComponent = null;
		_characterInSlot = null;

		// The emptied event carries no Character, only the slot position.
		Messenger.Default.Send<PrefightSlotChangedEvent>(new PrefightSlotChangedEvent
		{
			Occupied = false,
			Position = SlotPosition
		});
	}

	public void OnClose()
	{
		_slot.SetLayerRecursively(LayerMask.NameToLayer("Default"));
	}
}
