/*
 * Appends upgrade records to a text log. Open creates the file or appends to it and writes a
 * session header, the Write and WriteLine overloads encode text as ASCII and write it straight to
 * the stream, and Close flushes and releases it. The stream is the only state, so Open must come
 * before any write, and writes after Close fail on the null stream. The three-argument overloads
 * log either an upgraded file with its backup or an assembly replacement, each with a timestamp.
 */
namespace UpgradeToolBase
{
	using System;
	using System.IO;
	using System.Text;
	
	public sealed class FileLogger : ILogger
	{
		/// <summary>
		/// Null until Open and again after Close; every write goes through it.
		/// </summary>
		private FileStream loggerFile;
		private string filename;

		internal string Filename
		{
			get
			{
				return filename;
			}
		}

		public FileLogger()
		{
			// A relative name, so the log is placed in the process's current working directory.
			filename = "ProjectUpgradeLog.txt";

		}
		public FileLogger(string filename)
		{
			this.filename = filename;
		}

		public void Open()
		{
			// An existing log is extended rather than overwritten, so each run adds one more
			// header-marked section.
			if (System.IO.File.Exists(filename))
			{
				loggerFile = new FileStream(filename, FileMode.Append, FileAccess.Write);
			}
			else
			{
				loggerFile = new FileStream(filename, FileMode.Create, FileAccess.Write);
			}
			//Write the beginning of the file with log information
			Write("\r\n----------- DateTime : " + DateTime.Now + "-----------\r\n");
		}

		public void Close()
		{
			// A logger that is not open has nothing to close; GetLogger closes the old one either way.
			if (loggerFile == null)
				return;
			loggerFile.Flush();
			loggerFile.Close();
			loggerFile = null;
		}

		public void Write(string str)
		{
			// ASCIIEncoding writes '?' for any non-ASCII character, so such characters in paths
			// appear as '?' in the log.
			ASCIIEncoding enc = new ASCIIEncoding();
			byte[] encodedStr = enc.GetBytes(str);
			loggerFile.Write(encodedStr, 0, encodedStr.Length);
		}

		/// <summary>
		/// Non-assembly entries span two lines, 'Upgraded File : new' and 'Backup File : old', each
		/// followed by a tab and the short date and time. Assembly entries are one line, 'old is
		/// replaced by new', with a tab and a timestamp. Neither form ends with a line break;
		/// WriteLine adds it.
		/// </summary>
		public void Write(string oldValue, string newValue, bool isAssembly)
		{
			ASCIIEncoding enc = new ASCIIEncoding();
			if (!isAssembly)
			{
                byte[] encodedStr = enc.GetBytes("Upgraded File : " + newValue);
                loggerFile.Write(encodedStr, 0, encodedStr.Length);

                encodedStr = enc.GetBytes("\t");
                loggerFile.Write(encodedStr, 0, encodedStr.Length);
				
				string dateString = DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString();
				encodedStr = enc.GetBytes(dateString);
                loggerFile.Write(encodedStr, 0, encodedStr.Length);
                encodedStr = enc.GetBytes("\r\n");
                loggerFile.Write(encodedStr, 0, encodedStr.Length);

				encodedStr = enc.GetBytes("Backup File : " + oldValue);
                loggerFile.Write(encodedStr, 0, encodedStr.Length);
                encodedStr = enc.GetBytes("\t");
                loggerFile.Write(encodedStr, 0, encodedStr.Length);

				dateString = DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString();
				encodedStr = enc.GetBytes(dateString);
                loggerFile.Write(encodedStr, 0, encodedStr.Length);
			}
			else
			{
				byte[] encodedStr = enc.GetBytes(oldValue);
                loggerFile.Write(encodedStr, 0, encodedStr.Length);

                encodedStr = enc.GetBytes(" is replaced by ");
                loggerFile.Write(encodedStr, 0, encodedStr.Length);

                encodedStr = enc.GetBytes(newValue);
                loggerFile.Write(encodedStr, 0, encodedStr.Length);

                encodedStr = enc.GetBytes("\t");
                loggerFile.Write(encodedStr, 0, encodedStr.Length);
				
				string dateString = DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToShortTimeString();
				encodedStr = enc.GetBytes(dateString);
                loggerFile.Write(encodedStr, 0, encodedStr.Length);
			}
		}

		public void WriteLine(string str)
		{
			Write(str + "\r\n");
		}

		public void WriteLine(string oldValue, string newValue, bool isAssembly)
		{
			Write(oldValue, newValue, isAssembly);
			Write("\r\n");
		}
	}
}
