/*
 * Lights a character's meshes and attaches its weapons. Initialize must run first: it stores the
 * character, finds the environment settings and caches every mesh and skinned mesh renderer.
 * SetBDRFTexture, AddWeaponMaterial and SetRenderersEnabled then work through that cache. Only
 * materials whose shader name contains BRDF receive the environment textures.
 */
using UnityEngine;
using System.Collections.Generic;
using Lorrorio.Core;
using Lorrorio.SabersEdge.Data;
using Lorrorio.AssetBundles;

public class CharacterRendererComponent : MonoBehaviour
{
	#region Private Variables

	private Character _character;
	private EnvironmentSettingsComponent _environmentSettings;
	private List<Renderer> _renderers = new List<Renderer>();

	#endregion

	#region Public Methods

	public void Initialize(Character character)
	{
		_character = character;
		_environmentSettings = RegisterComponent.GetComponent<EnvironmentSettingsComponent>("EnvironmentSettings");
		CacheMeshRenderers();
		if (_environmentSettings != null)
		{
			if (_environmentSettings.BRDFLighting != null)
			{
				SetBDRFTexture(_environmentSettings.BRDFLighting);
			}
			if (_environmentSettings.EnvironmentCubeMap != null)
			{
				// The cube map goes only to characters whose name contains EMPIRE_BOSS in any
				// letter case. Other characters get the BRDF texture alone.
				bool cond = _character.Name.ToUpper().Contains("EMPIRE_BOSS");
				if (cond)
				{
					foreach (Renderer renderer in _renderers)
					{
						if (renderer.material.shader.name.ToUpper().Contains("BRDF"))
						{
							renderer.material.SetTexture("_Cube", _environmentSettings.EnvironmentCubeMap);
						}
					}
				}
			}
		}
	}

	#endregion

	#region Private Methods

	private void CacheMeshRenderers()
	{
		_renderers.Clear();
		// Passing true includes renderers on inactive children, so parts hidden at setup are still
		// lit and toggled later.
		MeshRenderer[] meshes = GetComponentsInChildren<MeshRenderer>(true);
		foreach (MeshRenderer mesh in meshes)
		{
			_renderers.Add(mesh);
		}
		SkinnedMeshRenderer[] skins = GetComponentsInChildren<SkinnedMeshRenderer>(true);
		foreach (SkinnedMeshRenderer skin in skins)
		{
			_renderers.Add(skin);
		}
	}
	
	public void SetBDRFTexture(Texture bdrfTexture)
	{
		// Does nothing until Initialize has stored a character.
		if (_character != null)
		{
			foreach (Renderer renderer in _renderers)
			{
				if (renderer.material.shader.name.ToUpper().Contains("BRDF"))
				{
					renderer.material.SetTexture("_BRDF", bdrfTexture);
				}
			}
		}
	}
	
	/// <summary>
	/// Joins the weapon's renderers to the cache so SetRenderersEnabled covers them. BRDF materials
	/// get the environment's BRDF texture when one exists. The cube map is not applied here.
	/// </summary>
	public void AddWeaponMaterial(Transform newWeapon)
	{
		if (newWeapon != null)
		{
			List<MeshRenderer> newWeaponRenderers = new List<MeshRenderer>();
			newWeaponRenderers.AddRange(newWeapon.GetComponents<MeshRenderer>());
			newWeaponRenderers.AddRange(newWeapon.GetComponentsInChildren<MeshRenderer>(true));
			
			foreach (MeshRenderer renderer in newWeaponRenderers)
			{
				_renderers.Add(renderer);
				Material material = renderer.material;
				if (material.shader.name.ToUpper().Contains("BRDF") && _environmentSettings != null && _environmentSettings.BRDFLighting != null)
				{
					renderer.material.SetTexture("_BRDF", _environmentSettings.BRDFLighting);
				}
			}
		}
	}
	
	public void SetRenderersEnabled(bool enabled)
	{
		
		foreach (Renderer renderer in _renderers)
		{
			// Null checks skip cached renderers whose objects have since been destroyed.
			if (renderer != null)
			{
				renderer.enabled = enabled;
			}
		}
	}	
	
	#endregion

	#region Gear Methods

	public Transform LoadWeapon(Transform parent, WieldingType side, GearVisual gearVisual, bool isDualWield = false)
	{
		Object weaponPrefab = ContentProvider.Instance.LoadBundledAsset(BundleDependencies.Weapons, gearVisual.Prefab);
		if (weaponPrefab != null)
		{
			GameObject weaponGO = Object.Instantiate(weaponPrefab) as GameObject;
			if (weaponGO != null)
			{
				// Store transform
				Transform weapon = weaponGO.transform;

				// Modify parent and name
				weapon.parent = parent;
				weapon.name = gearVisual.Prefab;

				RepositionWeapon(weapon, side, isDualWield);
				return weapon;
			}
		}
		// A failed load, or a prefab that is not a GameObject, returns an empty unparented object,
		// so callers always get a transform.
		return new GameObject().transform;
	}

	private void RepositionWeapon(Transform weapon, WieldingType side, bool dualWielded)
	{
		// The left weapon of a dual wield is mirrored by negating the scale. With EquipmentScale
		// 1.2 it gets (-1.2, -1.2, -1.2) and the right one gets (1.2, 1.2, 1.2).
		float scale = (dualWielded && side == WieldingType.LeftHanded) ? -_character.EquipmentScale : _character.EquipmentScale;
		weapon.localScale = new Vector3(scale, scale, scale);

		weapon.localPosition = Vector3.zero;
		if (dualWielded)
		{
			// A dual-wielded right-hand weapon is turned 180 degrees about the local Y axis.
			// Single weapons and the left one keep the identity rotation.
			weapon.localRotation = side == WieldingType.LeftHanded ? Quaternion.identity : Quaternion.AngleAxis(180.0f, new Vector3(0.0f, 1.0f, 0.0f));
		}
		else
		{
			weapon.localRotation = Quaternion.identity;
		}
	}

	#endregion
}
