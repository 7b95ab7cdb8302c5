using System;

namespace Example
{
	/// <summary>
	/// The start: loads the scene and reads the player's commands from standard input, one a line,
	/// until quit or the end of input, which quits as well.
	/// </summary>
	public static class Program
	{
		public static void Main()
		{
			Console.OutputEncoding = System.Text.Encoding.UTF8;
			Host host = new Host();
			string line;
			while ((line = Console.ReadLine()) != null)
			{
				if (!host.Run(line))
					return;
			}
			host.Run("quit");
		}
	}
}
