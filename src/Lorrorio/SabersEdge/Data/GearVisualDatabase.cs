using System;
using System.Collections.Generic;
using System.Linq;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Services;

namespace Lorrorio.SabersEdge.Data
{
    public class GearVisualDatabase
    {
        private List<GearVisual> _gearVisuals;

        public GearVisualDatabase(IEnumerable<GearVisual> gearVisuals)
        {
            // Copied once; later changes to the source do not reach this database.
            _gearVisuals = gearVisuals.ToList();
        }

        /// <summary>
        /// Gets the player gear visual.
        /// </summary>
        public IEnumerable<GearVisual> GearVisuals
        {
            get { return _gearVisuals; }
        }

        /// <summary>
        /// Gets the gear visual by id.
        /// </summary>
        /// <returns>The gear visual by id.</returns>
        /// <param name="id">Identifier.</param>
        public GearVisual GetGearVisualById(string id)
        {
            // Null when no id matches; with duplicates the first one wins.
            return _gearVisuals.FirstOrDefault(c => c.Id == id);
        }

        /// <summary>
        /// Gets the gear visual by name.
        /// </summary>
        /// <returns>The gear visual by name.</returns>
        /// <param name="name">Name.</param>
        public GearVisual GetGearVisualByName(string name)
        {
            // Same rules as the id lookup, matched on Name.
            return _gearVisuals.FirstOrDefault(c => c.Name == name);
        }

        /// <summary>
        /// Gets the weapon type for a gear visual.
        /// </summary>
        /// <returns>The weapon type for gear visual.</returns>
        public WeaponType GetWeaponTypeForGearVisual(GearVisual gearVisual)
        {
            // Searches the data service's weapon types, not this database. Returns the first type
            // whose visuals contain the given one, or null.
            return ServiceLocator.Get<IDataService>().WeaponTypes.FirstOrDefault(w => w.WeaponTypeLevelVisual.Visuals.Contains(gearVisual));
        }
    }
}
