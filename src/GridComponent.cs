using System.Collections.Generic;
using System.Linq;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using UnityEngine;

/// <summary>
/// The grid cube: one frame per player character standing around a vertical axis, each holding that
/// character's face. Frames the scene does not provide are built as blank objects. The face in view
/// (CurrentCubeFace) is turned to the front over ROTATION_TIME_GRID seconds.
/// </summary>
public class GridComponent : MonoBehaviour
{
    private const float kCubeRadius = 4f;

    [SerializeField]
    private GridFaceFrameComponent[] _gridFaceFrames = new GridFaceFrameComponent[0];
    [SerializeField]
    private Transform _cube;
    [SerializeField]
    private HUDAnchorsComponent _hudSparkleAnchors;
    [SerializeField]
    private GameObject _reinforcementsPanel;
    [SerializeField]
    private UILabel _reinforcementsLabel;

    private GridManager _gridManager;
    private GridFaceComponent[] _faces = new GridFaceComponent[0];
    private GridFaceFrameComponent _currentCubeFace;
    private ConnectivityController _connectivityController;
    private int _reinforcementsToIntroduce;

    private float _rotationFrom;
    private float _rotationTo;
    private float _rotationTime = -1f;

    public GridManager Manager
    {
        get { return _gridManager; }
    }

    public GridFaceComponent[] Faces
    {
        get { return _faces; }
    }

    public GridFaceFrameComponent[] GridFaceFrames
    {
        get { return _gridFaceFrames; }
    }

    /// <summary>
    /// The frame in view; setting it turns the cube to it.
    /// </summary>
    public GridFaceFrameComponent CurrentCubeFace
    {
        get { return _currentCubeFace; }
        set
        {
            if (value == null || value == _currentCubeFace)
            {
                return;
            }
            _currentCubeFace = value;
            StartRotation();
        }
    }

    public ConnectivityController ConnectivityController
    {
        get { return _connectivityController; }
    }

    public HUDAnchorsComponent HUDSparkleAnchors
    {
        get { return _hudSparkleAnchors; }
    }

    /// <summary>
    /// Reinforcement tiles still to be put on the faces.
    /// </summary>
    public int ReinforcementsToIntroduce
    {
        get { return _reinforcementsToIntroduce; }
        set { _reinforcementsToIntroduce = value; }
    }

    public void Initialize(GridManager gridManager, IList<CharacterComponent> characters)
    {
        _gridManager = gridManager;
        _connectivityController = new ConnectivityController(this, gridManager);

        if (_cube == null)
        {
            _cube = CreateChild("Cube", transform).transform;
        }

        BuildFrames(characters.Count);
        _faces = new GridFaceComponent[characters.Count];
        for (int i = 0; i < characters.Count; i++)
        {
            GridFaceFrameComponent frame = _gridFaceFrames[i];
            GridFaceComponent face = frame.Face;
            if (face == null)
            {
                face = CreateChild("GridFace_" + i, frame.transform).AddComponent<GridFaceComponent>();
                frame.Face = face;
            }
            face.Initialize(this, characters[i]);
            characters[i].GridFace = face;
            _faces[i] = face;
        }

        if (_hudSparkleAnchors == null)
        {
            _hudSparkleAnchors = CreateSparkleAnchors();
        }

        _currentCubeFace = _gridFaceFrames.Length > 0 ? _gridFaceFrames[0] : null;
        _rotationTo = 0f;
        _cube.localRotation = Quaternion.identity;

        GridAnimatorComponent gridAnimator = GetComponentInChildren<GridAnimatorComponent>();
        if (gridAnimator != null)
        {
            gridAnimator.Initialize(this);
        }
    }

