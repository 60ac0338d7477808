/*
 * Shows characters as a scrollable grid of pooled list items and relays their clicks outward. Show
 * or UpdateCharacterList stores the characters and rebuilds every item through
 * RefreshCharacterList. A click becomes CharacterSelectedEvent plus a messenger broadcast. The two
 * order buttons only raise events, leaving any reordering to listeners that call
 * UpdateCharacterList again. The owner can toggle item input, filter buttons and scrolling, and
 * CenterOnCharacter scrolls to one character.
 */
using GalaSoft.MvvmLight.Messaging;
using Lorrorio.AssetBundles;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using PathologicalGames;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UICharacterScreenListComponent : MonoBehaviour
{
    [SerializeField]
    private UILabel _filterALabel;
    [SerializeField]
    private UILabel _filterBLabel;
    [SerializeField]
    private UIButton _filterAButton;
    [SerializeField]
    private UIButton _filterBButton;

    [SerializeField]
    private UIScrollView _scrollView;
    [SerializeField]
    private UIGrid _grid;
    [SerializeField]
    private UICharacterScreenListItemComponent _itemPrefab;

    private IEnumerable<Character> _allCharacters;
    /// <summary>
    /// Items spawned under the grid, in character order; cleared and refilled on each refresh.
    /// </summary>
    private List<UICharacterScreenListItemComponent> _characterItems = new List<UICharacterScreenListItemComponent>();

    private UICharacterScreenListCharacterSelectedEvent _characterSelectedEvent = new UICharacterScreenListCharacterSelectedEvent();
    public UICharacterScreenListCharacterSelectedEvent CharacterSelectedEvent { get { return _characterSelectedEvent; } }

    private UICharacterScreenListOrderAEvent _orderAEvent = new UICharacterScreenListOrderAEvent();
    public UICharacterScreenListOrderAEvent OrderAEvent { get { return _orderAEvent; } }

    private UICharacterScreenListOrderBEvent _orderBEvent = new UICharacterScreenListOrderBEvent();
    public UICharacterScreenListOrderBEvent OrderBEvent { get { return _orderBEvent; } }

    private void OnDestroy()
    {
        foreach (UICharacterScreenListItemComponent obj in _characterItems)
        {
            obj.ClickedEvent.RemoveAllListeners();
        }
    }

    public void Show(IEnumerable<Character> characters)
    {
        gameObject.SetActive(true);

        UpdateCharacterList(characters);
    }

    public void UpdateCharacterList(IEnumerable<Character> characters)
    {
        _allCharacters = characters;

        RefreshCharacterList();
    }

    private void RefreshCharacterList()
    {
        SpawnPool worldPool = PoolManager.Pools[Pools.WorldUI];

        foreach (UICharacterScreenListItemComponent obj in _characterItems)
        {
            // Listeners are removed before despawning because the pool hands out the same instance
            // again, and a leftover handler would make one click fire OnCharacterItemClicked
            // twice.
            obj.ClickedEvent.RemoveAllListeners();
            worldPool.Despawn(obj.transform, worldPool.transform);
        }
        _characterItems.Clear();

        foreach (Character character in _allCharacters)
        {
            UICharacterScreenListItemComponent itemComp = worldPool.Spawn(_itemPrefab.transform).GetComponent<UICharacterScreenListItemComponent>();
            itemComp.Init(character);

            itemComp.transform.ReParent(_grid.transform);

            itemComp.ClickedEvent.AddListener(OnCharacterItemClicked);

            _characterItems.Add(itemComp);
        }

        _grid.Reposition();

        // Turning the scroll view's object off and on reruns its disable and enable handlers after
        // the grid content has changed.
        _scrollView.gameObject.SetActive(false);
        _scrollView.gameObject.SetActive(true);
    }

    /// <summary>
    /// Forwards the clicked item's Character to CharacterSelectedEvent listeners, then broadcasts a
    /// payload-free selection event on the default MVVM Light messenger.
    /// </summary>
    private void OnCharacterItemClicked(UICharacterScreenListItemComponent characterItem)
    {
        _characterSelectedEvent.Invoke(characterItem.Character);
        Messenger.Default.Send(new CharacterScreenCharacterSelectedEvent());
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }

    public void OnFilterAClicked()
    {
        _orderAEvent.Invoke();
    }

    public void OnFilterBClicked()
    {
        _orderBEvent.Invoke();
    }

    public void SetOrderAText(string text)
    {
        _filterALabel.text = text;
    }

    public void SetOrderBText(string text)
    {
        _filterBLabel.text = text;
    }

    public void EnableFilters(bool enable)
    {
        _filterAButton.isEnabled = enable;
        _filterBButton.isEnabled = enable;
    }

    /// <summary>
    /// Items whose character id is in characterExceptionIds get the opposite of enable. For
    /// example, enable false with one exception id leaves only that character clickable. The id
    /// list must not be null.
    /// </summary>
    public void EnableCharactersInput(bool enable, List<string> characterExceptionIds)
    {
        foreach (UICharacterScreenListItemComponent comp in _characterItems)
        {
            if (characterExceptionIds.Contains(comp.Character.Id))
            {
                comp.EnableInput(!enable);
            }
            else
            {
                comp.EnableInput(enable);
            }
        }
    }

    public void EnableScrollView(bool enable)
    {
        _scrollView.enabled = enable;
    }

    /// <summary>
    /// Returns the first item whose character id matches, after centering it and clamping the
    /// content back into the scroll bounds; returns null and leaves the scroll position alone when
    /// no item matches.
    /// </summary>
    public GameObject CenterOnCharacter(string characterId)
    {
        foreach (UICharacterScreenListItemComponent comp in _characterItems)
        {
            if (comp.Character.Id == characterId)
            {
                _scrollView.CenterOnTargetInstantly(comp.transform);
                _scrollView.RestrictWithinBounds(true);
                return comp.gameObject;
            }
        }

        return null;
    }
}

public class UICharacterScreenListCharacterClickedEvent : UnityEngine.Events.UnityEvent<UICharacterScreenListItemComponent> { }
