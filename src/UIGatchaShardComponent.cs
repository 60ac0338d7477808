/*
 * Shows a shard count as a label prefixed with x (12 becomes x12) and one of three medal frames
 * chosen from the character's rarity. SetByCharacterShards is the only public entry point.
 */
using Lorrorio.Localization;
using Lorrorio.SabersEdge.Data;
using UnityEngine;


public class UIGatchaShardComponent : MonoBehaviour
{
    #region Bindings

    [SerializeField]
    private GameObject _label = null;

    [SerializeField]
    private GameObject _gold = null;

    [SerializeField]
    private GameObject _silver = null;

    [SerializeField]
    private GameObject _bronze = null;

    #endregion Bindings

    #region Events
    #endregion Events

    #region Methods
    #endregion Methods

    #region Getters/Setters
    #endregion Getters/Setters

    #region Variables
    #endregion Variables

    #region Unity
    private void Start()
    {

    }

    private void Update()
    {

    }
    #endregion Unity

    #region Actions
    #endregion Actions

    #region Coroutines
    #endregion Coroutines

    private void SetValue(int nb)
    {
        _label.GetComponent<UILabel>().text = "x" + nb;
    }

    /// <summary>
    /// Common and Uncommon map to bronze, Rare and Epic to silver, and every other level to gold.
    /// The other two frames are hidden.
    /// </summary>
    private void SetRarity(RarityLevel level)
    {
        if (level == RarityLevel.Common || level == RarityLevel.Uncommon)
        {
            _bronze.SetActive(true);
            _silver.SetActive(false);
            _gold.SetActive(false);
        }
        else if (level == RarityLevel.Rare || level == RarityLevel.Epic)
        {
            _bronze.SetActive(false);
            _silver.SetActive(true);
            _gold.SetActive(false);
        }
        else
        {
            _bronze.SetActive(false);
            _silver.SetActive(false);
            _gold.SetActive(true);
        }
    }

    public void SetByCharacterShards(CharacterShards c)
    {
        SetValue(c.Shards);
        SetRarity(c.Character.Rarity);
    }
}
