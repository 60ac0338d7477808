/*
 * Drives a row of UITab objects from a list of titles. Initialize activates one tab per title, can
 * spread the tabs evenly across the container sprite, and subscribes to each tab's click. A click
 * recolors and re-layers every tab so the chosen one sits in front, then raises TabSelected with
 * its index. Clear drops every listener and forgets the selection, and it also runs on destroy.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace Lorrorio.SabersEdge
{
    public class UITabController : MonoBehaviour
    {
        [SerializeField]
        private UISprite _tabContainer;

        [SerializeField]
        private UITab[] _tabs;

        [SerializeField]
        private Color _frontColor;

        [SerializeField]
        private Color _backColor;

        [SerializeField]
        private int _depthDiff = 1;

        /// <summary>
        /// -1 means nothing is selected, so the first click on any tab always goes through.
        /// </summary>
        private int _selectedIndex = -1;
        private TabSelectedEvent _tabSelected = new TabSelectedEvent();

        public TabSelectedEvent TabSelected
        {
            get
            {
                return _tabSelected;
            }
        }

        void OnDestroy()
        {
            Clear();
        }

        public void Initialize(string[] titles, bool[] enabled, bool resizeTabs = true)
        {
            // Each tab gets an equal share of the container width, or -1 to leave sizes alone; a
            // 600-wide container with 3 titles gives 200.
            float width = _tabContainer == null || !resizeTabs ? -1 : ((float)_tabContainer.width) / titles.Length;

            for (int i = 0; i < _tabs.Length; ++i)
            {
                _tabs[i].name = "Tab" + i;

                if (i < titles.Length)
                {
                    _tabs[i].gameObject.SetActive(true);
                    if (_tabContainer != null && resizeTabs)
                    {
                        // Centers tab i in its slot: with a width of 200 and a container of 600, x
                        // is -200, 0 and 200.
                        _tabs[i].transform.localPosition = new Vector3(-_tabContainer.width / 2f + width * (0.5f + i), _tabs[i].transform.localPosition.y, _tabs[i].transform.localPosition.z);
                    }
                    // enabled is indexed like titles, so it needs at least titles.Length entries.
                    _tabs[i].Initialize(i, titles[i], width, enabled[i]);
                    _tabs[i].SetColor(_backColor);
                    _tabs[i].OnTabClicked.AddListener(OnTabClicked);
                }
                else
                {
                    _tabs[i].gameObject.SetActive(false);
                }
            }
        }

        public void Clear()
        {
            _selectedIndex = -1;

            _tabSelected.RemoveAllListeners();
            for (int i = 0; i < _tabs.Length; ++i)
            {
                _tabs[i].OnTabClicked.RemoveAllListeners();
            }
        }

        public void OnTabClicked(int index)
        {
            // Clicking the current tab does nothing and raises no event.
            if (index == _selectedIndex)
                return;

            for (int i = 0; i < _tabs.Length; ++i)
            {
                if (i == index)
                {
                    _tabs[i].SetColor(_frontColor);
                    if (_tabContainer != null)
                    {
                        // The selected tab is drawn _depthDiff above the container and the others
                        // _depthDiff below, so it appears in front.
                        _tabs[i].SetDepth(_tabContainer.depth + _depthDiff);
                    }
                }
                else
                {
                    _tabs[i].SetColor(_backColor);
                    if (_tabContainer != null)
                    {
                        _tabs[i].SetDepth(_tabContainer.depth - _depthDiff);
                    }
                }
            }

            _selectedIndex = index;

            _tabSelected.Invoke(index);
        }

        public void EnableTabs(bool enable, List<int> exceptionIndexes)
        {
            for(int index = 0; index < _tabs.Length; ++index)
            {
                // Indexes in exceptionIndexes get the opposite state, so EnableTabs(false, [2])
                // disables every tab except tab 2.
                _tabs[index].EnableTab(exceptionIndexes.Contains(index) ? !enable : enable);
            }
        }

        public void UpdateNotifier(int index, bool enabled)
        {
            _tabs[index].UpdateNotifier(enabled);
        }
    }
}
