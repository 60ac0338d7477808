using UnityEngine;

/// <summary>
/// This class is used to change an inactive character to an active one and
/// to force the character to be at an initial position during tutorial.
/// </summary>
public class ForceActiveCharacter : MonoBehaviour
{
	[SerializeField]
	private string _characterId;

	[SerializeField]
	private Lorrorio.SabersEdge.Data.QuestType _type;

	/// <summary>
	/// Looks the character up, adds it to the active crew, then records its start position for the
	/// quest type; an unknown id gives a character that these calls may reject.
	/// </summary>
	private void OnEnable()
	{
		Lorrorio.SabersEdge.Data.Character character = DataManager.Instance.CurrentPlayer.Crew.GetCharacterById(_characterId, false);
		DataManager.Instance.CurrentPlayer.Crew.AddToActiveCrew(character);
		DataManager.Instance.CurrentPlayer.Tracking.AddCharacterPosition(character, _type);
	}
}
