/*
 * Persistent scene-flow helper reached through a lazily created singleton. LoadEncounter stores
 * and initializes an encounter and can load the main game scene; LoadEncounterEnvironment then
 * picks a location and loads its environment additively. LoadScene clears the current scene
 * through EmptyScene and frees memory before loading the target, and ReloadTitle starts the splash
 * sequence and loads the login scene a frame later.
 */
using Lorrorio.SabersEdge.Data;
using System;
using System.Collections;
using System.Linq;
using UnityEngine;
using Lorrorio.Core;
using Lorrorio.SabersEdge.Events;


public class TransitionManager : MonoBehaviour
{
  private static TransitionManager _instance;

    private Encounter _encounter;
    private Location _location;


    private string _uiToOpen;
  private bool _goToNextQuest;


    public Encounter Encounter
    {
        get
        {
            return _encounter;
        }
    }

    public Location Location
    {
        get
        {
            return _location;
        }
    }

  public string UIToOpen
  {
    get 
    {
      return _uiToOpen;
    }
    set
    {
      _uiToOpen = value;
    }
  }

  public bool GoToNextQuest
  {
    get 
    {
      return _goToNextQuest;
    }
    set
    {
      _goToNextQuest = value;
    }
  }

  public static TransitionManager Instance
  {
    get
    {
      if (_instance == null)
      {
        var go = new GameObject("TransitionManager");
        // DontDestroyOnLoad keeps the object, and coroutines started on it, alive across scene
        // loads such as the switch to EmptyScene.
        DontDestroyOnLoad(go);

        _instance = go.AddComponent<TransitionManager>();
      }
      return _instance;
    }
  }

    public void LoadEncounter(Encounter encounter, bool loadMainGame = true)
    {
        _encounter = encounter;
        _encounter.Initialize();

        if (loadMainGame)
        {
            var loadMainGameSceneTask = new Lorrorio.Core.Task(SceneLoader.LoadAsync(Scene.MainGameScene));
        }
    }

    public void ReloadEncounter()
    {
        // Reuses the stored encounter without calling Initialize again.
        var loadMainGameSceneTask = new Lorrorio.Core.Task(SceneLoader.LoadAsync(Scene.MainGameScene));
    }

    public IEnumerator LoadEncounterEnvironment()
    {
        // Requires an earlier LoadEncounter; with no fixed location a random loadable location of
        // the current region is chosen, and First throws if none can be loaded.
        if (_encounter.Location == null)
        {
            var locations = DataManager.Instance.LocationDatabase.LocationsForRegion(DataManager.Instance.CurrentPlayer.Progression.CurrentRegion).Where((Location l) =>
                {
                    return SceneLoader.CanLoad(l);
                }).ToList();
            locations.Shuffle();
            _location = locations.First();
        }
        else
        {
            _location = _encounter.Location;
        }

        if (_location != null)
        {
            var loadEncounter = new Lorrorio.Core.Task(SceneLoader.LoadAdditive(_location.Environment));
            // Polls once per frame until the additive load task stops running, so a caller
            // iterating this routine resumes only after the environment has loaded.
            while (loadEncounter.Running)
            {
                yield return null;
            }
        }
    }

    public void ReloadTitle()
    {
        var stopTask = new Lorrorio.Core.Task(LoadLoginScene());
    }

    private IEnumerator LoadLoginScene()
    {
        LoadingScreenManager.Instance.StartSplashSequence(true);
        yield return null;

        Instance.LoadScene(Scene.LoginScene);
    }

    public void LoadScene(string scene)
    {
        StartCoroutine(LoadSceneRoutine(scene));
    }

    public IEnumerator LoadSceneRoutine(string scene)
    {
        // Switching to the empty scene first lets the collection and the unused-asset unload free
        // the previous scene before the new one loads.
        Application.LoadLevel(Scene.EmptyScene);
        yield return null;
        System.GC.Collect();
      Resources.UnloadUnusedAssets();
        yield return null;

      var loadNewSceneTask = new Lorrorio.Core.Task(SceneLoader.LoadAsync(scene));
    }
}
