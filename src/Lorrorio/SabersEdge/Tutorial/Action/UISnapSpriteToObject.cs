/*
 * Keeps a UI element over a world object every frame. Start resolves the target, the world camera
 * and the first UICamera found. Update projects the target to the screen, shifts it by _delta and
 * maps it back through the UI camera.
 */
namespace Lorrorio.SabersEdge.Tutorial.Action
{
    using UnityEngine;

    public class UISnapSpriteToObject : MonoBehaviour
    {
        [SerializeField]
        private string _object;

        [SerializeField]
        private bool _isComponent;
        
        [SerializeField]
        private string _cameraComponent;
        
        [SerializeField]
        private Vector3 _delta;

        private GameObject _gameObject;
        private Camera _camera;
        private Camera _uiCam;

        private void Start()
        {
            // With _isComponent set, the target comes from the RegisterComponent registry;
            // otherwise it is found by its scene name.
            if(_isComponent)
            {
                _gameObject = RegisterComponent.GetGameObject(_object);
            }
            else
            {
                _gameObject = GameObject.Find(_object);
            }

            _camera = RegisterComponent.GetComponent<Camera>(_cameraComponent);

            _uiCam = FindObjectOfType<UICamera> ().camera;
        }

        private void Update()
        {
            // With no registered camera, the element never moves.
            if (_camera == null) 
            {
                return;
            }

            var screenPos = _camera.WorldToScreenPoint(_gameObject.transform.position);
            // The offset is in screen pixels: a target at (400,300) with _delta (0,50,0) gives
            // (400,350).
            screenPos += _delta;
            screenPos.z = 0;

            transform.position = _uiCam.ScreenToWorldPoint(screenPos);
        }
    }
}
