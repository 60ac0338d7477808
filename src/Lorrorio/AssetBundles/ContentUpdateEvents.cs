/*
 * Drives asset-bundle content: a lazily created ContentProvider singleton initializes the
 * downloader, downloads required or per-region bundles, then loads them into the
 * AssetBundleManager cache, reporting progress through the callbacks of a ContentUpdateEvents.
 * Each update runs as a Task in which a download phase, wrapped as a TaskEnumerator, is stepped to
 * its end, and only after it succeeds is the unpack Task, created unstarted, started and awaited.
 * CurrentState moves from Initializing through CheckUpdateContent, Downloading and Unpacking to
 * Initialized. A per-region flag map records finished regions so later requests return at once;
 * Uninitialize resets the state and forgets them.
 */
using UnityEngine;
using UnityEngine.Assertions;
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using Lorrorio.Core;
using Lorrorio.Unity.BuildTools;
using Lorrorio.ContentManager;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Analytics;

namespace Lorrorio.AssetBundles
{
	public class ContentUpdateEvents
	{
		/// <summary>
		/// Each callback starts as an empty delegate and the setters ignore null, so the provider
		/// can invoke them without null checks.
		/// </summary>
		private Action<bool> _onComplete = delegate {};
		private Action<ContentDownloadData> _onTrackDownloadProgress = delegate {};
		private Action<ContentLoadingData> _onTrackLoadingProgress = delegate {};

		public Action<bool> OnComplete
		{
			get { return _onComplete; }
			set
			{
				if (value != null)
				{
					_onComplete = value;
				}
			}
		}

		public Action<ContentDownloadData> OnTrackDownloadProgress
		{
			get { return _onTrackDownloadProgress; }
			set
			{
				if (value != null)
				{
					_onTrackDownloadProgress = value;
				}
			}
		}

		public Action<ContentLoadingData> OnTrackLoadingProgress
		{
			get { return _onTrackLoadingProgress; }
			set
			{
				if (value != null)
				{
					_onTrackLoadingProgress = value;
				}
			}
		}
	}

	public class ContentProvider
	{
		public enum State
		{
			Initializing,
			CheckUpdateContent,
			Downloading,
			Unpacking,
			Initialized
		}

		private Dictionary<RegionType, bool> _regionLoaded;
		private static ContentProvider _instance;
		/// <summary>
		/// Private, so Instance, which creates the object on first access, is the only way to
		/// obtain one.
		/// </summary>
		private ContentProvider ()
		{
			_regionLoaded = new Dictionary<RegionType, bool>();
		}

		public State CurrentState 
		{ 
			get;
			private set;
		}

