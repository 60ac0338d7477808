/*
 * Shows a character's health marker and HUD and opens its tooltip. Initialize adds a floating text
 * component to the character, creates a HUD anchor at the character's health bar height, and
 * places the HUD under the UI root. Pressing the marker maps its world position through the stage
 * camera and the UI camera to open the shared character tooltip, and releasing it closes the
 * tooltip. ShowActive and SetComboInclusive share one highlight sprite, which stays visible while
 * either flag is set.
 */
using Lorrorio.AssetBundles;
using UnityEngine;

public class CharacterHealthComponent : MonoBehaviour, ITooltipable
{
	#region ITooltipable Members

	bool ITooltipable.IsSticky
	{
		get { return true; }
	}

	void ITooltipable.OnTooltipGesture(TooltipInfo tooltipInfo)
	{
		if (_characterTooltip == null)
		{
			return;
		}

		// The marker's world position becomes a stage camera screen point, then a UI viewport
		// point with z set to zero for the tooltip.
		if (tooltipInfo.Pressed)
		{
			Camera uiCamera = RegisterComponent.GetComponent<Camera>("UICamera");
			Camera stageCamera = GameObject.FindGameObjectWithTag("Stage_Camera").camera;
			Vector3 pos = stageCamera.WorldToScreenPoint(transform.position);
			pos = uiCamera.ScreenToViewportPoint(pos);
			pos.z = 0.0f;
			_characterTooltip.Open(_charComp, pos);
		}
		else
		{
			_characterTooltip.Close();
		}
	}

	void ITooltipable.OnTooltipUpdate(TooltipInfo tooltipInfo)
	{
		if (_characterTooltip != null)
		{
			TooltipHelper.SetScale(_characterTooltip.Root, tooltipInfo);
		}
	}

	#endregion

	#region Members

	private CharacterComponent _charComp;
	
	private GameObject _textPrefab;
	private GameObject _characterHUDPrefab;
	
	private FloatingTextComponent _floatingTextComponent;
	
	[SerializeField] 
	private SpriteRenderer _activeDefaultSprite;

	private bool _showActive;
	private bool _comboInclusive;
	
	private UICharacterHUDComponent _characteHUD;
	
	private GameObject _healthBarAnchor;
	
	private UICharacterTooltipComponent _characterTooltip;

	[SerializeField]
	private GameObject _targetGO;
	
	#endregion
	
	#region Core methods
	public void Initialize(CharacterComponent character)
	{
		_charComp = character;
		_characterHUDPrefab =  ContentProvider.Instance.LoadBundledAsset(BundleDependencies.WorldAssets,"Gameplay/Prefabs/Prefab_Character_HUD") as GameObject;
		// Floating text is added to the character's own object, not to this marker.
		_floatingTextComponent = _charComp.gameObject.AddComponent<FloatingTextComponent>();


		_healthBarAnchor = new GameObject("HudAnchor");
		_healthBarAnchor.transform.ReParent(character.transform);
		_healthBarAnchor.transform.localPosition = new Vector3(0, character.Character.HealthBarHeight, 0);
	
		GameObject hudGO = GameObject.Instantiate(_characterHUDPrefab,Vector3.zero, Quaternion.identity) as GameObject;
		_characteHUD = hudGO.GetComponent<UICharacterHUDComponent>();
		_characteHUD.Init(_charComp, _healthBarAnchor.transform);
		
		Transform root =  RegisterComponent.GetComponent<Transform>("UI");
		
		_characteHUD.transform.ReParent(root.gameObject);
		// Turns the marker 90° about X so that it lies flat on the board.
		transform.localEulerAngles = new Vector3(90f, -90f, 0);
		ShowActive(false);
		// NameToLayer returns a layer index, not a bit mask, so it is assigned directly.
		gameObject.layer = LayerMask.NameToLayer("Tooltipable");
		_characterTooltip = RegisterComponent.GetComponent<UICharacterTooltipComponent>("CharacterTooltip");
	}

	public void SetComboInclusive(bool visible) {
		_comboInclusive = visible;
		// The sprite stays on while ShowActive is also true, so clearing one flag does not hide it
		// by itself.
		_activeDefaultSprite.gameObject.SetActive(_showActive || _comboInclusive);
	}

	public void ShowActive(bool visible) {
		_showActive = visible;
		_activeDefaultSprite.gameObject.SetActive(_showActive || _comboInclusive);
	}
	#endregion
	
	#region Accessor
	public FloatingTextComponent FloatingTextComponent 
	{
		get {return _floatingTextComponent;}
	}
	
	public UICharacterHUDComponent CharacterHUD
	{
		get { return _characteHUD;	}
	}
   
   public void Targeted(bool targeted)
   {
   	  _targetGO.SetActive(targeted);
   }

   public CharacterComponent Character {
   	get { return _charComp; }
   }
	#endregion
}
