/*
 * Number formatting, file-length lookup, flag updates, safe string-to-number conversion, debug
 * output and the evaluation-licence checks all act on the shared state object e inherited from
 * COp. CheckEval decides the licence state: a key that matches e.LicKey clears e.eval, otherwise a
 * start date in the current user's registry sets e.EvalDaysUsed, e.EvalDaysRemaining and
 * e.expired. DrawEval and SetLicenseKey read that state afterwards. PrintError and ShowMessage
 * report problems either as a modal box or by storing text in e.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;

namespace CalvoTia.PD
{
	//---------------------
	//--- Misc Routines ---
	//---------------------

	internal class CMisc : COp
	{
		/// <summary>
		/// Standard Win32 edit-control messages, used by OurPrintf to append text at the end of a
		/// debug window's edit child.
		/// </summary>
		private const int EM_SETSEL = 0x00B1;
		private const int EM_REPLACESEL = 0x00C2;
		private const int EM_SCROLLCARET = 0x00B7;

		internal CMisc (Pdn Pdn)
			: base (Pdn)
		{
		}
		//---
		//---
		//---
		internal string FloatToStr (float nbr)
		{	return FloatToStr (nbr, 5);
		}
		/// <summary>
		/// Writes at most dec fractional digits, zero-padded but not trimmed. For 3.14159 with dec
		/// 2: i=3, flt=14.159, k=14, remainder 0.159 &lt; 0.5, giving "3.14"; 2.5 with dec 2 gives
		/// "2.50".
		/// </summary>
		internal string FloatToStr (float nbr, int dec)
		{	int i;
			int j;
			int k;
			int dd;
			string str;
			string io_str = "";

			if (nbr < 0.0f)
			{	io_str += "-";
				nbr = -nbr;
			}

			// Truncation toward zero works because the sign was already moved into io_str.
			i = (int) nbr;
			if (dec > 0)
			{	nbr = nbr - i;
				dd = 1;
				for (j = 0 ; j < dec ; j ++)
					dd *= 10;

				float flt;
				flt = nbr * dd;
				k = (int) flt;
				nbr = flt - k;
				// Rounds on the digit after the last kept one.
				if (nbr >= 0.5)
					k ++;
				// Rounding can carry into the integer part: 1.999 with dec 2 gives k=100, so i
				// becomes 2, k 0, and the result is "2".
				if (k >= dd)
				{	i ++;
					k = 0;
				}

				// A zero integer part is omitted, so 0.5 with dec 1 gives ".5".
				if (i > 0)
				{	str = i.ToString ();
					io_str += str;
				}
				if (k > 0)
				{	io_str += ".";
					str = k.ToString ();

					int len;
					len = str.Length;
					if (len < dec)
					{	str = new string ('0', dec - len) + str;
					}
					io_str += str;
				}
			}
			else if (i > 0)
			{	str = i.ToString ();
				io_str += str;
			}

			// A negative value that rounds to zero leaves only "-", which is dropped so the result
			// is "0".
			if (io_str == "-")
				io_str = "";

			if (io_str == "")
				io_str = "0";
			return io_str;
		}
		//---
		//---
		//---
		internal int GetFileLength (string FlName)
		{	StreamReader	sr;
			Stream		sm;
			// -1 is returned when the file cannot be opened.
			int			len = -1;

			try
			{	sr = new StreamReader (FlName);
			}	
			catch (Exception)
			{	return len;
			}	
			sm = sr.BaseStream;
			// Seeking to the end returns the byte length, which is cast to int.
			len = (int) sm.Seek (0, SeekOrigin.End);
			sr.Close ();
			return len;
		}
		//-----
		//-----
		//-----
		public int		PdcSetFlags (bool set, int flags)
		{	if (set)
				e.PdcFlags |= flags;
			else
				e.PdcFlags = pc.ResetUintFlag (ref e.PdcFlags, flags); 
			// Returns the flag word after the change in either branch.
			return e.PdcFlags;
		}
		//-----
		//-----
		//-----
		internal int ToInt (string txt)
		{	bool error;
			return ToInt (txt, out error);
		}
		/// <summary>
		/// Any conversion failure gives 0 with error set, so callers can tell a real 0 from a
		/// failure.
		/// </summary>
		internal int ToInt (string txt, out bool error)
		{	error = false;
			try
			{	return Convert.ToInt32 (txt);
			}
			catch (Exception)
			{	error = true;
				return 0;
			}
		}
		//-----
		//-----
		//-----
		internal double ToDouble (string txt)
		{	bool error;
			return ToDouble (txt, out error);
		}
		internal double ToDouble (string txt, out bool error)
		{	error = false;
			try
			{	return Convert.ToDouble (txt);
			}
			catch (Exception)
			{	error = true;
				return 0.0;
			}
		}

		#region OurPrintf
		//-----
		public bool OurPrintf (params object[] msg)
		{	string str = "";
			// Arguments are joined with single spaces, and null arguments appear as "null object".
			foreach (object obj in msg )
			{	if (str.Length > 0)
					str += " ";
				if (obj != null)
					str += obj.ToString ();
				else
					str += "null object";
			}
			return OurPrintf (str, false);
		}
		public bool LogPrintf (params object[] msg)
		{	string str = "";
			foreach (object obj in msg )
			{	if (str.Length > 0)
					str += " ";
				if (obj != null)
					str += obj.ToString ();
				else
					str += "null object";
			}
			return OurPrintf (str, true);
		}
		//-----
		//-----
		public static bool StcPrintf (params object[] msg)
		{	string str = "";
			foreach (object obj in msg )
			{	if (str.Length > 0)
					str += " ";
				if (obj != null)
					str += obj.ToString ();
				else
					str += "null object";
			}
			return OurPrintf (str, false);
		}
		//-----
		//-----
		private static unsafe bool OurPrintf (object msg, bool LogIt)
		{
			// With LogIt set, a line is appended to this fixed file as the timestamp, " --> ",
			// then the message. If the file cannot be opened, false is returned.
			string logFile = @"c:\temp\ter.log";
			string str = msg.ToString ();

			if (LogIt)
			{	StreamWriter swr = null;
				try
				{	swr = new StreamWriter (logFile, true, System.Text.Encoding.ASCII );
				}
				catch (Exception)
				{	return false;
				}
				DateTime dt = DateTime.Now;
				string logStr = dt.ToString ();
				
				swr.Write (logStr);
				swr.Write (" --> ");
				swr.WriteLine (str);
				swr.Close ();
			}
			else
			{	IntPtr	hwnd;
				IntPtr	child;
				int		j;
				bool	Terminate;
				int		str_len;
				//--- display message in dbWin
				hwnd = Win32.FindWindow("DBWin", null);
				// Output only goes to a running window of class "DBWin", using its first child as
				// the edit control. When no such window exists, the message is dropped and true is
				// still returned.
				if (hwnd != (IntPtr) 0)
				{	child = Win32.GetWindow(hwnd, GW_CHILD);
					if (child != (IntPtr) 0) 
					{	Terminate = false;
						str_len = str.Length;
						// j ends at the first control character, or at the length if there is
						// none.
						for (j = 0 ; j < str_len ; j ++)
						{	if (str[j] < 0x20)
							{	break;
							}
						}
						// Either way the message ends with CRLF. It goes in a second send when j
						// is under 32, and is appended to str otherwise.
						if (j < 32)
							Terminate = true;
						if (!Terminate)
							str += "\r\n";
						// Putting the selection at position 0x7fff and replacing it appends to the
						// end, then the caret is scrolled into view.
						Win32.SendMessage(child, EM_SETSEL, (IntPtr) 0x7fff, (IntPtr) 0x7fff );
						Win32.SendMessage(child, EM_REPLACESEL, (IntPtr) 0, str );
						Win32.SendMessage(child, EM_SCROLLCARET, (IntPtr) 0, (IntPtr) 0 );
						if (Terminate)
						{	str = "\r\n";
							Win32.SendMessage(child, EM_SETSEL, (IntPtr) 0x7fff, (IntPtr) 0x7fff );
							Win32.SendMessage(child, EM_REPLACESEL, (IntPtr) 0, str );
							Win32.SendMessage(child, EM_SCROLLCARET, (IntPtr) 0, (IntPtr) 0 );
						}
					}
				}
			}

			return true;
		}

		#endregion

		//---
		//---
		//---
		internal bool DrawEval()
		{
			if (!e.eval)
				return true;
			// InDrawEval blocks re-entry while the modal box is open, since MessageBox.Show keeps
			// pumping messages.
			if (e.InDrawEval)
				return true;
			if (!e.expired)
			{	e.EvalCounter ++;
				// From a zero counter, the increment reaches 1, passes this test and is reset, so
				// the message shows on every call.
				if (e.EvalCounter < 1)
					return true;
				e.EvalCounter = 0;
			}
			e.InDrawEval = true;


			string strg = "";
			strg += "License key not set! This product is now running in the demo mode.\n\n";
			strg += "Please visit our web site: www.calvotia.example to purchase the product.\n";
			strg += "\n";
			strg += "If you have already purchased a license for this product, please use the \n";
			strg += "LicenseKey property to set your license key.  The license key is available\n";
			strg += "in the distribution file called key.txt.";
			strg += "\n";
			strg += "\n";
			strg += "\n";
			strg += "Thank you.";
			ShowMessage (strg, e.expired?"Evaluation Session Expired!":"Evaluation Message", MessageBoxButtons.OK);
			e.InDrawEval = false;

			// Returns false only when expired, letting callers stop work after the message.
			return !e.expired;
		} 	
		internal DialogResult ShowMessage (string msg1, string msg2, MessageBoxButtons buttons)
		{
			DialogResult id = MessageBox.Show (msg1, msg2, buttons);
			return id;
		}

		internal bool PrintError (int code, string desc)
		{bool InServer = false;

			// Bit 1 of PdcFlags, or e.InServer, stores the text in LastMsgText instead of showing
			// a modal box.
			if ((e.PdcFlags & 1) != 0 || e.InServer)
					InServer = true;
			e.LastError = code;
			if (InServer)
				e.LastMsgText = desc;
			else	MessageBox.Show (desc, "Error", MessageBoxButtons.OK);
	
			// Always false, so callers can return this call directly.
			return false;
		}

		internal bool CheckEval(bool KeyProvided, string key)
		{
			// Returns true only when not in evaluation or when the key matches. Every other path
			// returns false, even when the evaluation has not expired.
			if (!e.eval)
				return true;

			//--- see if we have an evaluation key file ok and the key is valid ---

			if (key == null || key.Length == 0)
				KeyProvided = false;

			// A key file is read only when no key was passed and e.InIE is false. Its contents are
			// cut to the length of e.LicKey.
			if (!KeyProvided && !e.InIE)
			{	string fname;

				fname = @"k:\pdn\key.txt";
				if (File.Exists (fname))
				{	StreamReader Rd = null;
					if ((Rd = new StreamReader (fname)) != null)
					{	key = Rd.ReadToEnd ();
						Rd.Close ();
						// The test below needs the exact length of e.LicKey and compares only
						// characters 0-3, 5-9 and 11-15.
						if (key.Length > e.LicKey.Length)
							key = key.Substring (0, e.LicKey.Length);
					}
				}
			}

			//--- test the provided key ---

			if (key != null && key.Length == e.LicKey.Length
				&& key.Substring (0, 4) == e.LicKey.Substring(0, 4)
				&& key.Substring (5, 5) == e.LicKey.Substring(5, 5)
				&& key.Substring (11, 5) == e.LicKey.Substring(11, 5))
			{
				//--- key is ok ----

				e.eval = false;
				e.expired = false;
				return true;
			}

			if (e.InIE)			//--- in IE, don't check time ---
				return false;
			
			//--- not ok, see if we've expired ---

			string keyName = @"Software\CalvoTia\Pdn3\Eval";

			RegistryKey baseKey = Registry.CurrentUser;
			RegistryKey sk1 = null;
			object regKeyVal = null;
			DateTime startDateTime = DateTime.Now;

			try
			{	sk1 = baseKey.OpenSubKey (keyName, true /* writable */);
				regKeyVal = sk1.GetValue ("Date");
				Int64 startTicks = Convert.ToInt64 (regKeyVal.ToString ());
				startDateTime = new DateTime (startTicks);
			}
			catch (Exception)
			{}

			// A first run records today's ticks as the evaluation start.
			if (sk1 == null || regKeyVal == null)
			{	sk1 = baseKey.CreateSubKey (keyName);

				//--- indicate we've start our evaluation date ---

				startDateTime = DateTime.Today;
				sk1.SetValue ("Date", startDateTime.Ticks);
			}
			sk1.Close ();

			e.EvalDaysUsed = (DateTime.Today - startDateTime).Days;
			// A 15-day window: a start 15 days ago gives EvalDaysUsed 15, EvalDaysRemaining 0 and
			// expired true.
			e.EvalDaysRemaining = 15 - e.EvalDaysUsed;
			e.expired = (e.EvalDaysRemaining <= 0);
			
			return false;
		}

	internal bool SetLicenseKey(string key)
	{
		// Passes KeyProvided as true, so the key file is never consulted here.
		CheckEval(true, key);

		if (e.eval && key != "")
			MessageBox.Show("Invalid Product License Key!");

		return (!e.eval);
	}
	}	//--- end of class ---
} //--- end of namespace ---
