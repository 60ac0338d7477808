/*
 * Polls a subscription service on a fixed interval once game loading has finished and asks for a
 * message refresh when a tick reports new messages. Initialize must run first, since it stores the
 * service and dispatcher and registers for BootEvent. LoadingCompleted then hooks store purchases
 * and starts the loop. A subscription purchase triggers an extra tick outside the schedule, and
 * OnDestroy unregisters, stops the loop and detaches the purchase listener.
 */
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using Lorrorio.SabersEdge.Services;
using Lorrorio.SabersEdge.Store;
using GalaSoft.MvvmLight.Messaging;
using System.Collections;
using System;

using TickResult = Lorrorio.SabersEdge.Services.TickResult;
using Lorrorio.Core;

public class SubscriptionController : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// 300 seconds between ticks.
	/// </summary>
	private const float _updateFrequencyInSeconds = 5 * 60f; // 5 minutes 

	private Lorrorio.SabersEdge.Services.ISubscriptionService _subscriptionService;
	private Task _updateLoopTask;
	private Lorrorio.SabersEdge.MessageBox.SubscriptionDispatcher _subscriptionDispatcher;
	private IStoreEventDispatcher _storeDispatcher;

	public void Initialize(ISubscriptionService service, Lorrorio.SabersEdge.MessageBox.SubscriptionDispatcher dispatcher)
	{
		_subscriptionService = service;
		_subscriptionDispatcher = dispatcher;

		Messenger.Default.Register<BootEvent>(this, OnLoadingCompleted);
	}

	#region private methods

	private void OnLoadingCompleted(BootEvent bootEvent)
	{
		if (bootEvent.Type == BootEventType.LoadingCompleted)
		{
			RegisterStoreDispatcher();
			StartSubscriptionTickTask();
		}
	}

	private void StartSubscriptionTickTask()
	{
		// Prevents a second loop from starting if LoadingCompleted arrives again.
		if (_updateLoopTask == null)
		{
			_updateLoopTask = new Task(UpdateSubscription(), true);
		}
	}

	private void Tick()
	{
		_subscriptionService.Tick(OnTickComplete);
	}

	private void OnTickComplete(TickResult tickResult)
	{
		// A refresh is requested only when the tick succeeded and reports new messages.
		if (tickResult.Result == SubscriptionServiceResult.Success && tickResult.NewMessageAvailable)
		{
			_subscriptionDispatcher.OnRefreshMessagesRequired.Invoke();
		}
	}

	private IEnumerator UpdateSubscription()
	{
		while (true)
		{
			// The first tick runs as soon as the loop starts, then one follows every 300 s.
			Tick();
			yield return new UnityEngine.WaitForSeconds(_updateFrequencyInSeconds);
		}
	}

	private void RegisterStoreDispatcher()
	{
		// Looks for a StoreView in the loaded scene at that moment; if none exists, no purchase
		// listener is attached.
		IStoreView storeView = UnityEngine.Object.FindObjectOfType<StoreView>();
		if (storeView != null)
		{
			_storeDispatcher = storeView.StoreEventDispatcher;
			if (_storeDispatcher != null)
			{
				_storeDispatcher.OnPurchaseSuccessful.AddListener(OnPurchaseSuccessful);
			}
		}
	}

	private void OnPurchaseSuccessful(IAPItem item)
	{
		if (item != null && item.Type == IAPType.Subscription)
		{
			Tick();
		}
	}

	private void OnDestroy()
	{
		Messenger.Default.Unregister(this);
		if (_updateLoopTask != null)
		{
			_updateLoopTask.Stop();
			_updateLoopTask = null;
		}

		if (_storeDispatcher != null)
		{
			_storeDispatcher.OnPurchaseSuccessful.RemoveListener(OnPurchaseSuccessful);
		}
	}

	#endregion
}
