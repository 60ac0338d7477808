/*
 * Shows one character in a 3D tavern slot, with its menu model and faction flag, on the Tavern3D
 * layer. AddCharacterInSlot replaces any current models, loads both assets from bundles and hands
 * them to OnCharacterLoaded and OnFlagLoaded. UpdateEquippedWeapons and CharacterLevelUp act on
 * the model once it exists. EmptySlot clears it, and OnClose returns the slot and its light beam
 * to the Default layer.
 */
using Lorrorio.AssetBundles;
using Lorrorio.Core;
using Lorrorio.SabersEdge.Data;
using System;
using System.Collections.Generic;
using UnityEngine;

public class UICrewSlot : MonoBehaviour
{
    private GameObject _camera;

    private string _slotName;

    [SerializeField]
    private GameObject _slot3D;
    private Transform _lightBeam;

    [SerializeField]
    private Transform _flagAnchor;

    private static readonly string _slotPrefix = "Slot";
    private static readonly string _lightBeamName = "Prefab_FX_CharacterSelectionLight_01";
    private static readonly string _kMenuCharacterModelSuffix = "_menu";
    private static readonly string _flagAnchorName = "FlagAnchor";
    private static readonly string _tavernCam = "TavernRenderCam";

    private Character _characterInSlot;

    private GameObject _characterModel;
    private GameObject _flagModel;

    private CharacterMenuComponent _characterMenuComponent;

    private Task _clearTask;

    private string _layerName = "Tavern3D";

    private List<Transform> _switchWeaponVFX = new List<Transform>();

    private void Awake()
    {
        Transform camTransform = GameObject.Find(_tavernCam).transform.parent;

        // The light beam is an optional child found by name; every later use checks it for null.
        _lightBeam = _slot3D.transform.Find(_lightBeamName);

        _slot3D.SetLayerRecursively(LayerMask.NameToLayer(_layerName));

        if (_lightBeam != null)
        {
            _lightBeam.gameObject.SetLayerRecursively(LayerMask.NameToLayer(_layerName));
            _lightBeam.gameObject.SetActive(true);
        }
    }

    public void AddCharacterInSlot(Character character)
    {
        if(_characterModel != null)
        {
            Destroy(_characterModel);
        }

        if (_flagModel != null)
        {
            Destroy(_flagModel);
        }

        _characterInSlot = character;

        // Loads the "_menu" variant of the skin's prefab and passes the returned object straight
        // on, so the model is built before this method returns.
        var loadedCharacter = ContentProvider.Instance.LoadBundledAsset(BundleDependencies.Characters, character.Skin.PrefabPath + _kMenuCharacterModelSuffix, typeof(GameObject));
        OnCharacterLoaded(loadedCharacter);

        var loadedFlag = ContentProvider.Instance.LoadBundledAsset(BundleDependencies.WorldAssets, character.Profile.Faction.FlagPrefab, typeof(GameObject));
        OnFlagLoaded(loadedFlag);
    }

    public void OnFlagLoaded(UnityEngine.Object flag)
    {
        if(flag == null)
        {
            return;
        }

        _flagModel = Instantiate(flag) as GameObject;
        _flagModel.ReParent(_flagAnchor);
    }

    public void OnCharacterLoaded(UnityEngine.Object character)
    {
        // If the bundle load gave nothing, the skin's own menu model loader supplies one.
        if(character == null)
        {
            character = _characterInSlot.Skin.LoadCharacterModelMenu();
        }
        _characterModel = Instantiate(character) as GameObject;

        _characterModel.ReParent(_slot3D);

        if (_characterInSlot.Name.Contains("Empire_Boss"))
        {
            _characterModel.transform.localScale = new Vector3(.8f, .8f, .8f);
        }
        _characterMenuComponent = _characterModel.GetComponent<CharacterMenuComponent>();
        _characterMenuComponent.Init(_characterInSlot);

        UpdateEquippedWeapons();

        // After UpdateEquippedWeapons the model sits on Tavern3D, the layer Awake gave the beam,
        // so the beam is hidden whenever a character occupies the slot.
        if (_lightBeam != null && _lightBeam.gameObject.layer == _characterModel.gameObject.layer)
        {
            _lightBeam.gameObject.SetActive(false);
        }
    }

    public void UpdateEquippedWeapons()
    {
        if (_characterModel == null)
        {
            return;
        }
        _characterMenuComponent.EquipCurrentWeapon();
        // The layer is reapplied after equipping so objects the equip step adds also render on
        // Tavern3D; then the menu component is told the layer changed.
        _characterModel.SetLayerRecursively(LayerMask.NameToLayer(_layerName));
        _characterMenuComponent.LayerChanged();
    }

    /// <summary>
    /// Requires a loaded model; an empty slot has none to look up.
    /// </summary>
    public void CharacterLevelUp(bool cut = true)
    {
        _characterModel.GetComponent<CharacterMenuComponent>().LevelUp(cut);
    }

    public void EmptySlot()
    {
        if (_characterModel != null)
        {
            Destroy(_characterModel);
            // Nulling these references makes UpdateEquippedWeapons return early until a new
            // character is added.
            _characterModel = null;
        }

        if (_flagModel != null)
        {
            Destroy(_flagModel);
            _flagModel = null;
        }

        _characterMenuComponent = null;

        _characterInSlot = null;
    }

    /// <summary>
    /// Only use when changing scenes
    /// </summary>
    public void OnClose()
    {
        if(_lightBeam != null)
        {
            _lightBeam.gameObject.SetLayerRecursively(UnityEngine.LayerMask.NameToLayer("Default"));
            _lightBeam.gameObject.SetActive(true);
        }

        _slot3D.SetLayerRecursively(UnityEngine.LayerMask.NameToLayer("Default"));
    }
}
