/*
 * Fills the currency face: a background from the weapon-card lookup by rarity, the large icon, and
 * the quantity with an "x" prefix, so a quantity of 250 reads "x250".
 */
using Lorrorio.SabersEdge.Data;
using UnityEngine;

public class GatchaLootCardCurrency : MonoBehaviour
{
	[SerializeField] UISprite _cardSprite;
	[SerializeField] UISprite _iconSprite;
	[SerializeField] UILabel _quantityLabel;
	
	public void Init(CurrencyLootInfo currencyLootInfo)
	{
		_cardSprite.spriteName = SpriteInfos.GetWeaponCardBackgroundForRarity(currencyLootInfo.CurrencyVisual.Rarity);
		_iconSprite.spriteName = currencyLootInfo.CurrencyVisual.LargeIconName;
		_quantityLabel.text = "x" + currencyLootInfo.Quantity.ToString();
	}
}
