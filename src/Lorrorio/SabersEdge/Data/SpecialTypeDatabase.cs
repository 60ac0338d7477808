/*
 * Copies the special types into a list at construction, then finds the first one tied to a given
 * tile type id, returning null when none is.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Lorrorio.SabersEdge.Data
{
    public class SpecialTypeDatabase
    {
        private List<SpecialType> _specialTypes;

        public SpecialTypeDatabase(IEnumerable<SpecialType> specialTypes)
        {
            _specialTypes = specialTypes.ToList();
        }

        public IEnumerable<SpecialType> SpecialTypes
        {
            get
            {
                return _specialTypes;
            }
        }

        public SpecialType GetSpecialTypeByTileId(ETileTypeId tileType)
        {
            return _specialTypes.FirstOrDefault(type => type.TileType == tileType);
        }
    }
}
