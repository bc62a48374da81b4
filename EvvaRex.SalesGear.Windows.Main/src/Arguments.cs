namespace EvvaRex.SalesGear.Windows.Main
{
	using System.Collections.Generic;
	using System.Text;

	internal static class Arguments
	{
		/// <summary>
		/// Splits a command line made by BootStrap.CommandLine back into its arguments: spaces
		/// separate them, except inside double quotes, which are dropped.
		/// </summary>
		public static string[] SplitCommandLine(string commandLine)
		{
			var arguments = new List<string>();
			var argument = new StringBuilder();
			bool quoted = false;

			foreach (char c in commandLine)
			{
				if (c == '"')
				{
					quoted = !quoted;
				}
				else if (c == ' ' && !quoted)
				{
					if (argument.Length > 0)
					{
						arguments.Add(argument.ToString());
						argument.Length = 0;
					}
				}
				else
				{
					argument.Append(c);
				}
			}

			if (argument.Length > 0)
			{
				arguments.Add(argument.ToString());
			}

			return arguments.ToArray();
		}
	}
}
