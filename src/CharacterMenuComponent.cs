/*
 * Runs a character model in menu and prefight screens. On a random 3 to 8 second timer, Update
 * picks an idle variation and fires the IdleVariation trigger. LayerChanged switches prefight mode
 * from the layer name, and that mode picks the BRDF texture and the idle choices. Init must run
 * before the BRDF texture and the weapon visuals can be set, since both need the renderer and
 * character it stores.
 */
using Lorrorio.SabersEdge.Data;
using UnityEngine;

public class CharacterMenuComponent : MonoBehaviour
{
	public GameObject WeaponBone1;
	public GameObject WeaponBone2;
	public GameObject[] PropObjects;

	private Animator _animator;
	private float _randomVariationTimer;
	private float _randomVariationInterval;
	private Character _character;
	private Transform _weaponGO1;
	private Transform _weaponGO2;
	private CharacterRendererComponent _characterRenderer;
	
	private readonly int _paramMenuIdleVariation = Animator.StringToHash("ParamMenuIdleVariation");
	private readonly int _idleVariation = Animator.StringToHash("IdleVariation");
	private readonly int _useRangeWeapon = Animator.StringToHash("UseRangeWeapon");

	private bool _inPrefight;
	private bool _inMelee;

	private void Awake()
	{
		_animator = GetComponentInChildren<Animator>();
	}
	
	private void Start()
	{
		// Random.Range with float bounds returns a value from 3 to 8 seconds.
		_randomVariationInterval = Random.Range(3f, 8f);
		GetUpdatedBRDF();
		_animator.ResetTrigger(_idleVariation);
		_animator.SetInteger(_paramMenuIdleVariation, 0);
	}

	private void Update()
	{
		_randomVariationTimer += Time.deltaTime;

		if (_randomVariationTimer > _randomVariationInterval)
		{
			_randomVariationTimer = 0;
			_randomVariationInterval =  Random.Range(3f, 8f);

			int current = _animator.GetInteger(_paramMenuIdleVariation);
			if (current == 3)
			{
				_animator.SetInteger(_paramMenuIdleVariation, Random.Range(0, 3));
			}
			else
			{
				int count = _inPrefight ? 2 : 5; // Don't get the special animations in the menu
				int variation = Random.Range(0, count); // Cap the numbers of idle animations

				variation = variation > 3 ? 3 : variation; // Backdoor! We want to ramp up the chance of getting the 3rd variant by making it 2 times more likely (variation == 3 is used as a flag from 0-2)  
				
				_animator.SetInteger(_paramMenuIdleVariation, variation);
			}
			
			// Outside prefight this block switches between 3 and a random variant from 0 to 2. In
			// prefight it sets 0 or 1, since the integer Range excludes its upper bound.
			if (!_inPrefight)
			{
				if (current == 3)
				{
					var variant = Random.Range(0, 3);
					_animator.SetInteger(_paramMenuIdleVariation, variant);
				}
				else
				{
					_animator.SetInteger(_paramMenuIdleVariation, 3);
				}
			}
			else
			{
				_animator.SetInteger(_paramMenuIdleVariation, Random.Range(0, 2));
			}
			_animator.SetTrigger(_idleVariation);
		}
	}

	private void OnEnable()
	{
		// Props are hidden each time the model is enabled, and the idle variation is reset to 0.
		if (PropObjects != null)
		{
			foreach (GameObject prop in PropObjects)
				prop.SetActive(false);	
		}
		GetUpdatedBRDF();
		_animator.ResetTrigger(_idleVariation);
		_animator.SetInteger(_paramMenuIdleVariation, 0);
	}

	private void GetUpdatedBRDF() {
		// Does nothing until Init has set the renderer and the game configuration exists.
		if (DataManager.Instance.GameConfiguration != null && DataManager.Instance.GameConfiguration.EnvironmentsConfiguration != null && _characterRenderer != null)
		{
			_characterRenderer.SetBDRFTexture(_inPrefight ? DataManager.Instance.GameConfiguration.PrefightBRDFTexture : DataManager.Instance.GameConfiguration.CrewBRDFTexture);
		}
	}

	public void LayerChanged(){
		string layerName = LayerMask.LayerToName(gameObject.layer);
		// The check is case-insensitive because the layer name is upper-cased before the search
		// for "PREFIGHT".
		_inPrefight = layerName.ToUpper().Contains("PREFIGHT");
		GetUpdatedBRDF();
	}

	public void Init(Character character)
	{
		_character = character;
		// The menu starts on the melee weapon unless the character starts with a ranged one.
		_inMelee = !_character.StartWithRangedWeapon;
		_characterRenderer = gameObject.GetComponent<CharacterRendererComponent>();
		if (_characterRenderer == null) { 
			_characterRenderer = gameObject.AddComponent<CharacterRendererComponent>();
		}
		_characterRenderer.Initialize(_character);
	}

	public void EquipCurrentWeapon()
	{
		if (WeaponBone1 == null || WeaponBone2 == null)
		{
			return;
		}

		WeaponType weaponType = _inMelee ? _character.GearSetController.MeleeWeaponType : _character.GearSetController.RangedWeaponType;
		GearVisual gearVisual = _inMelee ? _character.GearSetController.MeleeGearVisual : _character.GearSetController.RangedGearVisual;

		if (weaponType == null || gearVisual == null)
			return;

		// The weapon is reloaded only when none is loaded or the loaded one's name differs from
		// the gear prefab. Both old weapon objects are destroyed first.
		if(_weaponGO1 == null || _weaponGO1.name != gearVisual.Prefab) {
			if (_weaponGO1 != null)
				Object.Destroy(_weaponGO1.gameObject);

			if (_weaponGO2 != null)
				Object.Destroy(_weaponGO2.gameObject);
			
			WieldingType type = weaponType.WieldingType;
			// Left-handed and two-handed weapons go on WeaponBone2. None and two-handed go on
			// WeaponBone1, so a two-handed weapon loads on both bones.
			bool showOnLeftHand = (type == WieldingType.LeftHanded || type == WieldingType.TwoHanded);
			bool showOnRightHand = (type == WieldingType.None || type == WieldingType.TwoHanded);
			if (showOnLeftHand)
			{
				_weaponGO1 = _characterRenderer.LoadWeapon(WeaponBone2.transform, WieldingType.LeftHanded, gearVisual, type == WieldingType.TwoHanded);
			}
			if (showOnRightHand)
			{
				_weaponGO2 = _characterRenderer.LoadWeapon(WeaponBone1.transform, WieldingType.RightHanded, gearVisual, type == WieldingType.TwoHanded);
			}
			_animator.SetBool(_useRangeWeapon, !_inMelee);
		}
	}
	
	public void Revive()
	{
		_animator.SetBool("Dead", false);
	}

	public void PlayDead()
	{
		_animator.SetBool("Dead", true);
	}

	public void LevelUp(bool cut)
	{
		if (cut)
		{
			// A cut level-up crossfades to the state with no blend time, and the other path fires
			// the LevelUp trigger.
			_animator.CrossFade("melee_menu_levelUp", 0f);
		}
		else
		{
			_animator.SetTrigger("LevelUp");
		}
	}
}
