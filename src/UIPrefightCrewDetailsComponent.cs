using System.Collections.Generic;
using System.Linq;
using Lorrorio.SabersEdge.Data;
using UnityEngine;

/// <summary>
/// The prefight panel's encounter details: how many fight on each side and their total power,
/// for the crew picked so far against the encounter's enemies. Toggled open from the prefight
/// screen; closed whenever the picked crew changes.
/// </summary>
public class UIPrefightCrewDetailsComponent : MonoBehaviour
{
	[SerializeField]
	private GameObject _root;

	[SerializeField]
	private UILabel _playerCountLabel;

	[SerializeField]
	private UILabel _playerPowerLabel;

	[SerializeField]
	private UILabel _enemyCountLabel;

	[SerializeField]
	private UILabel _enemyPowerLabel;

	private bool _isOpen;

	public void UpdateCharacters(List<Character> playerCharacters, List<Character> enemyCharacters)
	{
		ShowSide(playerCharacters, _playerCountLabel, _playerPowerLabel);
		ShowSide(enemyCharacters, _enemyCountLabel, _enemyPowerLabel);
	}

	public void ToggleEncounterDetails()
	{
		_isOpen = !_isOpen;
		_root.SetActive(_isOpen);
	}

	public void Close()
	{
		_isOpen = false;
		_root.SetActive(false);
	}

	private static void ShowSide(List<Character> characters, UILabel countLabel, UILabel powerLabel)
	{
		IEnumerable<Character> present = characters == null ? Enumerable.Empty<Character>() : characters.Where(c => c != null);
		countLabel.text = present.Count().ToString();
		powerLabel.text = Lorrorio.Localization.Localization.GetString("UI_Power_Abbr_loc") + " " + present.Sum(c => c.TotalPOW).ToString();
	}
}
