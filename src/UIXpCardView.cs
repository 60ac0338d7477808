/*
 * Displays one XP pack card with its rarity sprites, its value and either an owned count or an
 * empty label. Clicks go out through OnPackClicked only while input is enabled. The owning pack
 * view calls Init and later UpdateQuantity to refresh the count.
 */
using System;
using UnityEngine;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using GalaSoft.MvvmLight.Messaging;

public class UIXpCardView : MonoBehaviour
{
    [SerializeField]
    UISprite _bgSprite;
    [SerializeField]
    UISprite _xpSprite;
    [SerializeField]
    UILabel _xpLabel;
    [SerializeField]
    UILabel _countLabel;
    [SerializeField]
    UILabel _emptyLabel;
    [SerializeField]
    UIWaitingResponseComponent _waitingForResponseComponent;

    /// <summary>
    /// Starts with an empty handler, so OnClick can raise it without a null check.
    /// </summary>
    public event Action<UIXpCardView> OnPackClicked = _ => {};

    bool _inputEnabled = true;
    XpPack _pack;
    int _quantity;

    public XpPack XpPack {get { return _pack; }}
    public int Quantity { get { return _quantity; } }

    /// <summary>
    /// The visuals are reactivated and input turned back on, so Init fully restores a card.
    /// </summary>
    public void Init(XpPack pack, int quantity)
    {
        _pack = pack;
        _inputEnabled = true;
        _bgSprite.gameObject.SetActive(true);
        _xpSprite.gameObject.SetActive(true);
        _xpLabel.gameObject.SetActive(true);
        UpdateQuantity(quantity);
        _bgSprite.spriteName = SpriteInfos.GetXpPackBackgroundForRarity(pack.Rarity);
        _xpSprite.spriteName = SpriteInfos.GetXpPackIconForRarity(pack.Rarity);
        _xpLabel.text = pack.Value.ToString();
    }

    public void OnClick()
    {
        if(!_inputEnabled)
            return;

        OnPackClicked(this);
    }

    public void UpdateQuantity(int quantity)
    {
        _quantity = quantity;

        // Zero and negative counts both show the empty label, and the stored quantity keeps the
        // raw value.
        if (quantity > 0)
        {
            _countLabel.text = quantity.ToString();
            _countLabel.gameObject.SetActive(true);
            _emptyLabel.gameObject.SetActive(false);
        }
        else
        {
            _emptyLabel.gameObject.SetActive(true);
            _countLabel.gameObject.SetActive(false);
        }
    }

    public void ShowWaitingForResponse(bool show)
    {
        _waitingForResponseComponent.EnableWaiting(show);
    }

    /// <summary>
    /// Only the click gate changes here. The visuals stay as they are.
    /// </summary>
    public void EnableInput(bool enable)
    {
        _inputEnabled = enable;
    }
}
