/*
 * Holds the payload and imports SendMessage so Broadcaster can deliver it as WM_COPYDATA.
 */
namespace EvvaRex.SalesGear.Windows.Main
{
	using System;
	using System.Runtime.InteropServices;

	internal struct CopyDataStruct
	{
		internal const int WM_COPYDATA = 0x4A;
	    
		[DllImport("user32.dll")]
		public static extern int SendMessage(IntPtr hWnd, int msg, int wParam,  ref CopyDataStruct lParam);

		public string Id;

		public int Length;

		public string Data;

		public CopyDataStruct(string data)
		{
			this.Id = String.Empty;
			// Length counts the characters plus one, so "abc" gives 4.
			this.Length = data.Length + 1;
			this.Data = data;
		}
	}
}
