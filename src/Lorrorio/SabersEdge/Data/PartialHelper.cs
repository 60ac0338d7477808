namespace Lorrorio.SabersEdge.Data
{
    using System.Collections.Generic;

    /// <summary>
    /// Resolves the ids that the data classes hold to the components registered under them.
    /// </summary>
    public static class PartialHelper
    {
        public static T GetComponent<T>(string id) where T : class, IComponent
        {
            return SingletonBehaviour<ComponentManager>.Instance.GetComponent<T>(id);
        }

        /// <summary>
        /// Null for a null list; ids that resolve to nothing are left out.
        /// </summary>
        public static List<T> GetList<T>(IEnumerable<string> ids) where T : class, IComponent
        {
            if (ids == null)
            {
                return null;
            }

            var list = new List<T>();
            foreach (var id in ids)
            {
                var component = GetComponent<T>(id);
                if (component != null)
                {
                    list.Add(component);
                }
            }

            return list;
        }
    }
}
