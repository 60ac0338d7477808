using System;
using System.Globalization;
using UnityEngine;

namespace Lorrorio.Localization
{
    public static class LocalizationHelper
    {
        /// <summary>
        /// The country of the device's locale as two letters ("US"), asked of Android's
        /// java.util.Locale; where no Java VM answers, the country of the process's culture, and
        /// an empty string when that names none.
        /// </summary>
        public static string GetCountry()
        {
            string country = null;
            try
            {
                IntPtr class_Locale = AndroidJNI.FindClass("java/util/Locale");
                IntPtr method_getDefault = AndroidJNIHelper.GetMethodID(class_Locale, "getDefault", "()Ljava/util/Locale;", true);
                IntPtr obj_Locale = AndroidJNI.CallStaticObjectMethod(class_Locale, method_getDefault, new jvalue[] { });
                IntPtr method_getCountry = AndroidJNIHelper.GetMethodID(class_Locale, "getCountry", "()Ljava/lang/String;");
                country = AndroidJNI.CallStringMethod(obj_Locale, method_getCountry, new jvalue[] { });
            }
            catch (Exception)
            {
                country = null;
            }

            if (!string.IsNullOrEmpty(country))
            {
                return country;
            }

            CultureInfo culture = CultureInfo.CurrentCulture;
            if (culture.IsNeutralCulture || string.IsNullOrEmpty(culture.Name))
            {
                return string.Empty;
            }
            return new RegionInfo(culture.Name).TwoLetterISORegionName;
        }
    }
}
