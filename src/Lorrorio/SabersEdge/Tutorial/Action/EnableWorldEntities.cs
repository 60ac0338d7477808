/*
 * When enabled, sets whether each quest type, and each world entity, can be clicked. Types listed
 * in _questTypeExceptions get the inverse of _enable. Entities follow the same rule through their
 * quest navigation data's quest type.
 */
using System;
using System.Collections.Generic;
using Lorrorio.SabersEdge.Data;
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
	public class EnableWorldEntities : MonoBehaviour
	{
		[SerializeField]
		private bool _enable = false;
		[SerializeField]
		private List<QuestType> _questTypeExceptions;

		private void OnEnable()
		{
			WorldDataComponent worldData = RegisterComponent.GetComponent<WorldDataComponent>("WorldData");

			// Enable or disable questypes
			foreach (QuestType type in Enum.GetValues(typeof(QuestType)))
			{
				// Every value of QuestType is set, not only the listed ones. Listed types get the
				// inverse, so _enable false with exception A makes only A clickable.
				if (_questTypeExceptions.Contains(type))
				{
					worldData.SetQuestTypeCanBeClicked(type, !_enable);
				}
				else
				{
					worldData.SetQuestTypeCanBeClicked(type, _enable);
				}
			}

			// Enable or disable entities
			foreach (WorldEntity entity in worldData.Entities)
			{
				// An entity is checked against the same list, so it matches the setting given to
				// its quest type above.
				if (_questTypeExceptions.Contains(entity.QuestNavigationInfo.Data.QuestType))
				{
					entity.SetCanBeClicked(!_enable);
				}
				else
				{
					entity.SetCanBeClicked(_enable);
				}
			}
		}
	}
}
