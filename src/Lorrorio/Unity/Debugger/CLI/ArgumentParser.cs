using System;
using System.Collections.Generic;
using System.Globalization;

namespace Lorrorio.Unity.Debugger.CLI
{
	/// <summary>
	/// Reads a command's named arguments from its argv. Each word after the command name is either
	/// name=value, or a bare value given to the first declared argument still without one; a bare
	/// word left over once every argument has a value continues the previous value, so
	/// "region=Black Reef" reads as one value.
	/// </summary>
	public class ArgumentParser
	{
		private readonly List<string> _names = new List<string>();
		private readonly Dictionary<string, string> _values = new Dictionary<string, string>();

		public void AddArgument(string name)
		{
			if (string.IsNullOrEmpty(name))
			{
				throw new ArgumentException("An argument needs a name.", "name");
			}
			if (!_names.Contains(name))
			{
				_names.Add(name);
			}
		}

		/// <summary>
		/// argv[0] is the command's name and is skipped. Throws ArgumentException for a name that
		/// was not declared, or a bare word with nothing to attach to.
		/// </summary>
		public void ParseArgs(string[] argv)
		{
			_values.Clear();
			if (argv == null)
			{
				return;
			}

			string previous = null;
			for (int i = 1; i < argv.Length; i++)
			{
				string word = argv[i];
				int separator = word.IndexOf('=');
				if (separator > 0)
				{
					string name = word.Substring(0, separator);
					if (!_names.Contains(name))
					{
						throw new ArgumentException(string.Format("Unknown argument: {0}", name));
					}
					_values[name] = word.Substring(separator + 1);
					previous = name;
					continue;
				}

				string next = _names.Find(n => !_values.ContainsKey(n));
				if (next != null)
				{
					_values[next] = word;
					previous = next;
				}
				else if (previous != null)
				{
					_values[previous] = _values[previous] + " " + word;
				}
				else
				{
					throw new ArgumentException(string.Format("Unexpected argument: {0}", word));
				}
			}
		}

		/// <summary>
		/// The value converted to T (enums by name, ignoring case; numbers in the invariant
		/// culture), or default(T) when the argument was not given. Throws FormatException when
		/// the value does not convert.
		/// </summary>
		public T GetVal<T>(string name)
		{
			string value;
			if (!_values.TryGetValue(name, out value))
			{
				return default(T);
			}

			Type type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
			try
			{
				if (type == typeof(string))
				{
					return (T)(object)value;
				}
				if (type.IsEnum)
				{
					return (T)Enum.Parse(type, value, true);
				}
				return (T)Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
			}
			catch (Exception e) when (e is ArgumentException || e is InvalidCastException || e is OverflowException || e is FormatException)
			{
				throw new FormatException(string.Format("Argument {0}: \"{1}\" is not a {2}.", name, value, type.Name), e);
			}
		}
	}
}
