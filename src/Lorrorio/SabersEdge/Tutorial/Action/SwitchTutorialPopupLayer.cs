/*
 * When enabled, moves both the plain tutorial popup and the dialog popup to the named layer. If
 * either popup is missing from the registry, neither one is changed.
 */
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
    public class SwitchTutorialPopupLayer : MonoBehaviour
    {
        [SerializeField]
        private string _layerName;

        private void OnEnable()
        {
            var popup1 = RegisterComponent.GetComponent<TutorialPopupComponent>("TutorialPopup");
            var popup2 = RegisterComponent.GetComponent<TutorialPopupComponent>("TutorialDialogPopup");


            if (popup1 != null && popup2 != null)
            {
                popup1.gameObject.layer = LayerMask.NameToLayer(_layerName);
                popup2.gameObject.layer = LayerMask.NameToLayer(_layerName);
            }
        }
    }
}
