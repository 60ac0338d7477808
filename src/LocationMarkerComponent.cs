using Lorrorio.SabersEdge.Data;
using UnityEngine;

/// <summary>
/// The marker of a world map location holding a quest: the quest type's icon and the quest's
/// title. Tapping it opens the quest.
/// </summary>
public class LocationMarkerComponent : MonoBehaviour
{
	[SerializeField]
	private UISprite _iconSprite;

	[SerializeField]
	private UILabel _titleLabel;

	[SerializeField]
	private string _mainQuestSpriteName;

	[SerializeField]
	private string _sideQuestSpriteName;

	[SerializeField]
	private string _dailyQuestSpriteName;

	[SerializeField]
	private string _randomQuestSpriteName;

	[SerializeField]
	private string _multiplayerSpriteName;

	private WorldEntity _entity;

	public void SetEntity(WorldEntity entity)
	{
		_entity = entity;
		if (_titleLabel != null)
		{
			_titleLabel.text = entity != null && entity.QuestNavigationInfo != null
				? Lorrorio.Localization.Localization.GetString(entity.QuestNavigationInfo.Data.TitleId)
				: string.Empty;
		}
	}

	public void SetQuestType(QuestType questType)
	{
		if (_iconSprite == null)
		{
			return;
		}

		switch (questType)
		{
			case QuestType.Main:
				_iconSprite.spriteName = _mainQuestSpriteName;
				break;
			case QuestType.Side:
				_iconSprite.spriteName = _sideQuestSpriteName;
				break;
			case QuestType.Daily:
				_iconSprite.spriteName = _dailyQuestSpriteName;
				break;
			case QuestType.Random:
				_iconSprite.spriteName = _randomQuestSpriteName;
				break;
			case QuestType.Multiplayer:
				_iconSprite.spriteName = _multiplayerSpriteName;
				break;
		}
	}

	/// <summary>
	/// The scale the node tweens the marker through as it appears or goes.
	/// </summary>
	public void UpdateBaseScale(Vector3 scale)
	{
		transform.localScale = scale;
	}

	/// <summary>
	/// NGUI's click message on the marker's collider.
	/// </summary>
	private void OnClick()
	{
		if (_entity != null)
		{
			_entity.OnEntityClicked();
		}
	}
}
