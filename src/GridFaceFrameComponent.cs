using UnityEngine;

/// <summary>
/// One side of the grid cube, holding a character's face. The explosion effect and the panel
/// animator are played by the grid intro.
/// </summary>
public class GridFaceFrameComponent : MonoBehaviour
{
    public GameObject ExplosionFX;
    public Animator CubePanelAnimator;

    [SerializeField]
    private GameObject _currentHighlight;

    private GridFaceComponent _face;

    public GridFaceComponent Face
    {
        get { return _face; }
        set { _face = value; }
    }

    /// <summary>
    /// The side in view is highlighted and its face takes touches; the others do not.
    /// </summary>
    public void SetCurrent(bool current)
    {
        if (_currentHighlight != null)
        {
            _currentHighlight.SetActive(current);
        }
        if (_face != null)
        {
            _face.EnableInput(current);
        }
    }
}