		public static ContentProvider Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new ContentProvider ();
				}
				return _instance;
			}
		}

		private AssetBundle GetBundle (string name)
		{
			// A bundle not loaded in the AssetBundleManager yields null here, so asset loads from
			// it return null instead of reaching the bundle.
			if (!SingletonBehaviour<AssetBundleManager>.Instance.IsBundleLoaded(name))
			{
				return null;
			}

			AssetBundleInfo info = SingletonBehaviour<AssetBundleManager>.Instance.FindAssetBundleInfo(name);
			return info.AssetBundle;
		}

		public T LoadBundledAsset<T> (string bundleName, string assetName) where T : UnityEngine.Object
		{
			// A null result stays null through the cast.
			return (T) LoadBundledAsset(bundleName, assetName, typeof(T));
		}
		
		/// <summary>
		/// Returns null for an empty name, an unloaded bundle, or an asset the bundle lacks. The
		/// asset is looked up by file name without extension, so
		/// "Tech/Prefabs/Audio/Prefab_AudioManager" becomes "Prefab_AudioManager"; the type filter
		/// applies only when one is given.
		/// </summary>
		public UnityEngine.Object LoadBundledAsset (string bundleName, string assetName, Type type = null)
		{
			if (string.IsNullOrEmpty(assetName) || string.IsNullOrEmpty(bundleName))
			{
				return null;
			}
			
			AssetBundle bundle = GetAssetBundle(bundleName, assetName, type);
			
			if (bundle == null)
			{
				return null;
			}
			
			return type != null ? bundle.Load (Path.GetFileNameWithoutExtension (assetName), type) : bundle.Load (Path.GetFileNameWithoutExtension (assetName));
		}

		/// <summary>
		/// Unlike the synchronous overload a type is required, and every failure path reports
		/// through onLoaded with null right away instead of returning a value, so onLoaded must not
		/// be null on those paths.
		/// </summary>
		public void LoadBundledAssetAsync(string bundleName, string assetName, Action<UnityEngine.Object> onLoaded, Type type)
		{
			if (string.IsNullOrEmpty(assetName) || string.IsNullOrEmpty(bundleName) || type == null)
			{
				onLoaded (null);
				return;
			}
			
			AssetBundle bundle = GetAssetBundle(bundleName, assetName, type);
			
			if (bundle == null)
			{
				onLoaded (null);
				return;
			}

			AssetBundleRequest request = bundle.LoadAsync(Path.GetFileNameWithoutExtension (assetName), type);
			// The Task runs the wait coroutine, which hands request.asset to onLoaded once Unity
			// finishes the load; the caller returns immediately.
			new Task(WaitForLoadingCompleted (request, onLoaded));
		}

		private IEnumerator WaitForLoadingCompleted (AssetBundleRequest request, Action<UnityEngine.Object> onLoaded)
		{
			yield return request;

			if (onLoaded != null)
			{
				onLoaded (request.asset);
			}
		}
		
		private AssetBundle GetAssetBundle (string bundleName, string assetName, System.Type type = null)
		{
			return GetBundle(bundleName);
		}

		public IEnumerator Init ()
		{
			CurrentState = State.Initializing;

			List<string> requirements = new List<string>();
			// HD-texture devices add an "hd" requirement, passed to the downloader together with
			// the single content service.
			if (AtlasManager.DeviceUsesHDTextures)
			{
				requirements.Add("hd");
			}
			
			Task init = new Task(SingletonBehaviour<ContentDownloader>.Instance.Init(
				new List<ContentServiceInfo> ()
				{
					new ContentServiceInfo(ServiceId.AmazonS3Pull, ConfiguredItem.bundle)
				},
				requirements));
			// Polls once per frame until the downloader's Init task ends, so a caller yielding on
			// Init resumes only after it.
			while (init.Running)
			{
				yield return null;
			}
		}

		public void Uninitialize ()
		{
			CurrentState = State.Initializing;
			// Clearing the flags makes LoadRegion and UpdateRegionContent fetch every region
			// again.
			_regionLoaded.Clear();
		}

		public void UpdateRequiredContent (ContentUpdateEvents contentUpdateEvents)
		{
			CurrentState = State.CheckUpdateContent;

			// A null argument is replaced by a fresh ContentUpdateEvents whose empty callbacks
			// make progress and completion reports do nothing.
			if (contentUpdateEvents == null)
			{
				contentUpdateEvents = new ContentUpdateEvents ();
			}
			
			// Dependencies are registered before the download Task starts, so GetCacheBundleTasks
			// can find the base and region bundles each scene bundle needs.
			SetupBundleDependencies();
			
			new Task(AsyncInitializeContent (contentUpdateEvents));
		}

		private IEnumerator AsyncInitializeContent (ContentUpdateEvents contentUpdateEvents)
		{
			AggregateAssetDownloadRequest request = SingletonBehaviour<ContentDownloader>.Instance.UpdateRequiredContent(ConfiguredItem.bundle);
			TaskEnumerator download = ExecuteDownloadRequest(request, contentUpdateEvents.OnTrackDownloadProgress, OnRequiredContentDownloaded).ToTaskEnumerator();

			// The world scenes must be in the cache before we're complete
			Task unpackingAssets = new Task(ExecuteLoadingTasks(GetCacheBundleTasks(BundleDependencies.WorldScenes), contentUpdateEvents.OnTrackLoadingProgress), false);
			// The unpack Task was created with false, so it stays idle until
			// RunUpdateAndUnpackContent starts it after a clean download.
			TaskEnumerator updateAndUnpack = RunUpdateAndUnpackContent(download, unpackingAssets).ToTaskEnumerator();
			while (updateAndUnpack.MoveNext())
			{
				yield return null;
			}

			// On error CurrentState keeps whatever phase was last reached, and OnComplete receives
			// false.
			if (!updateAndUnpack.HasError)
			{
				CurrentState = State.Initialized;
			}

			contentUpdateEvents.OnComplete(updateAndUnpack.HasError == false);
		}

		public IEnumerator LoadRegion (RegionType region)
		{
			// A region already flagged returns at once; a missing key counts as not loaded.
			if (_regionLoaded.ContainsKey(region) && _regionLoaded[region])
			{
				yield break;
			}

			// Loads the region's scene bundle and its dependencies one Task at a time, each
			// awaited before the next, with no download step and no progress reporting.
			foreach (KeyValuePair<string, IEnumerator> cacheTask in GetCacheBundleTasks(BundleDependencies.SceneBundleForRegion(region)))
			{
				Task task = new Task(cacheTask.Value);
				while (task.Running)
				{
					yield return null;
				}
			}
			_regionLoaded[region] = true;
		}

		public void UpdateRegionContent(RegionType region, ContentUpdateEvents contentUpdateEvents)
		{
			if (contentUpdateEvents == null)
			{
				contentUpdateEvents = new ContentUpdateEvents ();
			}
			// For the Caribbean region, a session count below the configured
			// NbSessionBeforeSecondDownload reports success without downloading: with a threshold
			// of 3, a count of 2 skips and a count of 3 proceeds. The region is not flagged, so
			// later calls check again.
			if (region == RegionType.Caribbean && DataManager.Instance.CurrentPlayer.Tracking.SessionCount < DataManager.Instance.GameConfiguration.NbSessionBeforeSecondDownload)
			{
				contentUpdateEvents.OnComplete(true);
				return;
			}

			if (_regionLoaded.ContainsKey(region) && _regionLoaded[region])
			{
				contentUpdateEvents.OnComplete(true);
				return;
			}

			new Task(UpdateContentForRegion (region, contentUpdateEvents));
		}

		private IEnumerator UpdateContentForRegion(RegionType region, ContentUpdateEvents contentUpdateEvents)
		{
			string sceneBundleName = BundleDependencies.SceneBundleForRegion(region);
			string musicBundleName = BundleDependencies.MusicBundleForRegion(region);

			// Both the scene and music bundles are downloaded, but only the scene bundle and its
			// dependencies are then loaded into the cache.
			List<string> bundleIds = new List<string>() {sceneBundleName, musicBundleName };
			Dictionary<string, IEnumerator> loadingTasks = GetCacheBundleTasks(sceneBundleName);
			// The Caribbean region also downloads and caches its second scene bundle; its load
			// coroutine is added directly, without expanding its dependencies.
			if(region == RegionType.Caribbean)
			{
				bundleIds.Add(BundleDependencies.CaribbeanScenes2);
				loadingTasks.Add(BundleDependencies.CaribbeanScenes2, SingletonBehaviour<AssetBundleManager>.Instance.LoadAssetBundle(BundleDependencies.CaribbeanScenes2));
			}

			AggregateAssetDownloadRequest request = SingletonBehaviour<ContentDownloader>.Instance.UpdateContent(bundleIds, ConfiguredItem.bundle);
			TaskEnumerator download = ExecuteDownloadRequest(request, contentUpdateEvents.OnTrackDownloadProgress, () => {OnBundleDownloaded(bundleIds);}).ToTaskEnumerator();
			Task unpackingAssets = new Task(ExecuteLoadingTasks(loadingTasks, contentUpdateEvents.OnTrackLoadingProgress), false);
			TaskEnumerator updateAndUnpack = RunUpdateAndUnpackContent(download, unpackingAssets).ToTaskEnumerator();
			while (updateAndUnpack.MoveNext())
			{
				yield return null;
			}
		
			// Only a clean run flags the region, so a failed one runs again on the next call.
			if (!updateAndUnpack.HasError)
			{
				_regionLoaded[region] = true;
			}

			contentUpdateEvents.OnComplete(updateAndUnpack.HasError == false);
		}

		/// <summary>
		/// Yields an active status while the download steps, then either yields one error status
		/// carrying the download error and stops, or starts the unpack Task, waits until it stops
		/// running, and ends with success.
		/// </summary>
		private IEnumerator<ITaskEnumeratorStatus> RunUpdateAndUnpackContent (TaskEnumerator update, Task unpack)
		{
			TaskEnumeratorStatus active = TaskEnumeratorStatus.CreateActive();
			while (update.MoveNext())
			{
				yield return active;
			}
			if (update.HasError)
			{
				yield return TaskEnumeratorStatus.CreateError(update.Error);
				yield break;
			}

			unpack.Start();
			while (unpack.Running)
			{
				yield return active;
			}

			yield return TaskEnumeratorStatus.CreateSuccess();
		}

		private IEnumerator<ITaskEnumeratorStatus> ExecuteDownloadRequest(AggregateAssetDownloadRequest request, Action<ContentDownloadData> onTrackDownloadProgress, Action onDownloaded)
		{
			ITaskEnumeratorStatus status = TaskEnumeratorStatus.CreateActive();
			ContentDownloadData data = new ContentDownloadData ();
			bool hasDownloaded = false;
			// Progress, byte counts and the callback are refreshed every frame while the request
			// runs; the state switches to Downloading only once progress rises above zero, which
			// also records that something was downloaded.
			while (!request.IsDone)
			{
				if (request.Progress > 0.0f)
				{
					hasDownloaded = true;
					CurrentState = State.Downloading;
				}
				data.Progress = request.Progress;
				data.BytesDownloaded = request.TotalBytesDownloaded;
				data.BytesToDownload = request.TotalBytesToDownload;
				onTrackDownloadProgress(data);
				yield return status;
			}
			if (request.HasError)
			{
				yield return TaskEnumeratorStatus.CreateError(request.Error);
				yield break;
			}
			// The post-download hook runs only if the loop saw progress above zero, so a request
			// that finishes without progress skips it.
			if (hasDownloaded)
			{
				onDownloaded();
			}

			yield return TaskEnumeratorStatus.CreateSuccess();
		}

		private IEnumerator ExecuteLoadingTasks(Dictionary<string, IEnumerator> tasks, Action<ContentLoadingData> onTrackLoadingProgress)
		{
			CurrentState = State.Unpacking;
			ContentLoadingData data = new ContentLoadingData ();
			data.Progress = 0.0f;
			data.CurrentBundle = 1;
			data.BundleCount = tasks.Count;
			// Each bundle owns an equal slice of the bar: with 4 bundles the fraction is 0.25, so
			// the third bundle at 60% reports 0.25 * 2 + 0.6 * 0.25 = 0.65. An empty dictionary
			// gives an infinite fraction, but the loop never runs.
			float fraction = 1.0f / (float)data.BundleCount;

			foreach (KeyValuePair<string, IEnumerator> pair in tasks)
			{
				Task task = new Task(pair.Value);
				AssetBundleInfo info = SingletonBehaviour<AssetBundleManager>.Instance.FindAssetBundleInfo(pair.Key);
				while (task.Running)
				{
					// Progress is reported only when the manager knows the bundle; otherwise the
					// task is still awaited, silently.
					if (info != null)
					{
						data.Progress = fraction * (data.CurrentBundle - 1) + info.Progress * fraction;
						onTrackLoadingProgress(data);
					}
					yield return null;
				}
				// CurrentBundle is 1-based, so after the last bundle it ends one past BundleCount.
				data.CurrentBundle++;
				yield return null;
			}
		}

		/// <summary>
		/// Builds one load coroutine per dependency of the bundle plus one for the bundle itself,
		/// keyed by bundle id; nothing loads until a caller wraps a coroutine in a Task. Ids must
		/// be unique, because Dictionary.Add throws if a dependency repeats or equals the bundle
		/// itself.
		/// </summary>
		private Dictionary<string, IEnumerator> GetCacheBundleTasks(string aAssetBundleId)
		{
			var tasks = new Dictionary<string, IEnumerator>();

			List<string> dependentAssetBundleIdList = SingletonBehaviour<AssetBundleManager>.Instance.FindDependentAssetBundleIdList(aAssetBundleId);

			foreach ( var unloadedDependentAssetBundleId in dependentAssetBundleIdList )
			{
				tasks.Add(unloadedDependentAssetBundleId, SingletonBehaviour<AssetBundleManager>.Instance.LoadAssetBundle(unloadedDependentAssetBundleId));
			}

			tasks.Add(aAssetBundleId, SingletonBehaviour<AssetBundleManager>.Instance.LoadAssetBundle(aAssetBundleId));

			return tasks;
		}

		private void OnRequiredContentDownloaded()
		{
			// After a required-content download this deletes Unity's cached bundles, before the
			// unpack phase loads the world scenes again.
			UnityEngine.Caching.CleanCache();
		}

		private void OnBundleDownloaded(List<string> bundleNames)
		{

		}

		/// <summary>
		/// Each scene bundle gets the base dependency list plus its own region's list, and the
		/// second Caribbean bundle shares the first one's R01 list; GetCacheBundleTasks finds
		/// dependencies only after these entries exist.
		/// </summary>
		private void SetupBundleDependencies()
		{
			SingletonBehaviour<AssetBundleManager>.Instance.AddDependentAssetBundleIdList(BundleDependencies.WorldScenes, BundleDependencies.BaseDependencies);

			SingletonBehaviour<AssetBundleManager>.Instance.AddDependentAssetBundleIdList(BundleDependencies.CaribbeanScenes, BundleDependencies.BaseDependencies);
			SingletonBehaviour<AssetBundleManager>.Instance.AddDependentAssetBundleIdList(BundleDependencies.CaribbeanScenes, BundleDependencies.R01Dependencies);

			SingletonBehaviour<AssetBundleManager>.Instance.AddDependentAssetBundleIdList(BundleDependencies.CaribbeanScenes2, BundleDependencies.BaseDependencies);
			SingletonBehaviour<AssetBundleManager>.Instance.AddDependentAssetBundleIdList(BundleDependencies.CaribbeanScenes2, BundleDependencies.R01Dependencies);

			SingletonBehaviour<AssetBundleManager>.Instance.AddDependentAssetBundleIdList(BundleDependencies.DesertScenes, BundleDependencies.BaseDependencies);
			SingletonBehaviour<AssetBundleManager>.Instance.AddDependentAssetBundleIdList(BundleDependencies.DesertScenes, BundleDependencies.R02Dependencies);
			
			SingletonBehaviour<AssetBundleManager>.Instance.AddDependentAssetBundleIdList(BundleDependencies.EmpireScenes, BundleDependencies.BaseDependencies);
			SingletonBehaviour<AssetBundleManager>.Instance.AddDependentAssetBundleIdList(BundleDependencies.EmpireScenes, BundleDependencies.R03Dependencies);
		}
	}
}
