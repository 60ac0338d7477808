/*
 * When enabled, either sets a forced maximum number of characters per fight on the encounter
 * configuration or clears that forced value, then refreshes the pre-fight panel if one is
 * registered.
 */
using UnityEngine;

using Lorrorio.SabersEdge.Data;

public class ForceMaxCharactersInFight : MonoBehaviour
{
	[SerializeField]
	private bool _reset;

	[SerializeField]
	private int _maxCharactersInFight;

	private void OnEnable()
	{
		// _maxCharactersInFight is only read when _reset is false. When _reset is true, the
		// configured number is ignored.
		if (!_reset)
		{
			DataManager.Instance.GameConfiguration.EncounterConfiguration.SetForcedMaxCharactersInFight(_maxCharactersInFight);
		}
		else
		{
			DataManager.Instance.GameConfiguration.EncounterConfiguration.ResetForceMaxCharacters();
		}

		// Get prefight screen
		UIPrefightScreenComponent preFightScreen = RegisterComponent.GetComponent<UIPrefightScreenComponent>("Prefab_PreFightPanel");

		// Update prefight infos
		if (preFightScreen != null)
		{
			// This runs after the configuration change so the panel shows the new limit. Without a
			// registered panel, only the configuration changes.
			preFightScreen.UpdateEncounterInfos();
		}
	}
}
