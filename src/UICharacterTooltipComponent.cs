using System.Collections.Generic;
using Lorrorio.SabersEdge.Data;
using Lorrorio.Localization;
using UnityEngine;

/// <summary>
/// Character tooltip used in crew
/// </summary>
public class UICharacterTooltipComponent : MonoBehaviour
{
	#region Serialized Fields
	/// <summary>
	/// Character card prefab
	/// </summary>
	[SerializeField]
	private UICharacterCardComponent _characterCardPrefab;
	/// <summary>
	/// Anchor where character card is active within ui
	/// </summary>
	[SerializeField]
	private Transform _characterCardAnchor;
	/// <summary>
	/// Tooltip panel that has bounds for all elements, used for calc real size of tooltip
	/// </summary>
	[SerializeField]
	private UIPanel _tooltipGroup;
	/// <summary>
	/// Grid where are attributes will be positioned
	/// </summary>
	[SerializeField]
	private UIGrid _skillsGrid;
	/// <summary>
	/// Prefab of character attribute
	/// </summary>
	[SerializeField]
	private UICharacterAttributeComponent _attributePrefab;
	/// <summary>
	/// Used to calc tooltip real width and height
	/// </summary>
	[SerializeField]
	private UISprite _tooltipBackground;
	/// <summary>
	/// Char name label
	/// </summary>
	[SerializeField]
	private UILocalize _characterNameLabel;
	/// <summary>
	/// Faction label
	/// </summary>
	[SerializeField]
	private UILabel _factionLabel;
	/// <summary>
	/// Class label
	/// </summary>
	[SerializeField]
	private UILabel _classLabel;
	/// <summary>
	/// Strech tooltip elements
	/// </summary>
	[SerializeField]
	private UIStretch _uiStrech;
	/// <summary>
	/// Health bar component
	/// </summary>
	public UIStatBarComponent HealthProgress;
	/// <summary>
	/// Defence bar component
	/// </summary>
	public UIStatBarComponent ShieldProgress;
	#endregion

	#region Fields
	/// <summary>
	/// Character card instance
	/// </summary>
	private UICharacterCardComponent _characterCard;
	/// <summary>
	/// Attribute's views list. Used for de-spawn on close
	/// </summary>
	private List<UICharacterAttributeComponent> _attributeViews = new List<UICharacterAttributeComponent>();
	/// <summary>
	/// Displayed character
	/// </summary>
	private Character _displayCharacter;
	/// <summary>
	/// Displayed component on the map
	/// </summary>
	private CharacterComponent _characterComponent;
	/// <summary>
	/// Click position for calc positon of tooltip
	/// </summary>
	private Vector2 _clickPosition;
	/// <summary>
	/// Only the Character overload sets this; the CharacterComponent overload always resets it to
	/// false.
	/// </summary>
	bool _showLockedTraits;
	#endregion

	#region Properties
	public Transform Root { get { return _tooltipGroup.transform; } }

	/// <summary>
	/// True only when opened from a map CharacterComponent; this picks live stats and the pool
	/// attribute views go back to.
	/// </summary>
	private bool InGame
	{
		get { return _characterComponent != null; }
	}

	#endregion

	#region Unity Methods

	private void Awake()
	{
		if (HealthProgress != null)
		{
			// Placeholder maxima until ShowCharacterStats sets real ones on Open.
			HealthProgress.MaxValue = 100;
		}
		if (ShieldProgress != null)
		{
			ShieldProgress.MaxValue = 0;
		}
	}

	private void Start()
	{
		// The card is created once and reused for every Open.
		_characterCard = Instantiate(_characterCardPrefab) as UICharacterCardComponent;
		_characterCard.transform.ReParent(_characterCardAnchor);
		// Close clears attributes while InGame is still false, so it is safe before any Open.
		Close();
	}

	void OnEnable()
	{
		if (HealthProgress != null) 
		{
			// Bars reset to zero each time the tooltip is activated, before ShowCharacterStats
			// fills them.
			HealthProgress.SetStat(0);
		}
		if (ShieldProgress != null) 
		{
			ShieldProgress.SetStat(0);
		}
	}

	/// <summary>
	/// Open tooltip for InGame characters (CrewCharacters)
	/// </summary>
	public void Open(CharacterComponent characterComponent, Vector2 clickPosition)
	{
		CleanAttributes();
		// Setting the component first matters: RefreshCharacter branches on InGame.
		_characterComponent = characterComponent;
		_displayCharacter = characterComponent.Character;
		_clickPosition = clickPosition;
		_showLockedTraits = false;
		Init();
	}

