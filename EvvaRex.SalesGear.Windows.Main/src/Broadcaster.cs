/*
 * Sends one WM_COPYDATA message to each top-level window owned by a given process. All the work
 * happens in the constructor: EnumWindows calls back once per top-level window, and the callback
 * looks up that window's owning process. When the process matches, it passes the stored struct by
 * reference.
 */
namespace EvvaRex.SalesGear.Windows.Main
{
	using System;
	using System.Runtime.InteropServices;

	internal class Broadcaster
	{
		internal delegate bool EnumThreadWindowsCallback(IntPtr hWnd, IntPtr lParam);

		[DllImport("user32.dll", SetLastError = true, CharSet = CharSet.Auto)]
		public static extern bool EnumWindows(EnumThreadWindowsCallback callback, IntPtr extraData);

		[DllImport("user32.dll", SetLastError = true, CharSet = CharSet.Auto)]
		public static extern int GetWindowThreadProcessId(HandleRef handle, out int processId);

		private CopyDataStruct _data;

		private readonly int _processId;

		public Broadcaster(CopyDataStruct data, int processId)
		{
			this._data = data;
			this._processId = processId;

			EnumThreadWindowsCallback callback = new EnumThreadWindowsCallback(this.EnumWindowsCallback);
			EnumWindows(callback, IntPtr.Zero);
			//now make sure the delegate is not garbage collected
			GC.KeepAlive(callback);
		}

		private bool EnumWindowsCallback(IntPtr handle, IntPtr extraParameter)
		{			
			int processId;
			GetWindowThreadProcessId(new HandleRef(this, handle), out processId);            

			if (processId == this._processId)
			{
				CopyDataStruct.SendMessage(handle, CopyDataStruct.WM_COPYDATA, 0, ref this._data);                				
			}
			// Returning true keeps EnumWindows running, so every matching window of the process
			// gets the message, not only the first.
			return true;
		}		
	}
}
