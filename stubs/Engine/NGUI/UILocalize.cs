// Stand-in for NGUI's UILocalize (NGUI plug-in): holds a localisation key and, on Localize (and on Start, and
// on each enable after that), puts the key's text into the label on its object (or the sprite name into its
// sprite). The text comes from `localize` when it is set, else from the game's
// Lorrorio.Localization.Localization.GetString(string), found by name since the engine cannot reference the
// game; the key itself when neither is there.
using System;
using System.Reflection;
using UnityEngine;

public class UILocalize : MonoBehaviour
{
    /// <summary>Turns a key into its text; set by whoever holds the game's localisation.</summary>
    public static Func<string, string> localize;

    private static MethodInfo gameGetString;
    private static bool gameLookupDone;

    public string key;

    private bool mStarted;

    private void Start()
    {
        mStarted = true;
        Localize();
    }

    private void OnEnable()
    {
        if (mStarted) Localize();
    }

    public void Localize()
    {
        if (string.IsNullOrEmpty(key)) return;
        string text = Translate(key);
        UIWidget widget = GetComponent<UIWidget>();
        UILabel label = widget as UILabel;
        UISprite sprite = widget as UISprite;
        if (label != null) label.text = text;
        else if (sprite != null) sprite.spriteName = text;
    }

    private static string Translate(string key)
    {
        if (localize != null) return localize(key);
        MethodInfo getString = FindGameGetString();
        if (getString == null) return key;
        try
        {
            return getString.Invoke(null, new object[] { key }) as string ?? key;
        }
        catch (TargetInvocationException e)
        {
            System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException ?? e).Throw();
            return key;
        }
    }

    private static MethodInfo FindGameGetString()
    {
        if (gameLookupDone) return gameGetString;
        foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
        {
            Type type = assembly.GetType("Lorrorio.Localization.Localization", false);
            if (type == null) continue;
            MethodInfo method = type.GetMethod("GetString", BindingFlags.Public | BindingFlags.Static, null, new[] { typeof(string) }, null);
            if (method != null && method.ReturnType == typeof(string))
            {
                gameGetString = method;
                break;
            }
        }
        // Only a found method is kept for good: the game's assembly may load after the first call.
        gameLookupDone = gameGetString != null;
        return gameGetString;
    }
}
