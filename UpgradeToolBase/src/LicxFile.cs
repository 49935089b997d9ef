/*
 * Rewrites a license list file in place, dropping every line that mentions infragistics in any
 * letter case. Upgrade reports a missing file, picks an encoding, and settles read-only status
 * through the shared Utility.OverwriteReadOnly choice, asking the user only while that choice is
 * NotSet. It then backs the file up through the shared logger, rewrites the file, and records the
 * outcome in the QA report and in bSuccess.
 */
namespace UpgradeToolBase
{
	using System;
	using System.IO;
	using System.Windows.Forms;
	using System.Globalization;
	using System.Text;

	public class LicxFile
	{
		
		private int _ProjID;
		private string _FileName;
		private FileLogger _logger;
		public int ProjID
		{
			get{ return _ProjID; }
			set{ _ProjID = value; }
		}
		public string FileName
		{
			get{ return _FileName; }
			set{ _FileName = value; }
		}
		/// <summary>
		/// Set true only after a rewrite and false when the file is skipped as read only; the
		/// missing-file and exception paths leave it unchanged.
		/// </summary>
		public bool bSuccess = false;
		public LicxFile()
		{
			_logger = Utility.GetLogger();
		}
	
		public void Upgrade(bool backup)
		{
			ReportGenerator.QAReport obj = Utility.GetReportObject();

			if(!System.IO.File.Exists(FileName))
			{
				obj.AddReportData(ProjID, FileName, "File does not exists", false,ReportDataType.Aspx);
				return;
			}
			Encoding encoding = null;
			try
			{
				// The current culture's ANSI code page comes first; UTF8 is used if that page is
				// unsupported, and ASCII on any other failure.
				encoding = System.Text.Encoding.GetEncoding(System.Globalization.CultureInfo.CurrentCulture.TextInfo.ANSICodePage);
			}
			catch(NotSupportedException)
			{
				encoding = System.Text.Encoding.UTF8;
			}
			catch
			{
				encoding = System.Text.Encoding.ASCII;
			}
			try
			{
				//Check If File is Read Only
				bool canProceed = false;
				if(Utility.IsFileReadOnly(FileName))
				{
					FileAttributes originalAtts = System.IO.File.GetAttributes(FileName);
					// The remembered choice applies across files: YesToAll clears the attribute
					// without asking, and NoToAll falls through with canProceed false, so the file
					// is reported as read only.
					if( Utility.OverwriteReadOnly == OverwriteReadOnly.NotSet)
					{
						ReadOnly ro = new ReadOnly(FileName);
						DialogResult result = ro.ShowDialog();

						switch(result)
						{
							case DialogResult.OK:
								canProceed = true;
								System.IO.File.SetAttributes(FileName, originalAtts & ~FileAttributes.ReadOnly);
								break;
							// Like OK, but also stores YesToAll, so later read-only files are
							// unlocked without a dialog.
							case DialogResult.Yes:
								canProceed = true;
								System.IO.File.SetAttributes(FileName, originalAtts & ~FileAttributes.ReadOnly);
								Utility.OverwriteReadOnly = OverwriteReadOnly.YesToAll;										
								break;
							case DialogResult.No:
								canProceed = false;
								break;
							case DialogResult.None:
							case DialogResult.Cancel:
								canProceed = false;
								Utility.OverwriteReadOnly = OverwriteReadOnly.NoToAll;
								break;
						}
					}
					else if (Utility.OverwriteReadOnly == OverwriteReadOnly.YesToAll)
					{
						System.IO.File.SetAttributes(FileName, originalAtts & ~FileAttributes.ReadOnly);
					}					
				}
				else
				{
					canProceed = true;
				}
				
				// The YesToAll test covers the branch above that clears the attribute but leaves
				// canProceed false.
				if(canProceed ||  Utility.OverwriteReadOnly == OverwriteReadOnly.YesToAll)
				{
					Utility.Backup(FileName, backup ,_logger);

					StreamReader file = new StreamReader(FileName, encoding);
					string line = file.ReadLine();
					StringBuilder sb = new StringBuilder();
					while(line != null)
					{
						// The match ignores case, so a line such as 'Infragistics.Win.UltraGrid,
						// ...' is dropped; every kept line gets CRLF, including the last.
						if (line.ToLower().IndexOf("infragistics") ==-1)
						{
							sb.Append(line + "\r\n");
						}
						line = file.ReadLine();
	
					}
					// After reading, CurrentEncoding reflects any byte order mark the reader
					// found, and the rewrite uses that encoding.
					encoding = file.CurrentEncoding;
					file.Close();	

					StreamWriter wrtFile = new StreamWriter(FileName, false, encoding);
					wrtFile.Write(sb.ToString());
					wrtFile.Close();					
					
					obj.UpdateData(ProjID, FileName, "File Updated Successfully", true);	
					bSuccess = true;
				}				
				else
				{
					obj.UpdateData(ProjID, FileName, "File Is Read Only", false);
					bSuccess = false;
				}
				
			}
			catch(Exception e)
			{
				obj.UpdateData(ProjID, FileName, e.Message, false);				
				MessageBox.Show(e.Message + ": " + FileName , "ERROR!", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}
	}
}
