/*
 * Shows one buff in the HUD. Exactly one of the two backgrounds is active, the positive one only
 * for a Positive connotation, and the icon uses the buff's HUD sprite.
 */
using Lorrorio.SabersEdge;
using UnityEngine;
using Lorrorio.SabersEdge.Data;

public class UIBuffIconComponent : MonoBehaviour
{
	public void Show(BuffInfo info)
	{
		var isPositive = info.BuffConnotation == BuffConnotation.Positive;
		_positiveBG.SetActive(isPositive);
		_negativeBG.SetActive(!isPositive);
		_icon.spriteName = info.HudSpriteName;
	}

	[SerializeField]
	private GameObject _positiveBG;

	[SerializeField]
	private GameObject _negativeBG;

	[SerializeField]
	private UISprite _icon;
}