    /// <summary>
    /// Uses the frames the scene gives, as many as there are faces, and builds the missing ones;
    /// frame i stands at 360 / count * i degrees around the cube.
    /// </summary>
    private void BuildFrames(int count)
    {
        var frames = new List<GridFaceFrameComponent>();
        for (int i = 0; i < _gridFaceFrames.Length; i++)
        {
            if (i < count)
            {
                frames.Add(_gridFaceFrames[i]);
            }
            else if (_gridFaceFrames[i] != null)
            {
                _gridFaceFrames[i].gameObject.SetActive(false);
            }
        }

        for (int i = frames.Count; i < count; i++)
        {
            GameObject frameObject = CreateChild("GridFaceFrame_" + i, _cube);
            float angle = 360f / count * i;
            frameObject.transform.localRotation = Quaternion.Euler(0f, angle, 0f);
            frameObject.transform.localPosition = Quaternion.Euler(0f, angle, 0f) * new Vector3(0f, 0f, -kCubeRadius);

            GridFaceFrameComponent frame = frameObject.AddComponent<GridFaceFrameComponent>();
            frame.ExplosionFX = CreateChild("ExplosionFX", frameObject.transform);
            frame.ExplosionFX.SetActive(false);
            frame.CubePanelAnimator = CreateChild("CubePanel", frameObject.transform).AddComponent<Animator>();
            frames.Add(frame);
        }

        _gridFaceFrames = frames.ToArray();
    }

    private HUDAnchorsComponent CreateSparkleAnchors()
    {
        HUDAnchorsComponent anchors = CreateChild("HUDSparkleAnchors", transform).AddComponent<HUDAnchorsComponent>();
        int size = GameplayConfig.GRID_SIZE;
        anchors.RowGridSparkleAnchors = new Transform[size];
        anchors.ColumnGridSparkleAnchors = new Transform[size];
        for (int i = 0; i < size; i++)
        {
            anchors.RowGridSparkleAnchors[i] = CreateChild("Row_" + i, anchors.transform).transform;
            anchors.RowGridSparkleAnchors[i].localPosition = GridFaceComponent.GetSlotLocalPosition(0, i);
            anchors.ColumnGridSparkleAnchors[i] = CreateChild("Column_" + i, anchors.transform).transform;
            anchors.ColumnGridSparkleAnchors[i].localPosition = GridFaceComponent.GetSlotLocalPosition(i, 0);
        }
        anchors.StageSparkleAnchor = CreateChild("StageSparkleAnchor", anchors.transform).transform;
        anchors.GridCenterAnchor = CreateChild("GridCenterAnchor", anchors.transform).transform;
        return anchors;
    }

    private static GameObject CreateChild(string childName, Transform parent)
    {
        var child = new GameObject(childName);
        child.transform.parent = parent;
        child.transform.localPosition = Vector3.zero;
        child.transform.localRotation = Quaternion.identity;
        return child;
    }

    /// <summary>
    /// Puts the reinforcement tiles to introduce on the faces of standing characters, one face after
    /// the other from the face in view.
    /// </summary>
    public void AddReinforcementTiles()
    {
        List<GridFaceComponent> faces = _faces.Where(face => face.CharacterComponent != null && !face.CharacterComponent.IsDefeated()).ToList();
        if (faces.Count == 0)
        {
            return;
        }

        int start = _currentCubeFace != null ? Mathf.Max(0, faces.IndexOf(_currentCubeFace.Face)) : 0;
        for (int i = 0; i < _reinforcementsToIntroduce; i++)
        {
            faces[(start + i) % faces.Count].IntroduceReinforcementTile();
        }
        _reinforcementsToIntroduce = 0;
    }

    /// <summary>
    /// Makes the frame holding the face the one in view: it alone takes touches.
    /// </summary>
    public void UpdateGridFrameFaces(GridFaceComponent face)
    {
        foreach (GridFaceFrameComponent frame in _gridFaceFrames)
        {
            frame.SetCurrent(frame.Face == face);
        }
    }

