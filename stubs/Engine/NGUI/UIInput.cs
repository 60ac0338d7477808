// Stand-in for NGUI's UIInput (NGUI plug-in): holds the typed text; setting it runs onChange. No keyboard is
// read.
using System.Collections.Generic;

public class UIInput : UnityEngine.MonoBehaviour
{
    /// <summary>The input whose onChange list is running, null otherwise.</summary>
    private static UIInput current;

    public List<EventDelegate> onChange = new List<EventDelegate>();

    [UnityEngine.SerializeField]
    private string mValue = "";

    public string value
    {
        get { return mValue; }
        set
        {
            value = value ?? "";
            if (mValue == value) return;
            mValue = value;
            Run(onChange);
        }
    }

    private void Run(List<EventDelegate> list)
    {
        if (current != null) return;
        current = this;
        try
        {
            EventDelegate.Execute(list);
        }
        finally
        {
            current = null;
        }
    }
}
