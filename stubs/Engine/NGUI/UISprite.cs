// Stand-in for NGUI's UISprite (NGUI plug-in): holds the atlas and sprite name that the scripts set; nothing is
// drawn.
public class UISprite : UIWidget
{
    [UnityEngine.SerializeField]
    private UIAtlas mAtlas;
    [UnityEngine.SerializeField]
    private string mSpriteName;

    public UIAtlas atlas
    {
        get { return mAtlas; }
        set { mAtlas = value; }
    }

    public string spriteName
    {
        get { return mSpriteName; }
        set { mSpriteName = value; }
    }
}
