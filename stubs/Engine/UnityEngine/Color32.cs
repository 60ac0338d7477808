// Stand-in for UnityEngine.Color32 (Unity engine): the value type with its real maths (byte channels, 0 to 255);
// it converts implicitly to Color (see Color.cs).
namespace UnityEngine
{
    using System;
    using System.Globalization;

    [Serializable]
    public struct Color32 : IFormattable
    {
        public byte r;
        public byte g;
        public byte b;
        public byte a;

        public override string ToString()
        {
            return ToString(null, null);
        }

        // Unity's own format: "RGBA(255, 0, 0, 255)".
        public string ToString(string format, IFormatProvider formatProvider)
        {
            if (formatProvider == null)
            {
                formatProvider = CultureInfo.InvariantCulture.NumberFormat;
            }
            return "RGBA(" + r.ToString(format, formatProvider) + ", " + g.ToString(format, formatProvider) + ", "
                + b.ToString(format, formatProvider) + ", " + a.ToString(format, formatProvider) + ")";
        }
    }
}
