/*
 * Init tints every child sprite with the tile colour and halves the scale; UpdateHeight shows the
 * effect for a height of zero or more and hides it at -1 or below.
 */
using Lorrorio.SabersEdge;
using UnityEngine;

public class ExoticFXComponent : MonoBehaviour
{
    private SpriteRenderer[] _spriteRenderers;

    public void Init(Color tileColor)
    {
        _spriteRenderers = GetComponentsInChildren<SpriteRenderer>();
        foreach (SpriteRenderer spriteRenderer in _spriteRenderers)
        {
            spriteRenderer.color = tileColor;
        }
        transform.localScale = new Vector3(.5f, .5f, .5f);
    }

    public void UpdateHeight(int height)
    {
        gameObject.SetActive(height > -1);
    }
}
