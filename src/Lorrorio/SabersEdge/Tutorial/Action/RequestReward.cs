/*
 * When enabled, creates a gift popup under the UI root, fills it with the reward looked up by id
 * and waits for its button. A click shows a waiting state and asks the game logic service to claim
 * the reward. The claim callback destroys the popup and marks this object's wait-for-message
 * success condition as met.
 */
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Services;
using Lorrorio.SabersEdge.Tutorial.SuccessCondition;
using System;
using UnityEngine;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
    public class RequestReward : MonoBehaviour
    {
        [SerializeField]
        private string _rewardId;

        [SerializeField]
        private string _titleLoc;

        [SerializeField]
        private string _descrLoc;

        [SerializeField]
        private string _buttonLoc;

        [SerializeField]
        private UIPopupGift _popupPrefab;

        private UIPopupGift _popup;

        void OnEnable()
        {
            _popup = Instantiate(_popupPrefab) as UIPopupGift;
            _popup.transform.ReParent(RegisterComponent.GetGameObject("UIRoot"));

            Reward reward = SingletonBehaviour<Data.ComponentManager>.Instance.GetComponent<Reward>(_rewardId);

            _popup.ButtonClicked += OnPopupButtonClicked;

            _popup.Open(_titleLoc, _descrLoc, _buttonLoc, reward);
        }
        private void OnPopupButtonClicked()
        {
            _popup.DisplayWaitingForResponse(true);
            ServiceLocator.Get<IGameLogicService>().ClaimReward(_rewardId, (result, rewardItem) =>
            {
                DestroyImmediate(_popup.gameObject);
                // The callback does not check the claim result, so the step moves on whatever the
                // service returns.
                GetComponent<SuccessConditionWaitForMessage>().Success();
            });
        }
    }
}
