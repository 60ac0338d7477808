/*
 * Holds the text and placement settings for one tutorial popup. When enabled it passes itself to
 * the Initialize method of the dialog popup if ShowAlfred is set, and otherwise of the plain
 * popup. When disabled it hides the dialog of whichever popup it used.
 */
using Lorrorio.SabersEdge.Services;
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
    public class TutorialComponent : MonoBehaviour
    {
        public string TitleLocalization;
        public string DescLocalization;
        public bool ShowDialog = true;
        public TutorialDialogPosition DialogPosition = TutorialDialogPosition.MID;
        public bool CustomPosition;
        public float PositionOverrideX;
        public float PositionOverrideY;
        public bool ShowAlfred;

        private TutorialPopupComponent _popup;

        void OnEnable()
        {
            if (ShowAlfred)
            {
                _popup = RegisterComponent.GetComponent<TutorialPopupComponent>("TutorialDialogPopup");
                _popup.Initialize(this);
            }
            else
            {
                _popup = RegisterComponent.GetComponent<TutorialPopupComponent>("TutorialPopup");
                _popup.Initialize(this);
            }
        }

        /// <summary>
        /// _popup is assigned only in OnEnable, so this relies on OnEnable having run first.
        /// </summary>
        void OnDisable()
        {
            _popup.HideDialog();
        }
    }
}
