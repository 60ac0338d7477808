using UnityEngine;

/// <summary>
/// A pop-up line announcing a stat gain (e.g. "+15 attack"), spawned from the world UI pool. Each
/// Init replays its tweens from the start, since a pooled instance keeps them at their end.
/// </summary>
public class UIAttributeBonusComponent : MonoBehaviour
{
    [SerializeField]
    private UILabel _label;

    [SerializeField]
    private UITweener[] _tweens;

    public void Init(string text)
    {
        _label.text = text;

        if (_tweens == null)
        {
            return;
        }

        foreach (UITweener tween in _tweens)
        {
            tween.ResetToBeginning();
            tween.PlayForward();
        }
    }
}
