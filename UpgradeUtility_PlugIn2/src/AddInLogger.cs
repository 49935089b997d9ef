using System;
using System.Text;
using UpgradeToolBase;

namespace UpgradeUtility_PlugIn2
{
	/// <summary>
	/// The add-in's log, UpgradeAddInLog.txt. It is opened before the folder is known, so the lines
	/// are held until Directory is set (an empty folder means the desktop) and go straight to the
	/// file afterwards; Close writes held lines to the desktop when no folder was set. An error of
	/// the log file itself is kept in LoggerError.
	/// </summary>
	public sealed class AddInLogger
	{
		private const string FileName = "UpgradeAddInLog.txt";
		private static AddInLogger logger;

		private readonly StringBuilder held = new StringBuilder();
		private FileLogger file;

		private AddInLogger()
		{
		}

		public static AddInLogger GetLogger()
		{
			if (logger == null)
				logger = new AddInLogger();
			return logger;
		}

		public bool HaveWrittenErrors { get; private set; }

		public Exception LoggerError { get; private set; }

		public string Directory
		{
			set
			{
				string folder = value == null || value.Length == 0 ? Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory) : value;
				try
				{
					file = new FileLogger(System.IO.Path.Combine(folder, FileName));
					file.Open();
					file.Write(held.ToString());
					held.Length = 0;
				}
				catch (Exception e)
				{
					file = null;
					LoggerError = e;
				}
			}
		}

		/// <summary>Starts a new run: nothing held, no errors.</summary>
		public void Open()
		{
			Close();
			held.Length = 0;
			HaveWrittenErrors = false;
			LoggerError = null;
		}

		/// <summary>The form writes errors only, and its closing outcome after it has read HaveWrittenErrors.</summary>
		public void WriteLine(string line)
		{
			HaveWrittenErrors = true;
			if (file == null)
			{
				held.AppendLine(line);
				return;
			}
			try
			{
				file.WriteLine(line);
			}
			catch (Exception e)
			{
				LoggerError = e;
			}
		}

		public void Close()
		{
			if (file == null && held.Length > 0)
				Directory = string.Empty;
			if (file != null)
				file.Close();
			file = null;
		}
	}
}
