/*
 * Appends timestamped lines to XplanAPILog.txt in the AppDomain's DataDirectory, but only while
 * logging is enabled. Enabling creates the directory if needed and deletes any earlier log, so
 * every enable starts a fresh file. Log swallows every exception.
 */
using System;
using System.IO;

namespace EvvaRex.SalesGear.Plugin.XPlanAPI
{
	public static class XplanAPILogger
	{
		#region Private Types

		/// <summary>
		/// Read once, when the class is first used. DataDirectory must already be set on the
		/// AppDomain by then, or calling ToString on the null result makes type initialisation
		/// fail.
		/// </summary>
		private static string _logPath = AppDomain.CurrentDomain.GetData("DataDirectory").ToString();

		private static string _fileName = Path.Combine(_logPath, "XplanAPILog.txt");

		#endregion

		#region Public Types

		private static bool _enabled = false;

		public static bool Enabled
		{
			get { return _enabled; }
			set
			{
				_enabled = value;

				// Setting true again while already enabled still deletes the current file.
				if (_enabled)
				{
					if (!Directory.Exists(_logPath))
					{
						Directory.CreateDirectory(_logPath);
					}
					if (File.Exists(_fileName))
					{
						File.Delete(_fileName);
					}
				}
			}
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Writes to the log file
		/// </summary>
		/// <param name="text"></param>
		public static void Log(Object obj, String text)
		{
            try
            {
                String line =
                    String.Format("{0} {1}.{2}", DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss:fff"), obj.GetType(), text);
                if (Enabled)
                {
                    using (StreamWriter writer = new StreamWriter(_fileName, true))
                    {
                        writer.WriteLine(line);
                    }
                }
            }
            catch
            { 
                // Logging must never break the calling code.
            }
		}

		#endregion
	}
}
