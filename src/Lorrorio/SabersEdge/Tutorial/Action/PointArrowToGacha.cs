/*
 * When enabled, attaches the arrow's UIAnchor to a loot pack drawer in the gacha list, chosen by
 * pack id, and enables the anchor. If no drawer matches, the arrow is left as it was.
 */
using System.Linq;
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
    public class PointArrowToGacha : MonoBehaviour
    {
        [SerializeField]
        private GameObject _arrow;

        [SerializeField]
        private string _packId;

        [SerializeField]
        private string _optionId;

        [SerializeField]
        private bool _freeOption;

        private void OnEnable()
        {
            var components = RegisterComponent.GetComponent<UIGatchaListComponent>("Prefab_Panel_GatchaList");

            var anchor = _arrow.GetComponent<UIAnchor>();

            var pack = components.GetLootPackDrawers().FirstOrDefault(l => l.LootPack.Id == _packId);
            if (pack == null)
            {
                return;
            }
            var parent = pack.gameObject;
            // The free button takes priority over an option id; with neither set, the arrow
            // targets the whole pack drawer.
            if (_freeOption)
            {
                parent = pack.FreeButton();
            }
            else if(!string.IsNullOrEmpty(_optionId))
            {
                parent = pack.OptionButton(_optionId);
            }
            
            anchor.container = parent;
            anchor.enabled = true;
        }
    }
}
