/*
 * When enabled, applies the configured rarity filter to the registered upgrade panel component.
 */
using System;
using UnityEngine;
using Lorrorio.SabersEdge.Data;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
    public class SetForgeRarityFilter : MonoBehaviour
    {
        [SerializeField]
        private RarityLevel _rarity;

        private void OnEnable()
        {
            var component = RegisterComponent.GetComponent<UIUpgradePanelComponent>("UpgradePanelComponent");
            component.SetFilter(_rarity);
        }
    }
}
