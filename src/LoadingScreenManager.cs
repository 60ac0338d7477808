using UnityEngine;

/// <summary>
/// Shows the loading screen while scenes change, and the splash sequence on the way back to the
/// title. The screens are objects of the scene, set in the inspector; hiding the loading screen is
/// left to the code that finishes the load.
/// </summary>
public class LoadingScreenManager : IndestructibleSingletonBehaviour<LoadingScreenManager>
{
    [SerializeField] private GameObject _loadingScreen = null;
    [SerializeField] private GameObject _splashScreen = null;

    public void ShowLoadingScreen()
    {
        SetActive(_splashScreen, false);
        SetActive(_loadingScreen, true);
    }

    /// <summary>
    /// Called by the code that finishes the load (the boot's loading screen step).
    /// </summary>
    public void HideLoadingScreen()
    {
        SetActive(_loadingScreen, false);
    }

    /// <summary>
    /// The splash screen takes the loading screen's place; with playSplashMusic, the splash music
    /// starts too.
    /// </summary>
    public void StartSplashSequence(bool playSplashMusic)
    {
        SetActive(_loadingScreen, false);
        SetActive(_splashScreen, true);

        if (playSplashMusic)
        {
            AudioManager.Instance.PlaySplashMusic();
        }
    }

    private static void SetActive(GameObject screen, bool active)
    {
        if (screen != null)
        {
            screen.SetActive(active);
        }
    }
}
