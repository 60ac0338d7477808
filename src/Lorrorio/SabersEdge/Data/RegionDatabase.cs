/*
 * Keeps regions sorted by Type from construction onward, so Regions lists them in that order;
 * GetRegionByType returns the first region of a type, or null.
 */
using System.Collections.Generic;
using System.Linq;
using Lorrorio.SabersEdge.Data;

namespace Lorrorio.SabersEdge.Data
{
	public class RegionDatabase
	{
		private List<Region> _regions;
		
		public RegionDatabase (IEnumerable<Region> regions)
		{
			_regions = regions.OrderBy(region => region.Type).ToList();
		}
	
		public List<Region> Regions
		{
			get
			{
				return _regions;
			}
		}
		
		public Region GetRegionByType(RegionType type)
		{
			return _regions.FirstOrDefault(n => n.Type == type);
		}
	}
}
