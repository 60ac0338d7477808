/*
 * Builds the rank rewards list. Open shows the panel and instantiates one cell per configured rank
 * under a grid. Close hides the panel and destroys the cells, so each Open rebuilds them from the
 * player's current progression.
 */
using UnityEngine;
using Lorrorio.AssetBundles;
using Lorrorio.Core;
using Lorrorio.SabersEdge.Data;

public class UIRankRewardsMenuComponent : MonoBehaviour
{
    [SerializeField]
    private UIGrid _rewardsGrid;

    public void Open()
    {
        gameObject.SetActive(true);
        LoadRankRewardCells();
    }

    public void Close()
    {
        gameObject.SetActive(false);
        _rewardsGrid.transform.DestroyAllChildrenImmediate();
    }

    void LoadRankRewardCells()
    {
        var prefab = ContentProvider.Instance.LoadBundledAsset(BundleDependencies.WorldAssets, "GUI/Prefabs/Prefab_Cell_RankReward") as GameObject;
        // Creates one cell per entry in Ranks. The loop index is passed on so that each cell can
        // alternate its row shading.
        for ( var i = 0; i < DataManager.Instance.GameConfiguration.RewardsConfiguration.Ranks.Count; i++)
        {
            var go = Instantiate(prefab) as GameObject;
            // Assigning transform.parent keeps the world transform, so position, rotation and
            // scale are reset afterwards. Reposition then lays the cells out.
            go.transform.parent = _rewardsGrid.transform;
            go.transform.position = Vector3.zero;
            go.transform.localRotation = Quaternion.identity;
            go.transform.localScale = Vector3.one;

            var cell = go.GetComponent<UIRankRewardCellComponent>();
            cell.InitializeRank(DataManager.Instance.GameConfiguration.RewardsConfiguration.Ranks[i], i);
        }

        // Runs once, after every cell is parented, so the grid arranges the full set in one pass.
        _rewardsGrid.Reposition();
    }

}
