namespace Lorrorio.SabersEdge.Data
{
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Registry of the loaded templates and other components, each found by its id; it outlives scene loads.
    /// </summary>
    public class ComponentManager : IndestructibleSingletonBehaviour<ComponentManager>
    {
        private readonly Dictionary<string, IComponent> _components = new Dictionary<string, IComponent>();

        /// <summary>
        /// A component registered under an id already in use replaces the earlier one.
        /// </summary>
        public T RegisterComponent<T>(T component) where T : IComponent
        {
            if (component != null && component.Id != null)
            {
                _components[component.Id] = component;
            }

            return component;
        }

        /// <summary>
        /// Null for a null or unknown id, or an id whose component is of another type.
        /// </summary>
        public T GetComponent<T>(string id) where T : class, IComponent
        {
            IComponent component;
            if (id == null || !_components.TryGetValue(id, out component))
            {
                return null;
            }

            return component as T;
        }

        public IEnumerable<T> GetComponentsOfType<T>() where T : IComponent
        {
            return _components.Values.OfType<T>();
        }

    }
}
