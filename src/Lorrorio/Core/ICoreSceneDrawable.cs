namespace Lorrorio.Core
{
    /// <summary>
    /// Implemented by objects that draw into the Scene view.
    /// </summary>
    public interface ICoreSceneDrawable
    {
        /// <summary>
        /// Called during the editor's Scene window refresh, should the Scene be visible.
        /// </summary>
        void OnSceneGUI();
    }
}
