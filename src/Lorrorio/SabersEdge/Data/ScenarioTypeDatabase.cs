/*
 * Copies the given scenario types into a list once, so later changes to the source are not seen.
 * Lookups by Id or Name scan linearly and return the first exact, case-sensitive match, or null.
 */
using System.Collections.Generic;
using System.Linq;

namespace Lorrorio.SabersEdge.Data
{
    public class ScenarioTypeDatabase
    {
        private List<ScenarioType> _scenarioTypes;
        public ScenarioTypeDatabase(IEnumerable<ScenarioType> scenarioTypes)
        {
            _scenarioTypes = scenarioTypes.ToList();
        }

        public IEnumerable<ScenarioType> ScenarioTypes
        {
            get
            {
                return _scenarioTypes;
            }
        }

        public ScenarioType GetScenarioTypeById(string id)
        {
            return _scenarioTypes.FirstOrDefault(c => c.Id == id);
        }

        public ScenarioType GetScenarioTypeByName(string name)
        {
            return _scenarioTypes.FirstOrDefault(c => c.Name == name);
        }
    }
}
