using System.Collections;
using Lorrorio.Boot;
using UnityEngine;

/// <summary>
/// Makes the object that turns the application's pause, focus and quit into SceneEvents. It is
/// kept across scene loads, so the first boot makes it and later boots find it.
/// </summary>
public class CreateSceneDispatcher : BaseBootStep
{
    public override IEnumerator Run()
    {
        if (SceneDispatcherComponent.Instance == null)
        {
            GameObject dispatcher = new GameObject("SceneDispatcher");
            Object.DontDestroyOnLoad(dispatcher);
            dispatcher.AddComponent<SceneDispatcherComponent>();
        }

        yield break;
    }
}
