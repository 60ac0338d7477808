using System.Collections;
using Lorrorio.Boot;
using Lorrorio.SabersEdge.Analytics;
using UnityEngine;

/// <summary>
/// Tracks the first loading of the game on the device: its start, as a boot begins, and its end,
/// once the world has loaded. Analytics start with the login, so the boots before it track nothing;
/// once the end is tracked, a value kept in PlayerPrefs stops this step for good.
/// </summary>
public class TrackFirstTimeLoading : BaseBootStep
{
    private const string FirstTimeLoadingDoneKey = "FirstTimeLoadingDone";

    private readonly DownloadStatus _status;

    public TrackFirstTimeLoading(DownloadStatus status)
    {
        _status = status;
    }

    public override IEnumerator Run()
    {
        if (DataTracker.Instance.IsInitialized && !PlayerPrefs.HasKey(FirstTimeLoadingDoneKey))
        {
            DataTracker.Instance.TrackFirstDownload(_status);

            if (_status == DownloadStatus.DownloadDone)
            {
                PlayerPrefs.SetInt(FirstTimeLoadingDoneKey, 1);
                PlayerPrefs.Save();
            }
        }

        yield break;
    }
}
