using System;
using System.Collections.Generic;
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.SabersEdge.Events;
using Lorrorio.SabersEdge.Services;
using Lorrorio.SabersEdge.WorldMap;
using UnityEngine;

/// <summary>
/// The daily bounties popup (registered as "DailyBountiesView"): one row per bounty of the day,
/// with its progress, and a claim button once it is completed. Claiming asks the server for the
/// reward. The rows come from a prefab with the children Title, Description, Progress (labels),
/// ClaimButton (a button) and Claimed.
/// </summary>
public class UIDailyBountiesView : MonoBehaviour, IBackButtonListener
{
	private static readonly DateTime kEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

	[SerializeField]
	private GameObject _root;

	[SerializeField]
	private UIScrollView _scrollView;

	[SerializeField]
	private UIGrid _grid;

	[SerializeField]
	private Transform _rowPrefab;

	[SerializeField]
	private UIButton _exitButton;

	[SerializeField]
	private UIWaitingResponseComponent _waitingResponse;

	private readonly List<KeyValuePair<DailyBounty, Transform>> _rows = new List<KeyValuePair<DailyBounty, Transform>>();

	private IWorldMapEventDispatcher _worldMapEventDispatcher;

	private bool _isOpen;
	private bool _claiming;
	private DateTime _rowsReset;

	/// <summary>
	/// Setting this subscribes to full-screen menus opening, which close the popup; set it once.
	/// </summary>
	public IWorldMapEventDispatcher WorldMapEventDispatcher
	{
		get { return _worldMapEventDispatcher; }
		set
		{
			_worldMapEventDispatcher = value;
			_worldMapEventDispatcher.OnScreenOpened.AddListener(OnScreenOpened);
		}
	}

	private void Start()
	{
		if (!_isOpen)
		{
			_root.SetActive(false);
		}
	}

	private void OnDestroy()
	{
		if (_worldMapEventDispatcher != null)
		{
			_worldMapEventDispatcher.OnScreenOpened.RemoveListener(OnScreenOpened);
		}
	}

	/// <summary>
	/// The rows follow the bounties' progress while open, and are rebuilt when the day's
	/// bounties change.
	/// </summary>
	private void Update()
	{
		if (!_isOpen)
		{
			return;
		}

		if (TimeTracker.Instance.ServerTime >= DailyBountiesManager.Instance.NextReset || DailyBountiesManager.Instance.NextReset != _rowsReset)
		{
			Populate();
		}
		RefreshRows();
	}

	public void Open()
	{
		if (_isOpen)
		{
			return;
		}

		_isOpen = true;
		_root.SetActive(true);
		SingletonBehaviour<BackButtonHandlerComponent>.Instance.AddListener(this);
		Populate();
	}

	/// <summary>
	/// The exit button's onClick.
	/// </summary>
	public void Close()
	{
		if (!_isOpen)
		{
			return;
		}

		_isOpen = false;
		ClearRows();
		_root.SetActive(false);
		SingletonBehaviour<BackButtonHandlerComponent>.Instance.RemoveListener(this);
		Messenger.Default.Send(new DailyBountiesViewClosedEvent());
	}

	public void OnBackButton()
	{
		Close();
	}

	public void SetScrollViewEnabled(bool enabled)
	{
		_scrollView.enabled = enabled;
	}

	public void SetExitButtonEnabled(bool enabled)
	{
		_exitButton.isEnabled = enabled;
	}

	private void Populate()
	{
		ClearRows();

		foreach (DailyBounty bounty in DailyBountiesManager.Instance.CurrentDailyBounties)
		{
			Transform row = Instantiate(_rowPrefab) as Transform;
			row.ReParent(_grid.transform);
			row.gameObject.SetActive(true);

			DailyBounty rowBounty = bounty;
			UIButton claimButton = FindInRow<UIButton>(row, "ClaimButton");
			if (claimButton != null)
			{
				claimButton.onClick.Add(new EventDelegate(() => Claim(rowBounty)));
			}

			_rows.Add(new KeyValuePair<DailyBounty, Transform>(bounty, row));
		}
		_rowsReset = DailyBountiesManager.Instance.NextReset;

		RefreshRows();
		_grid.Reposition();
		_scrollView.ResetPosition();
	}

	private void RefreshRows()
	{
		foreach (KeyValuePair<DailyBounty, Transform> row in _rows)
		{
			DailyBounty bounty = row.Key;
			bool claimed = bounty.Claimed;

			SetText(row.Value, "Title", bounty.GetLocalizedTitle());
			SetText(row.Value, "Description", bounty.GetLocalizedDescription());
			SetText(row.Value, "Progress", string.Format("{0}/{1}", Math.Min(bounty.Progress, bounty.Count), bounty.Count));

			UIButton claimButton = FindInRow<UIButton>(row.Value, "ClaimButton");
			if (claimButton != null)
			{
				claimButton.gameObject.SetActive(bounty.Completed && !claimed);
				claimButton.isEnabled = !_claiming;
			}

			Transform claimedMark = row.Value.Find("Claimed");
			if (claimedMark != null)
			{
				claimedMark.gameObject.SetActive(claimed);
			}
		}
	}

	private void ClearRows()
	{
		foreach (KeyValuePair<DailyBounty, Transform> row in _rows)
		{
			// Detached first, since Destroy waits for the end of the frame and the grid would
			// still lay the row out.
			row.Value.SetParent(null);
			Destroy(row.Value.gameObject);
		}
		_rows.Clear();
	}

	/// <summary>
	/// One claim at a time. The claim is stamped with the server time, so the bounty counts as
	/// claimed for the rest of the server's day.
	/// </summary>
	private void Claim(DailyBounty bounty)
	{
		if (_claiming || !bounty.Completed || bounty.Claimed)
		{
			return;
		}

		_claiming = true;
		if (_waitingResponse != null)
		{
			_waitingResponse.EnableWaiting(true);
		}

		ServiceLocator.Get<IGameLogicService>().ClaimDailyBountyReward(bounty.Id, result =>
		{
			_claiming = false;
			if (_waitingResponse != null)
			{
				_waitingResponse.EnableWaiting(false);
			}

			if (result == GameLogicResult.Success)
			{
				Lorrorio.SabersEdge.Player player = DataManager.Instance.CurrentPlayer;
				if (player.DailyBountyCompletionTimestamps == null)
				{
					player.DailyBountyCompletionTimestamps = new Dictionary<string, double>();
				}
				player.DailyBountyCompletionTimestamps[bounty.Id] = (TimeTracker.Instance.ServerTime - kEpoch).TotalMilliseconds;
				bounty.Claim();
			}
			else
			{
				Debug.LogWarning(string.Format("[UIDailyBountiesView] Claiming daily bounty ({0}) failed: {1}.", bounty.Id, result));
			}

			RefreshRows();
		});
	}

	private void OnScreenOpened(MenuType menuType)
	{
		Close();
	}

	private static void SetText(Transform row, string childName, string text)
	{
		UILabel label = FindInRow<UILabel>(row, childName);
		if (label != null)
		{
			label.text = text;
		}
	}

	private static T FindInRow<T>(Transform row, string childName) where T : Component
	{
		Transform child = row.Find(childName);
		return child != null ? child.GetComponent<T>() : null;
	}
}
