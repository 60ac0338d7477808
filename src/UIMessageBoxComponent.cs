/*
 * Full-screen inbox panel that always opens on the message feed.
 */
using Lorrorio.SabersEdge.MessageBox;
using UnityEngine;

public class UIMessageBoxComponent : UIBaseFullscreenPanelComponent
{
    [SerializeField] private MessageBoxView _messageBoxView;

    public override MenuType MenuType
    {
        get
        {
            return MenuType.Inbox;
        }
    }

    protected override void OpenInternal()
    {
        // The base opening runs first, then the feed tab is shown.
        Open();
        _messageBoxView.ShowFeed();
    }

    protected override void CloseInternal()
    {
        Close();
    }


}
