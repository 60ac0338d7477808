/*
 * Keeps game locations in a list built once at construction, plus a sublist of those whose names
 * contain "_pvp_"; a region query filters the full list on demand.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lorrorio.SabersEdge.Data
{
    public class LocationDatabase
    {
        private List<Location> _locations;
        private List<Location> _multiplayerLocations;

        public LocationDatabase(IEnumerable<Location> locations)
        {
            _locations            = locations.ToList();
            // The name is lowercased first, so "Arena_PvP_01" also matches; a location with a null
            // Name throws here.
            _multiplayerLocations = locations.Where(l => l.Name.ToLower().Contains("_pvp_")).ToList();
        }

        public IEnumerable<Location> Locations
        {
            get
            {
                return _locations;
            }
        }

        public IEnumerable<Location> MultiplayerLocations
        {
            get
            {
                return _multiplayerLocations;
            }
        }

        public IEnumerable<Location> LocationsForRegion(RegionType regionType)
        {
            // The filter runs lazily on each enumeration and skips locations flagged as excluded
            // from random encounters.
            return _locations.Where(location => location.Region == regionType && !location.ExcludeFromRandomEncounter);
        }
    }
}
