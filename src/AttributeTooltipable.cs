using UnityEngine;

/// <summary>
/// Opens the shared attribute tooltip ("AttributeTooltip") with a title and a description while the
/// object is pressed, and closes it when released or when the object is disabled. The tooltip is not
/// sticky.
/// </summary>
public class AttributeTooltipable : MonoBehaviour, ITooltipable
{
    private AttributeTooltipInfo _info;

    private UIAttributeTooltipComponent _tooltip;

    private bool _isTooltipOpen = false;

    bool ITooltipable.IsSticky { get { return false; } }

    void ITooltipable.OnTooltipGesture(TooltipInfo tooltipInfo)
    {
        if (tooltipInfo.Pressed)
        {
            // Nothing opens before Init has given a text, or before Start has found the tooltip.
            if (_info == null || _tooltip == null)
            {
                return;
            }

            _tooltip.Open(_info, tooltipInfo.Position);
            _isTooltipOpen = true;
        }
        else
        {
            CloseTooltip();
        }
    }

    void ITooltipable.OnTooltipUpdate(TooltipInfo tooltipInfo)
    {
        if (_isTooltipOpen && _tooltip != null)
        {
            TooltipHelper.SetScale(_tooltip.Root, tooltipInfo);
        }
    }

    void Start()
    {
        _tooltip = RegisterComponent.GetComponent<UIAttributeTooltipComponent>("AttributeTooltip");
    }

    void OnDisable()
    {
        CloseTooltip();
    }

    /// <summary>
    /// Init puts the object on the Tooltipable layer, where the tooltip gestures are raised.
    /// </summary>
    public void Init(AttributeTooltipInfo info)
    {
        _info = info;
        gameObject.layer = LayerMask.NameToLayer(UILayer.Tooltipable);
    }

    public bool IsTooltipOpen()
    {
        return _isTooltipOpen;
    }

    private void CloseTooltip()
    {
        if (_isTooltipOpen && _tooltip != null)
        {
            _tooltip.Close();
        }
        _isTooltipOpen = false;
    }
}
