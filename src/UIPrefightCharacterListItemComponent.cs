using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.WorldMap;
using UnityEngine;

/// <summary>
/// One entry of the prefight roster: a crew character's card, marked when it is in the fight, or
/// an empty filler. A click on the card reports the character while the entry is available and
/// enabled. Entries are pooled, so Init resets them.
/// </summary>
public class UIPrefightCharacterListItemComponent : MonoBehaviour
{
	[SerializeField]
	private UICharacterCardComponent _characterCard;

	[SerializeField]
	private GameObject _emptyRoot;

	[SerializeField]
	private GameObject _selectedRoot;

	[SerializeField]
	private GameObject _unavailableRoot;

	private PrefightCharacterCardClickedEvent _clickedEvent = new PrefightCharacterCardClickedEvent();

	private bool _available = true;
	private bool _enabled = true;

	/// <summary>
	/// Null for a filler.
	/// </summary>
	public Character Character { get; private set; }

	public PrefightCharacterCardClickedEvent ClickedEvent
	{
		get { return _clickedEvent; }
	}

	private void Awake()
	{
		_characterCard.ClickedEvent.AddListener(OnCardClicked);
	}

	private void OnDestroy()
	{
		_characterCard.ClickedEvent.RemoveListener(OnCardClicked);
	}

	public void Init(Character character)
	{
		Character = character;
		_available = true;
		_enabled = true;

		_characterCard.gameObject.SetActive(character != null);
		if (_emptyRoot != null)
		{
			_emptyRoot.SetActive(character == null);
		}
		if (character != null)
		{
			_characterCard.Init(character);
			_characterCard.SetTooltipable(true);
		}

		SetSelected(false);
		SetAvailable(true);
	}

	public void SetSelected(bool selected)
	{
		if (_selectedRoot != null)
		{
			_selectedRoot.SetActive(selected && Character != null);
		}
	}

	/// <summary>
	/// An unavailable character is shown dimmed and cannot be picked, as when the fight is full.
	/// </summary>
	public void SetAvailable(bool available)
	{
		_available = available;
		if (_unavailableRoot != null)
		{
			_unavailableRoot.SetActive(!available);
		}
	}

	/// <summary>
	/// A disabled entry ignores clicks and opens no tooltip, though it looks the same.
	/// </summary>
	public void SetEnabled(bool enabled)
	{
		_enabled = enabled;
		_characterCard.SetTooltipable(enabled);
	}

	private void OnCardClicked(UICharacterCardComponent card)
	{
		if (Character != null && _available && _enabled)
		{
			_clickedEvent.Invoke(Character);
		}
	}
}
