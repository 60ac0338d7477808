/*
 * Polls each frame for the loot pack drawer whose pack Id equals _packId, and completes the step
 * once that drawer is open.
 */
using System.Linq;
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.SuccessCondition
{
    public class SuccessConditionLootPackOpen : SuccessConditionBase
    {
        [SerializeField]
        private string _packId;

        private UIGatchaListSlotComponent _gatchaPack;

        void Update()
        {
            // The lookup is retried each frame until a drawer with that id exists; after that the
            // found slot is cached and reused.
            if (_gatchaPack == null)
            {
                UIGatchaListComponent _list = RegisterComponent.GetComponent<UIGatchaListComponent>("Prefab_Panel_GatchaList");
                _gatchaPack = _list.GetLootPackDrawers().FirstOrDefault(l => l.LootPack.Id == this._packId);
            }

            if (_gatchaPack != null && _gatchaPack.DrawerOpened)
            {
                Finish();
            }
        }
    }
}
