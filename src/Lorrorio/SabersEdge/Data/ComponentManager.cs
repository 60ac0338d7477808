namespace Lorrorio.SabersEdge.Data
{
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Registry of the loaded templates and other components, each found by its id and type; it outlives scene
    /// loads. Components of different types may share an id (an encounter and the grid configuration named
    /// after it).
    /// </summary>
    public class ComponentManager : IndestructibleSingletonBehaviour<ComponentManager>
    {
        private readonly Dictionary<string, List<IComponent>> _components = new Dictionary<string, List<IComponent>>();

        /// <summary>
        /// A component registered under an id already used by one of the same type replaces it.
        /// </summary>
        public T RegisterComponent<T>(T component) where T : IComponent
        {
            if (component != null && component.Id != null)
            {
                List<IComponent> sameId;
                if (!_components.TryGetValue(component.Id, out sameId))
                {
                    sameId = new List<IComponent>();
                    _components[component.Id] = sameId;
                }

                sameId.RemoveAll(c => c.GetType() == component.GetType());
                sameId.Add(component);
            }

            return component;
        }

        /// <summary>
        /// Null for a null or unknown id, or an id with no component of that type.
        /// </summary>
        public T GetComponent<T>(string id) where T : class, IComponent
        {
            List<IComponent> sameId;
            if (id == null || !_components.TryGetValue(id, out sameId))
            {
                return null;
            }

            return sameId.OfType<T>().FirstOrDefault();
        }

        public IEnumerable<T> GetComponentsOfType<T>() where T : IComponent
        {
            return _components.Values.SelectMany(c => c).OfType<T>();
        }
    }
}
