/*
 * Instantiates the board prefab from the world assets bundle and calls Init on its Board
 * component, then yields one frame.
 */
using System.Collections;
using Lorrorio.AssetBundles;
using Lorrorio.Boot;
using UnityEngine;

public class BoardGenerationBootStep : BaseBootStep
{
    private const string kBoardPrefabPath = "Tech/Prefabs/Prefab_board";

    public override IEnumerator Run()
    {
        var boardPrefab = ContentProvider.Instance.LoadBundledAsset(BundleDependencies.WorldAssets, kBoardPrefabPath, null) as GameObject;
        var boardGO = Object.Instantiate(boardPrefab) as GameObject;
        var gameBoard = boardGO.GetComponent<Board>();
        // Init runs in the same frame as the instantiation, before the step yields.
        gameBoard.Init();
        yield return null;
    }
}
