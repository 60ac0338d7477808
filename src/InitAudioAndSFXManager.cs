/*
 * Boot step that makes sure the audio objects exist: without a registered MasterAudio object it
 * loads the audio scene additively and waits, then creates the AudioManager and SFXController
 * prefabs from the world asset bundle when none is registered, keeping them across scene loads.
 */
using System.Collections;
using Lorrorio.Boot;
using Lorrorio.AssetBundles;
using UnityEngine.SceneManagement;
using UnityEngine;
using Lorrorio.Core;

public class InitAudioAndSFXManager : BaseBootStep
{
	public override IEnumerator Run()
	{
		GameObject masterAudio = RegisterComponent.GetGameObject("MasterAudio");
		if(masterAudio == null){
			Task loading = new Task(SceneLoader.LoadAdditive(Scene.AudioScene));
			// Polls once per frame so the prefab checks run only after the additive scene load has
			// finished.
			while(loading.Running){
				yield return null;
			}
		}

		GameObject mAudioManager = RegisterComponent.GetGameObject ("AudioManager");
		if (!mAudioManager)
		{
			mAudioManager = UnityEngine.GameObject.Instantiate(ContentProvider.Instance.LoadBundledAsset(BundleDependencies.WorldAssets,"Tech/Prefabs/Audio/Prefab_AudioManager")) as UnityEngine.GameObject;
			mAudioManager.name = "_AudioManager";
			UnityEngine.GameObject.DontDestroyOnLoad(mAudioManager);
		}
		GameObject mSFXController = RegisterComponent.GetGameObject("SFXController");
		if (!mSFXController)
		{
			mSFXController = UnityEngine.GameObject.Instantiate(ContentProvider.Instance.LoadBundledAsset(BundleDependencies.WorldAssets,"Tech/Prefabs/Audio/Prefab_SFXController")) as UnityEngine.GameObject;
			mSFXController.name = "_SFXController";
			UnityEngine.GameObject.DontDestroyOnLoad(mSFXController);
		}
		yield return null;
	}
}
