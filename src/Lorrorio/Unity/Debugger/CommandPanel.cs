using System;
using System.Collections.Generic;
using System.Reflection;
using Lorrorio.Unity.Debugger;
using UnityEngine;
using CommandLine = Lorrorio.Unity.Debugger.CLI.CLI;

namespace Lorrorio.Unity.Debugger
{
	/// <summary>
	/// The in-game command panel: buttons in nested menus, each running a console command line.
	/// A button's path names its menus then its label, separated by '/', e.g.
	/// "Currency/Doubloons/Add/+10". Buttons are registered by path, or found on methods marked
	/// with CommandButton.
	/// </summary>
	public static class CommandPanel
	{
		private static readonly List<string> _paths = new List<string>();
		private static readonly Dictionary<string, string> _commands = new Dictionary<string, string>();
		private static bool _initialized;

		/// <summary>
		/// Registering a path again replaces its command and keeps the button's place, so
		/// registration code can run more than once.
		/// </summary>
		public static void RegisterButton(string path, string command)
		{
			if (string.IsNullOrEmpty(path))
			{
				throw new ArgumentException("A button needs a path.", "path");
			}
			if (command == null)
			{
				throw new ArgumentNullException("command");
			}

			Initialize();
			Add(path, command);
		}

		/// <summary>
		/// Every button in the order first registered, as path and command line.
		/// </summary>
		public static IList<KeyValuePair<string, string>> Buttons
		{
			get
			{
				Initialize();
				List<KeyValuePair<string, string>> buttons = new List<KeyValuePair<string, string>>(_paths.Count);
				foreach (string path in _paths)
				{
					buttons.Add(new KeyValuePair<string, string>(path, _commands[path]));
				}
				return buttons.AsReadOnly();
			}
		}

		/// <summary>
		/// Runs the command line of the button at this path and returns the console's output.
		/// </summary>
		public static string Press(string path)
		{
			Initialize();

			string command;
			if (path == null || !_commands.TryGetValue(path, out command))
			{
				return string.Format("No button at {0}", path);
			}
			return CommandLine.Execute(command);
		}

		private static void Add(string path, string command)
		{
			if (!_commands.ContainsKey(path))
			{
				_paths.Add(path);
			}
			_commands[path] = command;
		}

		/// <summary>
		/// Runs once, on first use: adds the buttons of the CommandButton methods. Buttons
		/// registered by path afterwards replace these.
		/// </summary>
		private static void Initialize()
		{
			if (_initialized)
			{
				return;
			}
			_initialized = true;

			foreach (MethodInfo method in CommandLine.MethodsWith(typeof(CommandButtonAttribute)))
			{
				foreach (CommandButtonAttribute button in method.GetCustomAttributes<CommandButtonAttribute>(false))
				{
					if (string.IsNullOrEmpty(button.Path) || button.Command == null)
					{
						Debug.LogWarning(string.Format("CommandButton on {0}.{1} skipped: it needs a path and a command.", method.DeclaringType.FullName, method.Name));
						continue;
					}
					Add(button.Path, button.Command);
				}
			}
		}
	}
}
