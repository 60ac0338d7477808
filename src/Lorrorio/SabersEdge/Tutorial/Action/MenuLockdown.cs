/*
 * Restricts the world-map menu during a tutorial step. On enable it disables the five map buttons
 * except the one allowed menu type, and turns off the promotion button, saga map gestures,
 * currency bar buttons and, unless excepted, the daily bounties button. On disable, and only when
 * enableAtEnd is set, it turns these back on, but the fusion, world overview and inbox buttons
 * come back only if the current player's progression has unlocked them. Both methods reach the
 * same UI through the component registry by the same string keys, so a renamed key must change in
 * both.
 */
using UnityEngine;
using System;
using Lorrorio.SabersEdge.WorldMap;

namespace Lorrorio.SabersEdge.Tutorial.Action
{
    public class MenuLockdown : MonoBehaviour
    {
        /// <summary>
        /// The one map menu whose button stays enabled during the lockdown; a type other than the
        /// five handled leaves all five disabled.
        /// </summary>
        [SerializeField]
        private MenuType optionAllowed;

        /// <summary>
        /// When set, the daily bounties button is neither disabled on enable nor re-enabled on
        /// disable.
        /// </summary>
        [SerializeField]
        private bool _exceptDailyBounties;

        /// <summary>
        /// Without this flag, OnDisable does nothing and the lockdown outlives the step.
        /// </summary>
        [SerializeField]
        private bool enableAtEnd;

        private void OnEnable()
        {
            var MapBtns = RegisterComponent.GetComponent<UIMainMenuComponent>("UI_MapButtons");

            // A null lookup skips that menu type; otherwise the button is enabled only when its
            // type equals optionAllowed.
            var btn = MapBtns.GetButtonByMenuType(MenuType.Loot);
            if (btn != null)
            {
                btn.SetEnabled(optionAllowed == MenuType.Loot);
            }

            btn = MapBtns.GetButtonByMenuType(MenuType.Fusion);
            if (btn != null)
            {
                btn.SetEnabled(optionAllowed == MenuType.Fusion);
            }

            btn = MapBtns.GetButtonByMenuType(MenuType.Crew);
            if (btn != null)
            {
                btn.SetEnabled(optionAllowed == MenuType.Crew);
            }

            btn = MapBtns.GetButtonByMenuType(MenuType.WorldOverview);
            if (btn != null)
            {
                btn.SetEnabled(optionAllowed == MenuType.WorldOverview);
            }

            btn = MapBtns.GetButtonByMenuType(MenuType.Inbox);
            if (btn != null)
            {
                btn.SetEnabled(optionAllowed == MenuType.Inbox);
            }

            var promotionBtn = RegisterComponent.GetComponent<UIPromotionButtonView>("PromotionButton");
            if (promotionBtn != null)
            {
                promotionBtn.EnableButton(false);
            }

            WorldUtils.ToggleSagaMapGestures(false);

            var menuBar = RegisterComponent.GetComponent<UICurrencyDisplayComponent>("CurrencyBar");
            menuBar.EnableButtons(false);

            if (!_exceptDailyBounties)
            {
                var dailyButton = RegisterComponent.GetComponent<UIDailyBountiesButtonView>("DailyBountiesButton");
                dailyButton.EnableButton(false);
            }
        }

        private void OnDisable()
        {
            if (enableAtEnd)
            {
                var MapBtns = RegisterComponent.GetComponent<UIMainMenuComponent>("UI_MapButtons");

                var btn = MapBtns.GetButtonByMenuType(MenuType.Loot);
                if (btn != null)
                {
                    btn.SetEnabled(true);
                }

                btn = MapBtns.GetButtonByMenuType(MenuType.Fusion);
                // Fusion, world overview and inbox stay disabled after the lockdown until
                // progression unlocks them; loot and crew are re-enabled without a check.
                if (btn != null &&
                    DataManager.Instance.CurrentPlayer.Progression.ForgeUnlocked)
                {
                    btn.SetEnabled(true);
                }

                btn = MapBtns.GetButtonByMenuType(MenuType.Crew);
                if (btn != null)
                {
                    btn.SetEnabled(true);
                }

                btn = MapBtns.GetButtonByMenuType(MenuType.WorldOverview);
                if (btn != null &&
                    DataManager.Instance.CurrentPlayer.Progression.WorldTravelUnlocked)
                {
                    btn.SetEnabled(true);
                }

                btn = MapBtns.GetButtonByMenuType(MenuType.Inbox);
                if (btn != null
                    && DataManager.Instance.CurrentPlayer.Progression.MessageBoxUnlocked)
                {
                    btn.SetEnabled(true);
                }

                WorldUtils.ToggleSagaMapGestures(true);

                var menuBar = RegisterComponent.GetComponent<UICurrencyDisplayComponent>("CurrencyBar");
                menuBar.EnableButtons(true);

                if (!_exceptDailyBounties)
                {
                    var dailyButton = RegisterComponent.GetComponent<UIDailyBountiesButtonView>("DailyBountiesButton");
                    dailyButton.EnableButton(true);
                }

                var promotionBtn = RegisterComponent.GetComponent<UIPromotionButtonView>("PromotionButton");
                if (promotionBtn != null)
                {
                    promotionBtn.EnableButton(true);
                }
            }
        }
    }
}
