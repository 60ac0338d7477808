/*
 * Fills the XP-pack face. The background and the icon sprites are both chosen from the pack's
 * rarity, and the labels show the XP value and the quantity prefixed with "x".
 */
using Lorrorio.SabersEdge.Data;
using UnityEngine;

public class GatchaLootCardXpPack : MonoBehaviour
{
	[SerializeField] UISprite _cardSprite;
	[SerializeField] UISprite _iconSprite;
	[SerializeField] UILabel _xpLabel;
	[SerializeField] UILabel _quantityLabel;

	//--------------------------------------------------------------------------

	public void Init(XpPackLootInfo xpPackLootInfo)
	{
		_cardSprite.spriteName = SpriteInfos.GetXpPackBackgroundForRarity(xpPackLootInfo.XpPack.Rarity);
		_iconSprite.spriteName = SpriteInfos.GetXpPackIconForRarity(xpPackLootInfo.XpPack.Rarity);
		_xpLabel.text = xpPackLootInfo.XpPack.Value.ToString();
		// A quantity of 3, for example, reads "x3".
		_quantityLabel.text = "x" + xpPackLootInfo.Quantity.ToString();
	}
}
