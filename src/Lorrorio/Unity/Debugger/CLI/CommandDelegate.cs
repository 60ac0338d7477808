namespace Lorrorio.Unity.Debugger.CLI
{
	/// <summary>
	/// A console command. argv[0] is the command's name as typed, the words after it follow; the
	/// returned text is the command's output.
	/// </summary>
	public delegate string CommandDelegate(string[] argv);
}
