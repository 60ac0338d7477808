using System;

namespace Lorrorio.Unity.Debugger
{
	/// <summary>
	/// Adds a button to the command panel that runs the given command line, found the first time
	/// the panel is used. The path is the button's place in the panel's menus, e.g. "User/Reset".
	/// </summary>
	[AttributeUsage(AttributeTargets.Method, AllowMultiple = true, Inherited = false)]
	public class CommandButtonAttribute : Attribute
	{
		public CommandButtonAttribute(string path, string command)
		{
			Path = path;
			Command = command;
		}

		public string Path { get; private set; }

		public string Command { get; private set; }
	}
}
