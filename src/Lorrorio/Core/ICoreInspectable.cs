using UnityEngine;

namespace Lorrorio.Core
{
    /// <summary>
    /// Implemented by objects that draw their own Inspector content.
    /// </summary>
    public interface ICoreInspectable
    {
        /// <summary>
        /// Called during the editor's Inspector window refresh, should the Inspector be visible.
        /// </summary>
        /// <returns>True if the Inspector has been modified</returns>
        bool OnInspectorGUI();
    }
}
