/*
 * Shatter animation for a tile. Init tints the sprite with the tile colour and hides it;
 * SetClearing(true) shows it, sends the "Tile_Shatter" sound and steps through AnimationSprites at
 * 30 frames per second.
 */
using System.Collections.Generic;
using GalaSoft.MvvmLight.Messaging;
using UnityEngine;
using System.Collections;
using Lorrorio.Core;
using Lorrorio.SabersEdge.Events;

[RequireComponent(typeof(SpriteRenderer))]
public class ClearingComponent : MonoBehaviour
{
    public List<Sprite> AnimationSprites;
    private SpriteRenderer _spriteRenderer;

    public void Init(Color tileColor)
    {
        // The renderer is cached only here, so Init must run before SetClearing(true) or the
        // animation has no renderer to draw on.
        _spriteRenderer = GetComponent<SpriteRenderer>();
        _spriteRenderer.color = tileColor;

        SetClearing(false);
    }

    public void SetClearing(bool isClearing)
    {
        gameObject.SetActive(isClearing);
        if (isClearing)
        {
            SFXEvent sfxEvent = new SFXEvent(Lorrorio.SabersEdge.Events.SFXEventType.SFXNormalSound, "Tile_Shatter");
            sfxEvent.SendSFXEvent();
            new Task(GoToNextFrame(), true);
        }
    }

    private IEnumerator GoToNextFrame()
    {
        // Each frame lasts 1/30 s, about 0.033 s. The last sprite stays after the loop, and an
        // empty list leaves the sprite unchanged.
        foreach (Sprite sprite in AnimationSprites)
        {
            _spriteRenderer.sprite = sprite;
            yield return new WaitForSeconds(1.0f / 30f);
        }
    }
}
