/*
 * Pages a reward's cards through two alternating anchor groups, A and B, sliding each new page in.
 * Initialize returns earlier cards to the WorldUI pool, resets group A to the centre and group B
 * to the right, spawns all cards through RewardSpawner, parents them hidden under this object, and
 * fills group A. OnShowMoreClicked flips the group, refills it from where the last page stopped,
 * and tweens the new group in from the right while the old one leaves to the left.
 * _currentRewardIndex is the cursor shared across pages.
 */
using System.Collections.Generic;
using UnityEngine;

using PathologicalGames;

using Lorrorio.SabersEdge.Data;

public class UIRewardScroller : MonoBehaviour
{
    // PUBLIC

    // serialized
    // Prefabs
    [SerializeField]
    UIRewardComponent _rewardPrefab;

    [Header ("Rewards positions")]
    [SerializeField]
    GameObject _anchorAGO;
    [SerializeField]
    List <Transform> _anchorsA;

    [Space (10f)]
    [SerializeField]
    GameObject _anchorBGO;
    [SerializeField]
    List <Transform> _anchorsB;

    [Space (10f)]
    [SerializeField]
    Transform _positionLeft;
    [SerializeField]
    Transform _positionCenter;
    [SerializeField]
    Transform _positionRight;

    [Space (10f)]
    [SerializeField]
    GameObject _showMoreButtonGO;

    [Header ("Anim settings")]
    [SerializeField]
    float _animTime = 1f;
    [SerializeField]
    LeanTweenType _animTweenType = LeanTweenType.easeInOutQuad;

    // private
    List<UIRewardComponent> _rewardComponents = new List<UIRewardComponent> ();

    /// <summary>
    /// Index of the next card to place. It wraps to zero after the last card.
    /// </summary>
    int _currentRewardIndex;

    bool _currentAnchorIsA = true;

    // METHODS

    // public
    public void Initialize (Reward reward, bool characterCollected = false)
    {
        // Earlier cards are released before the tweens are cancelled and both groups reset. A call
        // made mid-slide therefore still starts on page A at the centre.
        OnDespawned ();

        LeanTween.cancel (_anchorAGO);
        LeanTween.cancel (_anchorBGO);
        _currentAnchorIsA = true;
        _currentRewardIndex = 0;
        _anchorAGO.transform.position = _positionCenter.position;
        _anchorBGO.transform.position = _positionRight.position;

        if (reward == null)
        {
            _showMoreButtonGO.SetActive(false);
            return;
        }

        List <UIRewardComponent> comps = RewardSpawner.SpawnRewardViews (reward, _rewardPrefab.transform, RewardSpawner.Filter.All, null, characterCollected);
        foreach (UIRewardComponent comp in comps)
        {
            comp.gameObject.SetActive (false);
            // Cards wait hidden under the scroller until Populate moves them onto anchors.
            comp.transform.ReParent (transform);

            _rewardComponents.Add (comp);
        }

        // The button appears only when the cards outnumber the A anchors. For example, 5 cards
        // with 3 anchors shows it, and 3 cards does not.
        _showMoreButtonGO.SetActive ((_rewardComponents.Count > _anchorsA.Count));

        Populate ();
    }

    // private
    void OnDestroy ()
    {
        OnDespawned ();
    }

    public void OnDespawned ()
    {
        // Without a WorldUI pool the list is only cleared. Each card is moved under the pool's
        // transform before Despawn, so it leaves this hierarchy.
        if (PoolManager.Pools.ContainsKey (Pools.WorldUI))
        {
            Transform poolTransform = PoolManager.Pools [Pools.WorldUI].transform;

            foreach (UIRewardComponent comp in _rewardComponents)
            {
                comp.transform.ReParent (poolTransform);

                PoolManager.Pools [Pools.WorldUI].Despawn (comp.transform);
            }
        }

        _rewardComponents.Clear ();
    }

    void Populate ()
    {
        List <Transform> anchors = _currentAnchorIsA ? _anchorsA : _anchorsB;

        int rewardViewCount = _rewardComponents.Count;

        // Desactivate previously activated rewards
        for (int i = 0; i < anchors.Count; i++)
        {
            Transform anchor = anchors [i];

            UIRewardComponent [] comps = anchor.transform.GetComponentsInChildren <UIRewardComponent> ();
            foreach (UIRewardComponent comp in comps)
            {
                comp.gameObject.SetActive (false);
            }
        }

        if (rewardViewCount == 0)
        {
            return;
        }

        // Anchors are filled in order from the cursor. After the last card the cursor wraps to 0
        // and filling stops, leaving later anchors empty. With 5 cards and 3 anchors, page A shows
        // 0, 1 and 2, page B shows 3 and 4, and the next page A shows 0, 1 and 2 again.
        for (int i = 0; i < anchors.Count; i++)
        {
            Transform anchor = anchors [i];

            _rewardComponents [_currentRewardIndex].transform.ReParent(anchor.transform);
            _rewardComponents [_currentRewardIndex].gameObject.SetActive(true);

            _currentRewardIndex++;
            if (_currentRewardIndex >= rewardViewCount)
            {
                _currentRewardIndex = 0;
                break;
            }
        }
    }

    public void OnShowMoreClicked ()
    {
        _currentAnchorIsA = !_currentAnchorIsA;
        Populate ();

        GameObject anchorIn, anchorOut;
        if (_currentAnchorIsA)
        {
            anchorIn = _anchorAGO;
            anchorOut = _anchorBGO;
        }
        else
        {
            anchorIn = _anchorBGO;
            anchorOut = _anchorAGO;
        }

        // The incoming group is snapped to the right marker before both tweens, so every page
        // enters from the same place.
        anchorIn.transform.position = _positionRight.position;

        LeanTween.moveLocal (anchorIn, _positionCenter.localPosition, _animTime).setEase (_animTweenType).setOnComplete (OnAnimCompleted);
        LeanTween.moveLocal (anchorOut, _positionLeft.localPosition, _animTime).setEase (_animTweenType);

        // The button stays hidden until the incoming tween completes, so a second flip cannot
        // start mid-slide.
        _showMoreButtonGO.SetActive (false);
    }

    void OnAnimCompleted ()
    {
        _showMoreButtonGO.SetActive (true);
    }
}
