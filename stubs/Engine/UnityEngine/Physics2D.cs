// Stand-in for Unity's 2D colliders (Unity engine): a collider in the x/y plane that tells whether a world point
// lies inside its bounds; there is no 2D physics simulation.
namespace UnityEngine
{
    public class Collider2D : Component
    {
        public bool enabled { get; set; } = true;

        public virtual Bounds bounds
        {
            get { return new Bounds(transform.position, Vector3.zero); }
        }

        /// <summary>
        /// Only x and y count; a disabled collider or one on an inactive object overlaps nothing.
        /// </summary>
        public bool OverlapPoint(Vector2 point)
        {
            if (!enabled || !gameObject.activeInHierarchy)
            {
                return false;
            }

            Bounds b = bounds;
            return point.x >= b.min.x && point.x <= b.max.x && point.y >= b.min.y && point.y <= b.max.y;
        }
    }
}
