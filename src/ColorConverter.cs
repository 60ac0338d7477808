using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Colours written as hexadecimal strings, as the UI styles give them.
/// </summary>
public static class ColorConverter
{
    /// <summary>
    /// "RRGGBB" or "RRGGBBAA", e.g. "000000BA" is black at 73% opacity; without the alpha pair
    /// the colour is opaque.
    /// </summary>
    public static Color HexToRGB(string hex)
    {
        if (hex == null || (hex.Length != 6 && hex.Length != 8))
        {
            throw new FormatException(string.Format("'{0}' is not an RRGGBB or RRGGBBAA colour.", hex));
        }

        float r = ParseChannel(hex, 0);
        float g = ParseChannel(hex, 2);
        float b = ParseChannel(hex, 4);
        float a = hex.Length == 8 ? ParseChannel(hex, 6) : 1f;

        return new Color(r, g, b, a);
    }

    private static float ParseChannel(string hex, int index)
    {
        return byte.Parse(hex.Substring(index, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture) / 255f;
    }
}
