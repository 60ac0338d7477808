/*
 * One loot card in the reveal. SetLoot stores the loot and its rarity, and SetShardsRange and
 * SetAtlas supply data that Flip passes on to the faces. Flip turns on the face for the loot type,
 * fills it, plays the glow sound and fires the Rotate animation with Rarity and UnlockChar set.
 * FlipFXCallback plays the rarity sound and, for unlock cards, a delayed transition sound. SetLoot
 * must come before Flip, Appear and GetRarity, which all read _loot or _rarity. OnEnable restores
 * a flipped card's animator state.
 */
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using UnityEngine;

public class GatchaLootCard : MonoBehaviour
{
	/// <summary>
	/// Passed to Flip. BEST_ITEM shows the best-item icon only on gear cards. UNLOCK_EVENT drives
	/// the UnlockChar animator flag and the delayed unlock sound.
	/// </summary>
	public enum CardStatus
	{
		NORMAL,
		UNLOCK_EVENT,
		BEST_ITEM
	}

	[SerializeField] GameObject _cardBack;
	[SerializeField] GameObject _cardFace;

	[SerializeField] GameObject _characterFace;
	[SerializeField] GatchaLootCardCharacter _gatchaLootCardCharacter;
	[SerializeField] GameObject _gearFace;
	[SerializeField] GatchaLootCardGear _gatchaLootCardGear;
	[SerializeField] GameObject _xpPackFace;
	[SerializeField] GatchaLootCardXpPack _gatchaLootCardXpPack;
	[SerializeField] GameObject _currencyFace;
	[SerializeField] GatchaLootCardCurrency _gatchaLootCardCurrency;

	[SerializeField] GameObject _bestItemIcon;

	UIAtlas _uiAtlas;

	/// <summary>
	/// Written by Flip and read later by FlipFXCallback. A callback before any Flip sees false.
	/// </summary>
	bool _unlockEvent = false;

	float _tweenTime;

	/// <summary>
	/// Shard counts for character cards, passed through to SetShards only when Flip runs.
	/// </summary>
	int _currentShards;
	int _nextShards;
	RarityLevel _rarity;
	LootInfo _loot;
	/// <summary>
	/// Lets OnEnable tell a flipped card from a face-down one.
	/// </summary>
	bool _flipped = false;

	//--------------------------------------------------------------------------

	public void SetLoot(LootInfo loot)
	{
		_loot = loot;

		// A loot type other than these four leaves _rarity at whatever it held before.
		if (_loot.LootInfoType == LootInfoType.CharacterShards)
		{
			_rarity = (_loot as CharacterShards).Character.Rarity;

			// The character face is filled now but kept hidden until Flip activates it.
			_characterFace.GetComponent<GatchaLootCardCharacter>().Init((_loot as CharacterShards).Character);
			_characterFace.SetActive(false);
		}
		else if (_loot.LootInfoType == LootInfoType.Gear)
		{
			_rarity = (_loot as GearLootInfo).Gear.RarityLevel;
		}
		else if (_loot.LootInfoType == LootInfoType.XpPack)
		{
			_rarity = (_loot as XpPackLootInfo).XpPack.Rarity;
		}
		else if (_loot.LootInfoType == LootInfoType.Currency)
		{
			_rarity = (_loot as CurrencyLootInfo).CurrencyVisual.Rarity;
		}
	}

	//--------------------------------------------------------------------------

	public void SetShardsRange(int current, int next)
	{
		_currentShards = current;
		_nextShards = next;
	}
	
	//--------------------------------------------------------------------------

	public void SetAtlas(UIAtlas uia)
	{
		_uiAtlas = uia;
	}
	
	//--------------------------------------------------------------------------

	public LootInfo GetLoot()
	{
		return _loot;
	}
	
	//--------------------------------------------------------------------------

	public RarityLevel GetRarity()
	{
		return _rarity;
	}

	//--------------------------------------------------------------------------

	public void Appear()
	{
		// The animator receives the enum's underlying integer as a float.
		gameObject.GetComponent<Animator>().SetFloat("Rarity", (float)_rarity);
	}

	//--------------------------------------------------------------------------

	public void Start()
	{
		_flipped = false;
	}

	//--------------------------------------------------------------------------
	public void OnEnable()
	{
		if (_flipped)
		{
			// A card already flipped sets Rarity and the Return flag on re-enable instead of
			// firing Rotate again.
			gameObject.GetComponent<Animator>().SetFloat("Rarity", (float)_rarity);
			gameObject.GetComponent<Animator>().SetBool("Return", true);
		}
	}
	
