/*
 * Shows an integer stat, and when given old and new values it sets a color tween from white toward
 * the increase or decrease color.
 */
using UnityEngine;

public class UIStatHighlightLabel : MonoBehaviour
{
    [SerializeField]
    private UILabel _stat;

    [SerializeField]
    private TweenColor _colorTween;

    [SerializeField]
    private Color _increaseColor;
    [SerializeField]
    private Color _decreaseColor;

    public void SetStatValue(int stat)
    {
        _stat.text = stat.ToString();
        _colorTween.enabled = false;
        _stat.color = Color.white;
    }

    public void SetStatValue(int stat, int oldStat, int newStat)
    {
        SetStatValue(stat);
        HighlightStat(oldStat, newStat);
    }

    private void HighlightStat(int oldStat, int newStat)
    {
        _colorTween.enabled = oldStat != newStat;
        _colorTween.from = Color.white;
        // Example: old 10 and new 12 tween toward the increase color; equal values leave the tween
        // disabled.
        _colorTween.to = oldStat > newStat ? _decreaseColor : oldStat < newStat ? _increaseColor : Color.white;
    }
}
