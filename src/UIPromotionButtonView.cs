/*
 * A world map button for active promotions. Each frame it shows the notifier and the shortest
 * countdown when any promotion is active, and otherwise hides and collapses everything. A click
 * expands a list with one cell per active promotion, sorted by time left, or collapses it. Opening
 * a screen or prefight on the world map dispatcher hides the button and blocks re-showing it until
 * that screen or prefight closes. Showing also requires promotions to be unlocked for the current
 * player.
 */
using UnityEngine;
using System.Collections.Generic;
using Lorrorio.SabersEdge.WorldMap;
using System;

public class UIPromotionButtonView : MonoBehaviour
{
    [SerializeField]
    private GameObject _buttonCellPrefab = null;

    [SerializeField]
    private GameObject _buttonRoot = null;

    [SerializeField]
    private GameObject _notifier = null;

    [SerializeField]
    private UILabel _labelTimer = null;

    [SerializeField]
    private UIButton _button = null;

    private List<GameObject> _buttonCells = new List<GameObject>();
    private bool _isOpened = false;

    /// <summary>
    /// False while a screen or prefight is open; Update re-shows the button only when this is true.
    /// </summary>
    private bool _canBeDisplayed = true;

    private Lorrorio.SabersEdge.WorldMap.IWorldMapEventDispatcher _worldMapEventDispatcher;

    public virtual Lorrorio.SabersEdge.WorldMap.IWorldMapEventDispatcher WorldMapEventDispatcher
    {
        get
        {
            return _worldMapEventDispatcher;
        }
        set
        {
            _worldMapEventDispatcher = value;
            _worldMapEventDispatcher.OnScreenOpened.AddListener(OnScreenOpened);
            _worldMapEventDispatcher.OnScreenClosed.AddListener(OnScreenClosed);
            _worldMapEventDispatcher.OnPrefightOpened.AddListener(OnPrefightOpen);
            _worldMapEventDispatcher.OnPrefightClosed.AddListener(OnPrefightClose);
        }
    }

    void OnDestroy()
    {
        // Needs WorldMapEventDispatcher to have been set, since these calls remove the listeners
        // its setter added.
        _worldMapEventDispatcher.OnScreenOpened.RemoveListener(OnScreenOpened);
        _worldMapEventDispatcher.OnScreenClosed.RemoveListener(OnScreenClosed);
        _worldMapEventDispatcher.OnPrefightOpened.RemoveListener(OnPrefightOpen);
        _worldMapEventDispatcher.OnPrefightClosed.RemoveListener(OnPrefightClose);
    }

    void Awake()
    {
        Show();
    }

    void Update()
    {
        List<Promotion> activePromotions = SingletonBehaviour<PromotionManager>.Instance.GetActivePromotions();
        bool isNotifierOn = activePromotions.Count > 0;

        // Only promotions already displayed count toward the shortest time; if none has been
        // displayed, lowestTime stays TimeSpan.MaxValue when it is formatted.
        TimeSpan lowestTime = TimeSpan.MaxValue;
        _notifier.SetActive(isNotifierOn);
        _labelTimer.gameObject.SetActive(isNotifierOn);

        if (isNotifierOn)
        {
            // This runs every frame while promotions are active, so the button reappears once a
            // blocking screen closes or promotions unlock.
            if (_canBeDisplayed)
                Show();

            foreach (Promotion promotion in activePromotions)
            {
                if (!promotion.HasBeenDisplayed)
                    continue;
                
                TimeSpan remainingTime = promotion.TimeLeft;

                if (promotion.HasBeenDisplayed && remainingTime < lowestTime)
                    lowestTime = remainingTime;
            }

            _labelTimer.text = string.Format(Lorrorio.Localization.Localization.GetString("IAP_CharacterPromotion_Timer"), lowestTime.Hours + lowestTime.Days * 24, lowestTime.Minutes);
        }
        else
        {
            Hide();
            return;
        }

        // Cells in an open list refresh their own countdowns each frame.
        if (_isOpened)
        {
            foreach(GameObject button in _buttonCells)
            {
                button.GetComponent<UIPromotionButtonCellView>().UpdateTime();
            }
        }
    }

    public void OnButtonClicked()
    {
        // If not opened and there are some promotions left
        if (!_isOpened && SingletonBehaviour<PromotionManager>.Instance.GetActivePromotions().Count > 0)
        {
            Expand();
        }
        else
        {
            Collapse();
        }
    }

    public void Collapse()
    {
        foreach (GameObject button in _buttonCells)
        {
            Destroy(button);
        }

        _buttonCells.Clear();
        _isOpened = false;
        // Returns the button root to its unexpanded position.
        _buttonRoot.transform.localPosition = Vector3.zero;
    }

    private void Expand()
    {
        // Get all active promotions
        List<Promotion> promotions = SingletonBehaviour<PromotionManager>.Instance.GetActivePromotions();

        // Cells are spaced 74 units apart vertically.
        float buttonHeight = 74;

        // Sort
        promotions.Sort((x, y) => x.TimeLeft.CompareTo(y.TimeLeft));

        // Created buttons
        for (int i = 0; i < promotions.Count; i++)
        {
            GameObject button = Instantiate(_buttonCellPrefab) as GameObject;
            button.GetComponent<UIPromotionButtonCellView>().Initialize(promotions[i]);
            _buttonCells.Add(button);

            button.ReParent(this.gameObject);

            button.transform.localPosition = new Vector3(button.transform.localPosition.x, button.transform.localPosition.y - buttonHeight * i, button.transform.localPosition.z);
            // The root ends up under the last cell: with 3 promotions the cells sit at offsets 0,
            // -74 and -148 and the root at -217.
            _buttonRoot.transform.localPosition = new Vector3(0, -buttonHeight * i - 69, 0);
        }

        _isOpened = true;
    }

    private void OnScreenOpened(MenuType menu)
    {
        _canBeDisplayed = false;
        Hide();
    }

    private void OnScreenClosed(MenuType menu)
    {
        _canBeDisplayed = true;
        Show();
    }

    private void OnPrefightOpen()
    {
        _canBeDisplayed = false;
        Hide();
    }

    private void OnPrefightClose()
    {
        _canBeDisplayed = true;
        Show();
    }

    private void Show()
    {
        // If promotions are not unlocked, Hide also collapses any open list.
        if (DataManager.Instance.CurrentPlayer.Progression.PromotionUnlocked)
            _buttonRoot.SetActive(true);
        else
            Hide();
    }

    private void Hide()
    {
        Collapse();
        _buttonRoot.SetActive(false);
    }

    public void EnableButton(bool enable)
    {
        _button.isEnabled = enable;
    }
}
