using System;

namespace Lorrorio.Core
{
    /// <summary>
    /// The game's JSON entry point. It holds no JSON code of its own: it hands every call to the
    /// adapter that boot sets (the SetJsonSerializer step), and fails loudly when none is set.
    /// </summary>
    public static class Serializer
    {
        private static IJsonSerializationAdapter _adapter;

        public static IJsonSerializationAdapter Adapter
        {
            get { return _adapter; }
            set { _adapter = value; }
        }

        public static T JsonDecode<T>(string data)
        {
            return RequireAdapter().JsonDecode<T>(data);
        }

        public static string JsonEncode(object data)
        {
            return RequireAdapter().JsonEncode(data);
        }

        private static IJsonSerializationAdapter RequireAdapter()
        {
            if (_adapter == null)
            {
                throw new InvalidOperationException("Serializer: no JSON adapter is set; boot's SetJsonSerializer step sets one.");
            }
            return _adapter;
        }
    }
}
