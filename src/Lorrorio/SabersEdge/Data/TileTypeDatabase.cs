/*
 * Copies tile types into a list. GetTypeById returns the first match or null;
 * GetTileTypesByAbility yields matches lazily, scanning only as it is enumerated.
 */
using System.Collections.Generic;
using System.Linq;

namespace Lorrorio.SabersEdge.Data
{
	public class TileTypeDatabase
	{
		private List<TileType> _tileTypes;

		public TileTypeDatabase(IEnumerable<TileType> tileTypes)
		{
			_tileTypes = tileTypes.ToList();
		}

		public TileType GetTypeById(ETileTypeId id)
		{
			return _tileTypes.FirstOrDefault(type => type.TypeId == id);
		}

		public IEnumerable<TileType> GetTileTypesByAbility(AbilityType type)
		{			
			foreach (var tileType in _tileTypes)
			{
				if (tileType.AbilityType == type)
				{
					yield return tileType;
				}
			}			
		}
	}
}