	/// <summary>
	/// Open tooltip
	/// </summary>
	/// <param name="displayCharacter">Character to show</param>
	/// <param name="clickPosition">x,y between [0,1] where 1 is the max</param>
	/// <param name="showLockedTraits">Show locked traits ?</param>
	public void Open(Character displayCharacter, Vector2 clickPosition, bool showLockedTraits = false)
	{
		CleanAttributes();
		_characterComponent = null;
		_displayCharacter = displayCharacter;
		_clickPosition = clickPosition;
		this._showLockedTraits = showLockedTraits;
		Init();
	}

	/// <summary>
	/// Tooltip init. Initialize fields and variables
	/// </summary>
	private void Init()
	{
		// Open despawns the previous views before changing InGame, so switching between map and
		// menu tooltips returns old views to the pool they came from.
		RefreshCharacter();
		RarityLevelConfiguration characterRarityConfig = RarityLevelConfiguration.GetCharacterRarityConfiguration(_displayCharacter.Rarity);

		if (_characterCard != null)
		{
			_characterCard.Init(_displayCharacter, false);
			_characterCard.SetTooltipable(false);
			_characterCard.ShowStats(true);
			_characterCard.gameObject.SetActive(true);
		}

		// Activated before stats and grid layout so NGUI widgets are live when repositioned.
		gameObject.SetActive(true);

		ShowCharacterStats(_displayCharacter);

		_skillsGrid.Reposition();
		// Toggling the grid off and on forces NGUI to rebuild the layout after Reposition.
		_skillsGrid.gameObject.SetActive(false);
		_skillsGrid.gameObject.SetActive(true);
		_uiStrech.Stretch();
		UpdatePosition();
	}

	private void ShowCharacterStats(Character character)
	{
		if (ShieldProgress != null)
		{
			ShieldProgress.MaxValue = character.MaxDefence;
			// Outside the map, shield shows empty and health shows full, as no live values apply.
			int currentDefence = InGame ? character.Defence : 0;
			ShieldProgress.SetStat(currentDefence);
		}
		if (HealthProgress != null)
		{
			int maxHealth = character.GetCombatStats().Health;
			int currentHealth = InGame ? character.Health : maxHealth;

			HealthProgress.MaxValue = maxHealth;
			HealthProgress.SetStat(currentHealth);
		}
	}


	/// <summary>
	/// Hide tooltip
	/// </summary>
	public void Close()
	{
		CleanAttributes();

		gameObject.SetActive(false);
	}

	#endregion

	#region Positioning

	/// <summary>
	/// Fixed local position; clickPosition is stored but not used for placement.
	/// </summary>
	private void UpdatePosition()
	{
		// Need not touch
		_tooltipGroup.transform.localPosition = new Vector3(0f, 354f, 0f);
	}

	#endregion

	#region Refreshing
	/// <summary>
	/// Refresh of all info
	/// </summary>
	private void RefreshCharacter()
	{
		_characterNameLabel.key = _displayCharacter.Localization.Name;
		_characterNameLabel.Localize();

		_factionLabel.text = Localization.GetString(_displayCharacter.Profile.Faction.Localization.Name);
		_classLabel.text = Localization.GetString(_displayCharacter.Profile.Class.LocalizationKey);

		List<UICharacterAttributeComponent> attributesList;
		if (InGame)
		{
			attributesList = AttributeSpawner.SpawnAttributeViews(_characterComponent, _attributePrefab);
		}
		else
		{
			attributesList = AttributeSpawner.SpawnAttributeViews(_displayCharacter, _attributePrefab, _showLockedTraits);
		}
		foreach (UICharacterAttributeComponent attribute in attributesList)
		{
			attribute.transform.ReParent(_skillsGrid.transform);
			attribute.gameObject.SetActive(true);
			_attributeViews.Add(attribute);
		}
	}
	#endregion

	#region Attributes
	/// <summary>
	/// Destruction of attribute views in scene
	/// </summary>
	private void CleanAttributes()
	{
		// Views return to the pool matching InGame, so _characterComponent must not change between
		// spawn and clean.
		foreach (UICharacterAttributeComponent attribute in _attributeViews)
		{
			if (InGame)
			{
				PathologicalGames.PoolManager.Pools[Pools.InGameUI].Despawn(attribute.transform);
				attribute.transform.ReParent(PathologicalGames.PoolManager.Pools[Pools.InGameUI].transform);
			}
			else
			{
				PathologicalGames.PoolManager.Pools[Pools.WorldUI].Despawn(attribute.transform);
				attribute.transform.ReParent(PathologicalGames.PoolManager.Pools[Pools.WorldUI].transform);
			}
			attribute.gameObject.SetActive(false);
		}
		// Cleared so a second Close does not despawn the same views twice.
		_attributeViews.Clear();
	}
	#endregion
}
