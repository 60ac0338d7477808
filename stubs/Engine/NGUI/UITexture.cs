// Stand-in for NGUI's UITexture (NGUI plug-in): holds the texture that the scripts set; MakePixelPerfect takes
// the texture's size. Nothing is drawn.
using UnityEngine;

public class UITexture : UIWidget
{
    [SerializeField]
    private Texture mTexture;

    public Texture mainTexture
    {
        get { return mTexture; }
        set { mTexture = value; }
    }

    public override void MakePixelPerfect()
    {
        base.MakePixelPerfect();
        if (mTexture == null) return;
        width = mTexture.width;
        height = mTexture.height;
    }
}
