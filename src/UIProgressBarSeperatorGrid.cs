/*
 * Lays out pool-spawned separator marks across a grid to split a progress bar into its steps.
 * Refresh returns the old separators to the WorldUI pool and spawns new ones; OnDespawned returns
 * them as well.
 */
using UnityEngine;
using System.Collections.Generic;
using PathologicalGames;

public class UIProgressBarSeperatorGrid : MonoBehaviour
{
    public GameObject separatorPrefab;
    public UIProgressBar progressBar;
    public UIGrid grid;

    private List<Transform> separators;

    private float gridOriginWidth;

    void Awake()
    {
        separators = new List<Transform>();
        // The grid's starting cell width is kept so each Refresh divides the original width, not
        // the last result.
        gridOriginWidth = grid.cellWidth;
    }

    public void OnDespawned()
    {
        foreach (Transform sep in separators)
        {
            PoolManager.Pools[Pools.WorldUI].Despawn(sep);
        }
        separators.Clear();
    }

    public void Refresh()
    {
        // Despawn previous separators
        foreach (Transform sep in separators)
        {
            PoolManager.Pools[Pools.WorldUI].Despawn(sep);
        }
        separators.Clear();

        // Spawn new separators
        int nSep = progressBar.numberOfSteps-1;
        grid.cellWidth = gridOriginWidth / nSep;
        for (int i = 0; i < nSep; i++)
        {
            Transform trans = PoolManager.Pools[Pools.WorldUI].Spawn(separatorPrefab.transform);
            trans.ReParent(grid.transform);
            separators.Add(trans);
        }
        grid.Reposition();
    }
}
