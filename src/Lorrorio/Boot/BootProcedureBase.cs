using System.Collections;
using System.Collections.Generic;
using Lorrorio.Core;
using System;
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.SabersEdge.Events;
using Lorrorio.Boot;

namespace Lorrorio.Boot
{
public abstract class BootProcedureBase
{
	public abstract List<BaseBootStep> Steps 
	{
		get;
	}

	public static Action StepCompleted = delegate{};

	public IEnumerator Execute ()
	{
		
		foreach (var step in Steps)
		{
			while (_paused)
			{
				yield return null;
			}
			Task task = new Task(step.Run());
			while (task.Running)
			{
				yield return null;
			}
			StepCompleted();
		}
	}

	/// <summary>
	/// Steps that are common to all procedures
	/// </summary>
	protected List<BaseBootStep> BaseSteps
	{
		get 
		{ 
			return new List<BaseBootStep>
			{

				new InitLoadingScreenBootStep(this),
				new ActivateDebugUI(),

				new CreateSceneDispatcher (),

				new SetJsonSerializer (),
				new RegisterServices (),
				new InitializeContentProvider (),
				new InitializeLocalization (),
				new CheckUpdateVersion (),
				
				new MobileAppTracking (),
				new TrackFirstTimeLoading(Lorrorio.SabersEdge.Analytics.DownloadStatus.DownloadStart),

				new LoadAssetBundles (),

				new SetAudioPreferences (),

				new InitAudioAndSFXManager (),

				new AddTimeTracker (),

				new CleanAssets(),
				
#if UNITY_ANDROID
                new CreateAmazonIAPManager(),
#endif
				new LoadTemplateBootStep(),
			};
		}
	}

	private bool _paused = false;
	public bool Paused
	{
		set { _paused = value; }
	}
}
}
