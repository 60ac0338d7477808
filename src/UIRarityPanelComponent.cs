/*
 * Shows a character's rarity as a row of six gem sprites with a text label, opens the shards
 * tooltip on press, and can play an upgrade particle effect on a gem. SetCharacter fills the gems
 * and remembers the character that the tooltip and PlayFx rely on. The original sprite names saved
 * in Awake let greyscale gems be restored later.
 */
using System;
using Lorrorio.SabersEdge.Data;
using UnityEngine;
using Color = UnityEngine.Color;
using Lorrorio.Localization;

public class UIRarityPanelComponent : MonoBehaviour, ITooltipable
{
    [SerializeField]private UISprite[] _rarityGems;
    [SerializeField]private UILabel _rarityField;

    private Character _character;
    private UICharacterShardsTooltipComponent _tooltip;
    private string[] _rarityGemOriginalName;

    [SerializeField] private GameObject _upgradeMeterFXPrefab;
    private GameObject _upgradeMeterFX;
    private Component[] _ps;

    bool ITooltipable.IsSticky { get { return false; } }

    void ITooltipable.OnTooltipGesture(TooltipInfo tooltipInfo)
    {
        // Nothing happens until SetCharacter has stored a character. A press opens the registered
        // shards tooltip at the press position, and a release closes the last one opened.
        if(_character != null)
        {
            if (tooltipInfo.Pressed)
            {
                _tooltip = RegisterComponent.GetComponent<UICharacterShardsTooltipComponent>("CharacterShardsTooltip");
                _tooltip.Open(_character, tooltipInfo.Position);
                _tooltip.gameObject.SetActive(true);
            }
            else
            {
                if (_tooltip != null)
                {
                    _tooltip.Close();
                }
            }
        }
    }

    void ITooltipable.OnTooltipUpdate(TooltipInfo tooltipInfo)
    {
        //Rescale with UI if popped
        if (_tooltip != null)
        {
            TooltipHelper.SetScale(_tooltip.Root, tooltipInfo);
        }
    }

    private void Awake()
    {
        // This sets the panel onto the tooltip layer.
        gameObject.layer = LayerMask.NameToLayer("Tooltipable");

        _character = null;

        // Reads the first six gems, so the serialized array needs at least six entries.
        _rarityGemOriginalName = new string[6];
        for (int i = 0; i < 6; ++i)
        {
            _rarityGemOriginalName[i] = _rarityGems[i].spriteName;
        }
    }

    public void SetCharacter(Character c, bool animated = false)
    {
        if(c == null)
        {
            return;
        }

        SetRarity(c.Rarity, c.GetLocalizedRarity(), animated);
        _character = c;
    }

    private void SetRarity(RarityLevel r, String rString, bool animated = false)
    {
        int lvl = (int)r;

        _rarityField.text = rString;

        // With rarity 2, gems 0 and 1 keep their sprite at 60% brightness, and gem 2 is full white
        // and pulses if animated. Gems 3 to 5 turn greyscale.
        for (int i = 0; i < 6; ++i)
        {
            if (i < lvl)
            {
                _rarityGems[i].spriteName = _rarityGemOriginalName[i];
                _rarityGems[i].color = Color.white * 0.6f;
            }
            else if(i == lvl)
            {
                _rarityGems[i].spriteName = _rarityGemOriginalName[i];
                _rarityGems[i].color = Color.white;

                if (animated)
                {
                    // Scales to 1.5 over 0.25 seconds and back, ping-ponging twice.
                    var tween = LeanTween.scale(_rarityGems[i].gameObject, Vector3.one * 1.5f, 0.25f);
                    tween.setEase(LeanTweenType.easeOutQuad);
                    tween.setLoopPingPong();
                    tween.setRepeat(2);
                }
            }
            else
            {
                _rarityGems[i].spriteName = "Tex_RarityGem_Greyscale";
                _rarityGems[i].color = Color.white * 0.6f;
            }
        }
    }

    public Transform GetGemTransform(RarityLevel rarity)
    {
        return _rarityGems[(int)rarity].transform;
    }

    public void PlayFx(Lorrorio.SabersEdge.Data.RarityLevel rarity)
    {
        // The effect is created once under the CharacterRarity anchor and reused. Each call moves
        // it onto the gem for the stored character's rarity and replays every particle system in
        // it.
        if (_upgradeMeterFX == null)
        {
            _upgradeMeterFX = Instantiate(_upgradeMeterFXPrefab) as GameObject;
            var anchor = RegisterComponent.GetComponent<Transform>("CharacterRarity");

            _upgradeMeterFX.transform.ReParent(anchor);
        }
        _upgradeMeterFX.transform.position = _rarityGems[(int)_character.Rarity].transform.position;
        _ps = _upgradeMeterFX.GetComponentsInChildren<ParticleSystem>();

        foreach (var p in _ps)
        {
            ((ParticleSystem)p).Play();
        }
    }
}
