/*
 * On click, starts a Task that runs SceneLoader's load routine for the world game scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Lorrorio.Core;

public class LoadWorldSceneOnClick : MonoBehaviour
{
	void OnClick()
    {
        new Task(SceneLoader.Load(Scene.WorldGameScene), true);
	}
}
