using System;

namespace Lorrorio.SabersEdge.Analytics
{
	public static class EnumUtils
	{
		/// <summary>
		/// Accepts only the name of one member of T (surrounding spaces ignored); numbers, lists
		/// and unknown names fail, so no value that T does not define comes out.
		/// </summary>
		public static bool TryParse<T>(string value, bool ignoreCase, out T result) where T : struct, Enum
		{
			result = default(T);
			if (value == null)
			{
				return false;
			}

			string wanted = value.Trim();
			StringComparison comparison = ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
			foreach (string name in Enum.GetNames(typeof(T)))
			{
				if (string.Equals(name, wanted, comparison))
				{
					result = (T)Enum.Parse(typeof(T), name);
					return true;
				}
			}
			return false;
		}
	}
}
