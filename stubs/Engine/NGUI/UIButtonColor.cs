// Stand-in for NGUI's UIButtonColor (NGUI plug-in): the button states and the colour each gives the target
// widget; a state change applies its colour at once (no tween).
using UnityEngine;

public class UIButtonColor : MonoBehaviour
{
    public enum State
    {
        Normal,
        Hover,
        Pressed,
        Disabled
    }

    /// <summary>The object whose widget is coloured; this object when unset.</summary>
    public GameObject tweenTarget;

    private readonly Color hover = new Color(225f / 255f, 200f / 255f, 150f / 255f, 1f);
    private readonly Color pressed = new Color(183f / 255f, 163f / 255f, 123f / 255f, 1f);
    private readonly Color disabledColor = Color.grey;

    private bool mInitDone;
    private Color mDefaultColor = Color.white;
    private State mState = State.Normal;

    protected State state
    {
        get { return mState; }
    }

    /// <summary>The normal colour: the target widget's colour when the button was first used.</summary>
    public Color defaultColor
    {
        get
        {
            if (!mInitDone) OnInit();
            return mDefaultColor;
        }
        set
        {
            if (!mInitDone) OnInit();
            mDefaultColor = value;
            if (mState == State.Normal) ApplyColor(value);
        }
    }

    protected UIWidget targetWidget
    {
        get
        {
            GameObject target = tweenTarget != null ? tweenTarget : gameObject;
            return target.GetComponent<UIWidget>();
        }
    }

    protected virtual void OnInit()
    {
        mInitDone = true;
        UIWidget widget = targetWidget;
        if (widget != null) mDefaultColor = widget.color;
    }

    /// <summary>Sets the state and gives the target widget that state's colour.</summary>
    public virtual void SetState(State state, bool instant)
    {
        if (!mInitDone) OnInit();
        mState = state;
        switch (state)
        {
            case State.Hover:
                ApplyColor(hover);
                break;
            case State.Pressed:
                ApplyColor(pressed);
                break;
            case State.Disabled:
                ApplyColor(disabledColor);
                break;
            default:
                ApplyColor(mDefaultColor);
                break;
        }
    }

    private void ApplyColor(Color c)
    {
        UIWidget widget = targetWidget;
        if (widget != null) widget.color = c;
    }
}
