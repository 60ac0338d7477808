/*
 * One row in the expanded promotion list. It shows a promotion's character name and countdown, and
 * opens the promotion through PromotionManager when clicked. Initialize caches the localized name,
 * so it must run before UpdateTime.
 */
using UnityEngine;
using Lorrorio.SabersEdge.Data;
using System;

public class UIPromotionButtonCellView : MonoBehaviour
{
    [SerializeField]
    private Promotion _promotion = null;

    [SerializeField]
    private UILabel _labelTimer;

    private string _characterName;

    public void OnButtonClicked()
    {
        SingletonBehaviour<PromotionManager>.Instance.ShowPromotion(_promotion);
    }

    public void UpdateTime()
    {
        TimeSpan remainingTime = _promotion.TimeLeft;

        // Hours include whole days, so the label shows total hours and minutes.
        _labelTimer.text = string.Format(Lorrorio.Localization.Localization.GetString("IAP_CharacterPromotion_Small"), _characterName, remainingTime.Hours + remainingTime.Days * 24, remainingTime.Minutes);
    }

    public void Initialize(Promotion promotion)
    {
        _promotion = promotion;

        Character character = SingletonBehaviour<ComponentManager>.Instance.GetComponent<Character>(_promotion.Data.CharacterId);
        _characterName = Lorrorio.Localization.Localization.GetString(character.Localization.Name);
    }
}
