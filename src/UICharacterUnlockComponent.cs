/*
 * Shows a popup announcing an unlocked character. OpenUnlockPopup activates it, loads the
 * character's portrait from the texture bundle and fills the name and description.
 * CloseUnlockPopup hides it, clears IsOpen and raises OnPopupClosed.
 */
using Lorrorio.AssetBundles;
using Lorrorio.Localization;
using Lorrorio.SabersEdge.Data;
using Lorrorio.SabersEdge.Events;
using System;
using UnityEngine;

public class UICharacterUnlockComponent : MonoBehaviour
{
    /// <summary>
    /// Initialised with an empty delegate so it can be raised with no subscribers without a null
    /// check.
    /// </summary>
    public event Action OnPopupClosed = delegate { };

    private UIWorldMapEventListener _eventListener;

    public UITexture PortraitSprite;

    public UILocalize NameLabel;
    public UILabel DescLabel;

    public bool IsOpen;

    void Awake()
    {
        gameObject.SetActive(false);
    }

    public void Init(UIWorldMapEventListener eventListener)
    {
        gameObject.SetActive(false);
    }

    public void OpenUnlockPopup(Character character)
    {
        gameObject.SetActive(true);

        string portraitPath = character.Skin.GachaPortrait;
        PortraitSprite.mainTexture = ContentProvider.Instance.LoadBundledAsset(BundleDependencies.Textures, portraitPath, null) as Texture;
        PortraitSprite.MakePixelPerfect();

        PortraitSprite.transform.localPosition = new Vector3(0f,
                    66f,
                    0f);

        NameLabel.key = character.Localization.Name;
        NameLabel.Localize();

        // The localized template receives the localized character name as its first argument.
        DescLabel.text = String.Format(Localization.GetString("UnlockCharacter_PopUp_unlock_loc"), Localization.GetString(character.Localization.Name));

        IsOpen = true;
    }

    public void CloseUnlockPopup()
    {
        gameObject.SetActive(false);

        IsOpen = false;

        OnPopupClosed();
    }
}
