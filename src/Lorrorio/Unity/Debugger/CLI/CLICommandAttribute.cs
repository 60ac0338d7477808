using System;

namespace Lorrorio.Unity.Debugger.CLI
{
	/// <summary>
	/// Registers a static method with the CommandDelegate signature as a console command, found
	/// the first time the CLI is used.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method, AllowMultiple = false, Inherited = false)]
	public class CLICommandAttribute : Attribute
	{
		public CLICommandAttribute(string name, string help)
		{
			Name = name;
			Help = help;
		}

		public string Name { get; private set; }

		public string Help { get; private set; }
	}
}
