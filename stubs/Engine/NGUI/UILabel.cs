// Stand-in for NGUI's UILabel (NGUI plug-in): holds the text, colour, size and effect settings that the scripts
// set; nothing is drawn.
using UnityEngine;

public class UILabel : UIWidget
{
    [SerializeField]
    private string mText = "";

    public string text
    {
        get { return mText; }
        set { mText = value ?? ""; }
    }

    public int fontSize = 16;

    public Color effectColor = Color.black;

    public Vector2 effectDistance = Vector2.one;

    public Color gradientTop = Color.white;

    public Color gradientBottom = new Color(0.7f, 0.7f, 0.7f);
}
