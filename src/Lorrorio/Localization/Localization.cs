using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using Lorrorio.Localization.Data;
using UnityEngine;

namespace Lorrorio.Localization
{
    /// <summary>
    /// The game's texts in the device's language, read on first use from the localization file
    /// (the text asset Resources/Localization). Only that locale is read; English stands in for a
    /// language the file lacks.
    /// File layout, little-endian: a LocalizationHeader, then LocalesCount LocaleDefinitions, both as
    /// Marshal lays the structs out (16 bytes each); at a locale's Offset from the start of the
    /// file, an Int32 count, then that many key and text pairs, each string as BinaryWriter writes
    /// it (UTF-8 with a 7-bit encoded length).
    /// </summary>
    public static class Localization
    {
        public const string Resource = "Localization";

        public const short FileVersion = 1;

        public const string DefaultLocale = "en";

        private static readonly Dictionary<SystemLanguage, string> kLocales = new Dictionary<SystemLanguage, string>
        {
            { SystemLanguage.English, "en" },
            { SystemLanguage.French, "fr" },
            { SystemLanguage.German, "de" },
            { SystemLanguage.Spanish, "es" },
            { SystemLanguage.Italian, "it" },
            { SystemLanguage.Portuguese, "pt" },
            { SystemLanguage.Russian, "ru" },
            { SystemLanguage.Japanese, "ja" },
            { SystemLanguage.Korean, "ko" },
            { SystemLanguage.Chinese, "zh" },
            { SystemLanguage.ChineseSimplified, "zh" },
            { SystemLanguage.ChineseTraditional, "zhTW" }
        };

        private static Dictionary<string, string> _strings;

        /// <summary>
        /// The key itself when it has no text, so a missing text shows its key.
        /// </summary>
        public static string GetString(string key)
        {
            if (key == null)
            {
                return null;
            }

            if (_strings == null)
            {
                _strings = Load();
            }

            string text;
            return _strings.TryGetValue(key, out text) ? text : key;
        }

        /// <summary>
        /// An empty table when the file is missing or unreadable: every key then shows as itself.
        /// </summary>
        private static Dictionary<string, string> Load()
        {
            TextAsset asset = Resources.Load<TextAsset>(Resource);
            if (asset == null)
            {
                Debug.LogError("[Localization] No localization file: Resources/" + Resource);
                return new Dictionary<string, string>();
            }

            string locale;
            if (!kLocales.TryGetValue(Application.systemLanguage, out locale))
            {
                locale = DefaultLocale;
            }

            try
            {
                LocalizationData data = Read(asset.bytes, locale);
                Dictionary<string, string> strings;
                if (data.Locales.TryGetValue(locale, out strings) || data.Locales.TryGetValue(DefaultLocale, out strings))
                {
                    return strings;
                }
                Debug.LogError(string.Format("[Localization] The localization file ({0}) has neither locale {1} nor {2}", data.VersionTag, locale, DefaultLocale));
            }
            catch (Exception e) when (e is IOException || e is InvalidDataException || e is ArgumentException || e is OverflowException)
            {
                Debug.LogError("[Localization] The localization file cannot be read: " + e.Message);
            }
            return new Dictionary<string, string>();
        }

        /// <summary>
        /// The header and the texts of the locale asked for, else of the default locale; no locale
        /// when the file has neither.
        /// </summary>
        private static LocalizationData Read(byte[] bytes, string locale)
        {
            using (MemoryStream stream = new MemoryStream(bytes))
            using (BinaryReader reader = new BinaryReader(stream, Encoding.UTF8))
            {
                LocalizationHeader header = ReadStruct<LocalizationHeader>(reader);
                if (header.Version != FileVersion)
                {
                    throw new InvalidDataException(string.Format("version {0}, expected {1}", header.Version, FileVersion));
                }

                LocaleDefinition[] locales = new LocaleDefinition[header.LocalesCount];
                for (int i = 0; i < locales.Length; i++)
                {
                    locales[i] = ReadStruct<LocaleDefinition>(reader);
                }

                LocalizationData data = new LocalizationData();
                data.Version = header.Version;
                data.VersionTag = header.VersionTag ?? string.Empty;

                int index = Array.FindIndex(locales, definition => definition.Code == locale);
                if (index < 0)
                {
                    index = Array.FindIndex(locales, definition => definition.Code == DefaultLocale);
                }
                if (index < 0)
                {
                    return data;
                }

                stream.Position = locales[index].Offset;
                int count = reader.ReadInt32();
                Dictionary<string, string> strings = new Dictionary<string, string>(count);
                for (int i = 0; i < count; i++)
                {
                    string key = reader.ReadString();
                    strings[key] = reader.ReadString();
                }
                data.Locales.Add(locales[index].Code, strings);
                return data;
            }
        }

        private static T ReadStruct<T>(BinaryReader reader) where T : struct
        {
            int size = Marshal.SizeOf(typeof(T));
            byte[] raw = reader.ReadBytes(size);
            if (raw.Length < size)
            {
                throw new EndOfStreamException("the file ends inside a " + typeof(T).Name);
            }

            GCHandle handle = GCHandle.Alloc(raw, GCHandleType.Pinned);
            try
            {
                return (T)Marshal.PtrToStructure(handle.AddrOfPinnedObject(), typeof(T));
            }
            finally
            {
                handle.Free();
            }
        }
    }
}
