/*
 * When enabled, looks up the configured character's game object in the first character list under
 * the prefight panel and sets it as the anchor's container.
 */
using System;
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
    public class PrefightShowCharacter : MonoBehaviour
    {
        [SerializeField]
        private string _characterId;

        [SerializeField]
        private UIAnchor _anchor;
        private void OnEnable()
        {
            var components = RegisterComponent.GetComponent<UIPrefightScreenComponent>("Prefab_PreFightPanel");
            var list = components.GetComponentsInChildren<UIPrefightCharacterListComponent>(true);

            // The search includes inactive children; only the first list found is used.
            var parent = list[0].GetCharacterGameObject(_characterId);
            if (parent != null && _anchor != null)
            {
                _anchor.container = parent;
            }
        }
    }
}
