/*
 * Sets up a small loot card that shows a weapon or character icon inside a bronze, silver or gold
 * frame.
 */
using Lorrorio.SabersEdge.Data;
using UnityEngine;

public class UILootSmallCardViewComponent : MonoBehaviour
{
	#region Bindings

    [SerializeField]
    GameObject _weaponIcon;
    [SerializeField]
    GameObject _characterIcon;
    [SerializeField]
    GameObject _bronzeFrame;
    [SerializeField]
    GameObject _silverFrame;
    [SerializeField]
    GameObject _goldFrame;

	#endregion

	#region Events
	#endregion

	#region Methods
    /// <summary>
    /// Hides all five objects first, so reusing a card leaves no stale state. Gear shows the weapon
    /// icon and every other loot type the character icon. A rarity outside the six listed cases
    /// leaves no frame shown.
    /// </summary>
    public void Init(LootType lootType, RarityLevel rarityLevel)
    {
        _weaponIcon.gameObject.SetActive(false);
        _characterIcon.gameObject.SetActive(false);
        _bronzeFrame.gameObject.SetActive(false);
        _silverFrame.gameObject.SetActive(false);
        _goldFrame.gameObject.SetActive(false);

        if (lootType == LootType.Gear)
            _weaponIcon.gameObject.SetActive(true);
        else
            _characterIcon.gameObject.SetActive(true);

        switch (rarityLevel)
        {
            case RarityLevel.Common:
                _bronzeFrame.gameObject.SetActive(true);
                break;
            case RarityLevel.Uncommon:
                _bronzeFrame.gameObject.SetActive(true);
                break;
            case RarityLevel.Rare:
                _silverFrame.gameObject.SetActive(true);
                break;
            case RarityLevel.Epic:
                _silverFrame.gameObject.SetActive(true);
                break;
            case RarityLevel.Legendary:
                _goldFrame.gameObject.SetActive(true);
                break;
            case RarityLevel.Unique:
                _goldFrame.gameObject.SetActive(true);
                break;
        }
    }
	#endregion
}
