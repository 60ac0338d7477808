/*
 * Wraps one character card in the pre-fight screen. Awake creates the card under its anchor and
 * subscribes to its clicks. Init shows either the card or an empty-card sprite. A click is
 * forwarded through ClickedEvent with the slot's character.
 */
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using Lorrorio.SabersEdge.WorldMap;
using UnityEngine;

public class UIPrefightCharacterCardSlotComponent : MonoBehaviour
{
	#region Serialized Variables
	[SerializeField] private UICharacterCardComponent _characterCardPrefab;
	[SerializeField] private Transform _characterCardAnchor;
	[SerializeField] private UISprite _emptyCardSprite;
	[SerializeField] private float _cardColliderDepth;
	#endregion

	#region Members
	private UICharacterCardComponent _characterCard;
	/// <summary>
	/// Defaults to false, so clicks are ignored until SetInputEnabled(true) is called.
	/// </summary>
	private bool _inputEnabled;
	private Character _character;
	private PrefightCharacterCardClickedEvent _onClicked = new PrefightCharacterCardClickedEvent();
	#endregion

	#region Properties
	public PrefightCharacterCardClickedEvent ClickedEvent
	{
		get
		{
			return _onClicked;
		}
	}

	public Character Character
	{
		get
		{
			return _character;
		}
	}
	#endregion

	#region Unity Methods
	private void Awake()
	{
		_characterCard = Instantiate(_characterCardPrefab) as UICharacterCardComponent;
		_characterCard.transform.ReParent(_characterCardAnchor);
		_characterCard.ClickedEvent.AddListener(OnCharacterCardClicked);
		_characterCard.SetColliderDepth(_cardColliderDepth);
	}

	void OnDestroy()
	{
		// Removes the listener added in Awake.
		_characterCard.ClickedEvent.RemoveListener(OnCharacterCardClicked);
	}
	#endregion

	#region Public Methods
	public void Init(Character character)
	{
		_character = character;

		// A null character shows the empty sprite and hides the card without reinitializing it.
		_emptyCardSprite.gameObject.SetActive(_character == null);
		_characterCard.gameObject.SetActive(_character != null);

		if(_character != null)
		{
			_characterCard.Init(_character, false);
		}
	}

	public void SetInputEnabled(bool enabled)
	{
		_inputEnabled = enabled;
	}
	#endregion

	#region Events
	private void OnCharacterCardClicked(UICharacterCardComponent characterCard)
	{
		if(_inputEnabled && _character != null)
		{
			// The sound plays only for clicks that are forwarded.
			var sfxEvent = new SFXEvent(SFXEventType.SFXNormalSound, FusionAudio.SFX_FX_Clear_Smoke);
			sfxEvent.SendSFXEvent();
				
			_onClicked.Invoke(_character);
		}
	}
	#endregion
}
