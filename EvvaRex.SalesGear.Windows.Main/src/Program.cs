namespace EvvaRex.SalesGear.Windows.Main
{
	using System;
	using System.Diagnostics;
	using System.Threading;
	using System.Windows.Forms;

	using EvvaRex.SalesGear.Presentation.Main;

	internal static class Program
	{
		/// <summary>
		/// One instance runs at a time: a second start hands its command line to the running one
		/// (its main window receives it as WM_COPYDATA) and ends.
		/// </summary>
		[STAThread]
		private static void Main()
		{
			bool firstInstance;

			using (var mutex = new Mutex(true, "EvvaRex.SalesGear.FrontOffice", out firstInstance))
			{
				if (!firstInstance)
				{
					Process current = Process.GetCurrentProcess();

					foreach (Process process in Process.GetProcessesByName(current.ProcessName))
					{
						if (process.Id != current.Id)
						{
							new Broadcaster(new CopyDataStruct(BootStrap.CommandLine()), process.Id);
						}
					}

					return;
				}

				Application.EnableVisualStyles();
				Application.SetCompatibleTextRenderingDefault(false);

				BootStrap.Startup<MainPresenter>();
			}
		}
	}
}
