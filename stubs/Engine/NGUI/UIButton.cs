// Stand-in for NGUI's UIButton (NGUI plug-in): the onClick list that the OnClick message (sent by UICamera)
// runs while the button is enabled, the enabled state kept on its collider, and the normal sprite.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : UIButtonColor
{
    /// <summary>The button whose onClick list is running, null otherwise.</summary>
    private static UIButton current;

    public List<EventDelegate> onClick = new List<EventDelegate>();

    private string mNormalSprite;
    private bool mSpriteInit;

    /// <summary>Enabled when the component is and its collider (if it has one) is; setting it switches the collider and the state.</summary>
    public bool isEnabled
    {
        get
        {
            if (!enabled) return false;
            Collider col = GetComponent<Collider>();
            return col == null || col.enabled;
        }
        set
        {
            if (isEnabled == value) return;
            Collider col = GetComponent<Collider>();
            if (col != null)
            {
                col.enabled = value;
                SetState(value ? State.Normal : State.Disabled, false);
            }
            else
            {
                enabled = value;
            }
        }
    }

    /// <summary>The sprite shown in the normal state; the target sprite's own name until set.</summary>
    public string normalSprite
    {
        get
        {
            if (!mSpriteInit) InitSprite();
            return mNormalSprite;
        }
        set
        {
            if (!mSpriteInit) InitSprite();
            mNormalSprite = value;
            if (state == State.Normal) ApplySprite(value);
        }
    }

    private UISprite targetSprite
    {
        get { return targetWidget as UISprite; }
    }

    private void InitSprite()
    {
        mSpriteInit = true;
        UISprite sprite = targetSprite;
        if (sprite != null) mNormalSprite = sprite.spriteName;
    }

    private void ApplySprite(string spriteName)
    {
        UISprite sprite = targetSprite;
        if (sprite != null && !string.IsNullOrEmpty(spriteName)) sprite.spriteName = spriteName;
    }

    public override void SetState(State state, bool instant)
    {
        if (!mSpriteInit) InitSprite();
        base.SetState(state, instant);
        if (state == State.Normal) ApplySprite(mNormalSprite);
    }

    protected virtual void OnPress(bool isPressed)
    {
        if (!isEnabled) return;
        SetState(isPressed ? State.Pressed : State.Normal, false);
    }

    /// <summary>Runs the onClick list once per click while the button is enabled.</summary>
    protected virtual void OnClick()
    {
        if (current != null || !isEnabled) return;
        current = this;
        try
        {
            EventDelegate.Execute(onClick);
        }
        finally
        {
            current = null;
        }
    }
}
