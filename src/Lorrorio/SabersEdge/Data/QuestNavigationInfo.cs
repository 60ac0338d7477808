/*
 * Bundles a location, a quest entity and the quests to show there. A non-null questsOverride
 * replaces the entity's own quest list in Quests, while Data still returns the entity.
 */
using System.Collections.Generic;
using Lorrorio.SabersEdge.Data;

namespace Lorrorio.SabersEdge.Data
{
	public class QuestNavigationInfo
	{
		private Location _location;
		private List<Quest> _quests;
		private QuestEntityData _data;
				
		public QuestNavigationInfo(Location location, QuestEntityData questEntityData, List<Quest> questsOverride = null)
		{
			_location = location;
			_quests = (questsOverride == null) ? questEntityData.Quests : questsOverride;
			_data = questEntityData;
		}
		
		public Location Location
		{
			get
			{
				return _location;
			}
		}
		
		public List<Quest> Quests
		{
			get
			{
				return _quests;
			}
		}
		
		public QuestEntityData Data
		{
			get
			{
				return _data;
			}
		}
	}		
}
