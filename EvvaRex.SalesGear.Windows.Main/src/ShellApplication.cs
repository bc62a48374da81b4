namespace EvvaRex.SalesGear.Windows.Main
{
	using System.Windows.Forms;

	/// <summary>
	/// The program's message loop: it shows the main window and ends when that window closes.
	/// </summary>
	internal class ShellApplication : ApplicationContext
	{
		public ShellApplication(Form mainForm)
			: base(mainForm)
		{
		}
	}
}
