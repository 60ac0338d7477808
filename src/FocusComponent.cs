/*
 * Focus highlight for a tile. Init colours the sprite by ability type and hides it;
 * SetFocused(true) shows it, plays AnimationSprites at 60 frames per second and sends the
 * "Tile_Focus" sound.
 */
using System.Collections.Generic;
using Lorrorio.Core;
using Lorrorio.SabersEdge;
using Lorrorio.SabersEdge.Data;
using UnityEngine;
using System.Collections;
using Lorrorio.SabersEdge.Events;

[RequireComponent(typeof(SpriteRenderer))]
public class FocusComponent : MonoBehaviour
{
    public List<Sprite> AnimationSprites;

    public Color32 AttackMeleeColor;
    public Color32 AttackRangedColor;
    public Color32 SpecialColor;
    public Color32 DefenseColor;

    private SpriteRenderer _spriteRenderer;

    public void Init(AbilityType abilityType)
    {
        // The renderer is cached only here, so Init must come before SetFocused(true).
        _spriteRenderer = GetComponent<SpriteRenderer>();
        switch(abilityType)
        {
            case AbilityType.AttackMelee: _spriteRenderer.color = AttackMeleeColor; break;
            case AbilityType.AttackRanged: _spriteRenderer.color = AttackRangedColor; break;
            case AbilityType.Special: _spriteRenderer.color = SpecialColor; break;
            // Faction abilities take DefenseColor; any other ability type keeps the renderer's
            // current colour.
            case AbilityType.Faction: _spriteRenderer.color = DefenseColor; break;
        }

        SetFocused(false);
    }

    public void SetFocused(bool isFocused)
    {
        gameObject.SetActive(isFocused);
        if (isFocused)
        {
            new Task(GoToNextFrame(), true);
            SFXEvent sfxEvent = new SFXEvent(Lorrorio.SabersEdge.Events.SFXEventType.SFXNormalSound, "Tile_Focus");
            sfxEvent.SendSFXEvent();
        }
    }

    private IEnumerator GoToNextFrame()
    {
        foreach (Sprite sprite in AnimationSprites)
        {
            _spriteRenderer.sprite = sprite;
            // Each frame lasts 1/60 s, about 0.017 s, and the last sprite stays shown.
            yield return new WaitForSeconds(1.0f/60f);
        }
    }
}