	//--------------------------------------------------------------------------

	public void FlipFXCallback()
	{
		PlayRaritySound();

		if (_unlockEvent)
		{
			// The unlock transition sound is scheduled one second after the rarity sound, through
			// LeanTween.
			LeanTween.delayedCall(1f, delegate()
			{
				SFXEvent sfx = new SFXEvent(SFXEventType.SFXNormalSound, LootAudio.SFX_Character_Unlock_Transition);
				sfx.SendSFXEvent();
			});
		}
	}

	//--------------------------------------------------------------------------

	public void Flip(CardStatus status)
	{
		// Each branch turns on only its own face. Faces turned on by an earlier Flip of this card
		// are not turned off here.
		if (_loot.LootInfoType == LootInfoType.CharacterShards)
		{
			_characterFace.SetActive(true);
			_gatchaLootCardCharacter.SetShards((_loot as CharacterShards).Shards, _currentShards, _nextShards);
		}
		else if (_loot.LootInfoType == LootInfoType.Gear)
		{
			_gearFace.SetActive(true);
			_gatchaLootCardGear.SetGear((_loot as GearLootInfo).Gear, _uiAtlas);

			if (status == GatchaLootCard.CardStatus.BEST_ITEM)
			{
				_bestItemIcon.SetActive(true);
			}
		}
		else if (_loot.LootInfoType == LootInfoType.XpPack)
		{
			_xpPackFace.SetActive(true);
			_gatchaLootCardXpPack.Init(_loot as XpPackLootInfo);
		}
		else if (_loot.LootInfoType == LootInfoType.Currency)
		{
			_currencyFace.SetActive(true);
			_gatchaLootCardCurrency.Init(_loot as CurrencyLootInfo);
		}

		_flipped = true;

		// The energy-glow sound plays only when the rarity's underlying value is greater than 1.
		if((int)_rarity > 1)
		{
			SFXEvent sfx = new SFXEvent(SFXEventType.SFXNormalSound, LootAudio.SFX_Card_Energy_Glow);
			sfx.SendSFXEvent();
		}

		// Stored so that FlipFXCallback, which runs after this, knows whether to schedule the
		// unlock sound.
		_unlockEvent = status == GatchaLootCard.CardStatus.UNLOCK_EVENT;

		// Rarity and UnlockChar are set before the Rotate trigger, so the parameters are already
		// in place when Rotate fires.
		gameObject.GetComponent<Animator>().SetFloat("Rarity", (float)_rarity);
		gameObject.GetComponent<Animator>().SetBool("UnlockChar", _unlockEvent);
		gameObject.GetComponent<Animator>().SetTrigger("Rotate");
	}

	//--------------------------------------------------------------------------

	public void ParentChanged()
	{
		// Forwards the reparenting notice to the back's UISprite.
		_cardBack.GetComponent<UISprite>().ParentHasChanged();
	}

	//--------------------------------------------------------------------------

	void PlayRaritySound()
	{
		SFXEvent sfx;

		// Common, and any value not listed here, falls through to the travel-card sound.
		if (_rarity == RarityLevel.Uncommon)
		{
			sfx = new SFXEvent(SFXEventType.SFXNormalSound, LootAudio.SFX_Card_Flipped_Uncommon);
		}
		else if (_rarity == RarityLevel.Rare)
		{
			sfx = new SFXEvent(SFXEventType.SFXNormalSound, LootAudio.SFX_Card_Flipped_Rare);
		}
		else if (_rarity == RarityLevel.Epic)
		{
			sfx = new SFXEvent(SFXEventType.SFXNormalSound, LootAudio.SFX_Card_Flipped_Epic);
		}
		else if (_rarity == RarityLevel.Legendary)
		{
			sfx = new SFXEvent(SFXEventType.SFXNormalSound, LootAudio.SFX_Card_Flipped_Legendary);
		}
		else if (_rarity == RarityLevel.Unique)
		{
			sfx = new SFXEvent(SFXEventType.SFXNormalSound, LootAudio.SFX_Card_Flipped_Unique);
		}
		else
		{
			sfx = new SFXEvent(SFXEventType.SFXNormalSound, LootAudio.SFX_Travel_Card);
		}

		sfx.SendSFXEvent();
	}


}
