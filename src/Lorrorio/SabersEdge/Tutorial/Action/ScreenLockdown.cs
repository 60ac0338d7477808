/*
 * Blocks input under a set of registered root objects for a tutorial step. On enable it walks
 * every enabled box collider beneath each root and disables it, greying out its button, unless the
 * collider's object matches an exception. Buttons on exception objects instead get a click handler
 * that ends the tutorial step. On disable it re-enables the saved colliders, resets their buttons
 * to normal and removes the added handler, which relies on both lists having been filled on
 * enable.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
    public class ScreenLockdown : MonoBehaviour
    {
        /// <summary>
        /// Holds only the colliders this component switched off, so colliders that were already
        /// disabled stay off after the lockdown.
        /// </summary>
        private List<BoxCollider> _restoreList;

        [SerializeField]
        private string[] _rootComponents;

        /// <summary>
        /// A name without a slash must equal the collider object's name; a name with a slash
        /// matches any part of the object's full hierarchy path, e.g. "Panel/Ok" matches
        /// "UIRoot/Panel/OkButton".
        /// </summary>
        [SerializeField]
        private string[] _exceptionGameObjectNames;

        [SerializeField]
        private bool _successConditionOnClick;

        private List<UIButton> _restoreButtonOnClick;

        private EventDelegate _endTutorialStep;

        private void OnEnable()
        {
            _restoreList = new List<BoxCollider>();

            _restoreButtonOnClick = new List<UIButton>();

            // Kept in a field so the same delegate instance can be removed from each button's
            // onClick in OnDisable.
            _endTutorialStep = new EventDelegate(() => {
                gameObject.GetComponent<EndTutorialStepCallback>().End();
            });

            foreach (var comp in _rootComponents)
            {
                var root = RegisterComponent.GetGameObject(comp);
                // Roots missing from the registry are skipped.
                if (root == null)
                {
                    continue;
                }

                var colliders = root.transform.GetComponentsInChildren<BoxCollider>(true);
                foreach (var boxCollider in colliders)
                {
                    if (boxCollider.enabled)
                    {
                        bool addException = true;

                        foreach (var exception in _exceptionGameObjectNames)
                        {
                            if (exception.Contains("/"))
                            {
                                // found the path
                                if (GetGameObjectPath(boxCollider.transform).Contains(exception))
                                {
                                    addException = false;
                                    break;
                                }
                            }
                            else if (boxCollider.gameObject.name == exception)
                            {
                                addException = false;
                                break;
                            }
                        }

                        if (addException)
                        {
                            _restoreList.Add(boxCollider);
                            boxCollider.enabled = false;

                            var button = boxCollider.gameObject.GetComponent<UIButton>();
                            if (button != null)
                            {
                                button.SetState(UIButtonColor.State.Disabled, true);
                            }
                        }
                        else
                        {
                            var button = boxCollider.gameObject.GetComponent<UIButton>();
                            if (button != null)
                            {
                                button.onClick.Add(_endTutorialStep);
                                _restoreButtonOnClick.Add(button);
                            }
                        }
                    }
                }
            }
        }

        private void OnDisable()
        {
            foreach (var collider in _restoreList)
            {
                // Colliders destroyed during the step compare equal to null in Unity and are
                // skipped.
                if (collider == null)
                {
                    continue;
                }

                var button = collider.gameObject.GetComponent<UIButton>();
                if (button != null)
                {
                    button.SetState(UIButtonColor.State.Normal, false);
                }

                collider.enabled = true;
            }
            _restoreList.Clear();

            foreach (var button in _restoreButtonOnClick)
            {
                if (button == null)
                {
                    continue;
                }

                button.onClick.Remove(_endTutorialStep);
            }

            _restoreButtonOnClick.Clear();
        }

        /// <summary>
        /// Builds the slash-separated name path from the scene root down, e.g.
        /// "UIRoot/Panel/Button".
        /// </summary>
        private static string GetGameObjectPath(Transform transform)
        {
            string path = transform.name;
            while (transform.parent != null)
            {
                transform = transform.parent;
                path = transform.name + "/" + path;
            }
            return path;
        }
    }
}