    /// <summary>
    /// Turns to the neighbouring face, if there is one.
    /// </summary>
    public void Rotate(BoardDirection.EBoardDirection direction)
    {
        if (_currentCubeFace == null)
        {
            return;
        }
        GridFaceComponent face = GetAdjacentFace(_currentCubeFace.Face, direction);
        if (face != null)
        {
            UpdateCurrentGridFace(face);
        }
    }

    /// <summary>
    /// Turns to the face of the given character.
    /// </summary>
    public void Rotate(Character character)
    {
        if (character == null)
        {
            return;
        }
        GridFaceComponent face = _faces.FirstOrDefault(f => f.CharacterComponent != null && f.CharacterComponent.Character != null
            && f.CharacterComponent.Character.Id == character.Id);
        if (face != null)
        {
            UpdateCurrentGridFace(face);
            UpdateGridFrameFaces(face);
        }
    }

    /// <summary>
    /// The faces form a ring: LEFT and RIGHT wrap around. A lone face has no neighbour, and UP or
    /// DOWN give none.
    /// </summary>
    public GridFaceComponent GetAdjacentFace(GridFaceComponent face, BoardDirection.EBoardDirection direction)
    {
        int index = System.Array.IndexOf(_faces, face);
        if (index < 0 || _faces.Length < 2)
        {
            return null;
        }

        switch (direction)
        {
            case BoardDirection.EBoardDirection.LEFT:
                return _faces[(index - 1 + _faces.Length) % _faces.Length];
            case BoardDirection.EBoardDirection.RIGHT:
                return _faces[(index + 1) % _faces.Length];
            default:
                return null;
        }
    }

    public void UpdateCurrentGridFace(GridFaceComponent face)
    {
        GridFaceFrameComponent frame = _gridFaceFrames.FirstOrDefault(f => f.Face == face);
        if (frame != null)
        {
            CurrentCubeFace = frame;
        }
    }

    /// <summary>
    /// Shows how many enemy reinforcements still wait on the bench.
    /// </summary>
    public void UpdateReinforcementsPanel()
    {
        int count = 0;
        if (_gridManager != null && _gridManager.StageManager != null && _gridManager.StageManager.PlayerManager != null)
        {
            count = _gridManager.StageManager.PlayerManager.ReinforcementCharacters.Count;
        }

        if (_reinforcementsPanel != null)
        {
            _reinforcementsPanel.SetActive(count > 0);
        }
        if (_reinforcementsLabel != null)
        {
            _reinforcementsLabel.text = count.ToString();
        }
    }

    /// <summary>
    /// Called by the grid intro when its animation ends: the face in view takes touches from now on.
    /// </summary>
    public void OnIntroFinished()
    {
        if (_currentCubeFace != null)
        {
            UpdateGridFrameFaces(_currentCubeFace.Face);
        }
    }

    private void StartRotation()
    {
        int index = System.Array.IndexOf(_gridFaceFrames, _currentCubeFace);
        if (index < 0 || _cube == null)
        {
            return;
        }

        _rotationFrom = _cube.localEulerAngles.y;
        _rotationTo = -360f / _gridFaceFrames.Length * index;
        _rotationTime = 0f;

        var sfxEvent = new SFXEvent(SFXEventType.SFXNormalSound, "Grid_Rotate", null);
        sfxEvent.SendSFXEvent();
    }

    private void Update()
    {
        if (_rotationTime < 0f || _cube == null)
        {
            return;
        }

        _rotationTime += Time.deltaTime;
        float ratio = Mathf.Min(_rotationTime / GameplayConfig.ROTATION_TIME_GRID, 1f);
        _cube.localRotation = Quaternion.Euler(0f, Mathf.LerpAngle(_rotationFrom, _rotationTo, Mathf.SmoothStep(0f, 1f, ratio)), 0f);

        if (ratio >= 1f)
        {
            _rotationTime = -1f;
            EHUDEvents.FaceTransitionCompleted();
        }
    }
}
