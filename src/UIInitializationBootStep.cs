/*
 * Renames the registered "UI" root to "UI_Root" and deactivates it, then assigns the game options
 * component to the fight header's OptionsMenu.
 */
using System.Collections;
using System.Collections.Generic;
using Lorrorio.AssetBundles;
using Lorrorio.Boot;
using Lorrorio.SabersEdge.Data;
using UnityEngine;

public class UIInitializationBootStep : BaseBootStep
{
    public override IEnumerator Run()
    {
        GameObject UIRootGO = RegisterComponent.GetGameObject("UI");
        UIRootGO.name = "UI_Root";
        UIRootGO.SetActive(false);

        // Both components are looked up by name after the root is deactivated, so they must be
        // registered under "FightHeader" and "GameOptions".
        UIFightHeaderComponent fightHeader = RegisterComponent.GetComponent<UIFightHeaderComponent>("FightHeader");
        UIBaseOptionsComponent fightOptions = RegisterComponent.GetComponent<UIBaseOptionsComponent>("GameOptions");

        fightHeader.OptionsMenu = fightOptions;

        yield return null;
    }
}
