/*
 * Collects upgrade results in a two-table DataSet, with projects and per-file details linked by
 * ProjectId. It writes them as an XML or delimited-text file named Name_ID in the current
 * directory. Callers add a project row with AddReportData, add or update its file rows, then call
 * Write. When ShouldSuppressReports is true, every method returns at once and the getters return
 * null or an empty string.
 */
using System;
using System.IO;
using System.Data;
using System.Xml.Serialization;

namespace ReportGenerator
{
	public class QAReport
	{
		public bool ShouldSuppressReports
		{
			get { return shouldSuppressReports; }
			set { shouldSuppressReports = value;}
		}

		UpgradeToolBase.ReportType _Type;
		public UpgradeToolBase.ReportType Type 
		{ 
			get{ return (_Type); }
			set{_Type = value; }
		}
		string _Name;
		public string Name 
		{ 
			get{ return(_Name); }
			// Null or empty becomes QA-Report.
			set{ _Name = (value == null || value.Equals("")) ? "QA-Report":value; }
		}
		int _ID;
		public int ID 
		{
			get{ return(_ID); }
			// Zero or negative becomes 1, so the default constructor's ID = 0 yields 1.
			set{ _ID = (value > 0) ?value:1; }
		}
		DataSet _ReportData;
		string _ReportFile;
		bool shouldSuppressReports = false;

		public QAReport()
		{
			ID = 0;
			Name = "QA-Report";
			Type = UpgradeToolBase.ReportType.XML;
			CreateEmptyData();
		}
		public QAReport(string Name, int Id, UpgradeToolBase.ReportType type)
		{
			this.Name = Name;
			this.ID = Id;
			this.Type = type;
			CreateEmptyData();
		}
		/// <summary>
		/// Rebuilds the DataSet and discards any existing rows. The MasterDetails relation adds a
		/// unique key on ProjectMaster.ProjectId and a foreign key on ProjectDetails.ProjectId, so
		/// a detail row must use the id of a project already added.
		/// </summary>
		public	void CreateEmptyData()
		{
			if(shouldSuppressReports) return;
		
			_ReportData = new DataSet(Name);
			DataTable t1 = new DataTable("ProjectMaster");

			DataColumn c1 = new DataColumn("ProjectId", System.Type.GetType("System.Int32"));
			DataColumn c2 = new DataColumn("Name", System.Type.GetType("System.String"));
			DataColumn c3 = new DataColumn("Path", System.Type.GetType("System.String"));
			t1.Columns.Add(c1);
			t1.Columns.Add(c2);
			t1.Columns.Add(c3);

			DataTable t2 = new DataTable("ProjectDetails");
			DataColumn c11 = new DataColumn("ProjectId", System.Type.GetType("System.Int32"));
			DataColumn c22 = new DataColumn("File", System.Type.GetType("System.String"));
			DataColumn c33 = new DataColumn("ReportString", System.Type.GetType("System.String"));
			DataColumn c44 = new DataColumn("Pass", System.Type.GetType("System.Boolean"));
			t2.Columns.Add(c11);
			t2.Columns.Add(c22);
			t2.Columns.Add(c33);
			t2.Columns.Add(c44);
			_ReportData.Tables.Add(t1);
			_ReportData.Tables.Add(t2);
			DataRelation dr = new DataRelation("MasterDetails",t1.Columns[0],t2.Columns[0]);
			_ReportData.Relations.Add(dr);
		}
		private	void WriteXMLReport()
		{
			if(shouldSuppressReports) return;
		
			// Overwrites any existing file of the same name, for example QA-Report_1.xml.
			_ReportFile = Name + "_" + ID + ".xml";
			StreamWriter sw = new StreamWriter(_ReportFile);
			_ReportData.WriteXml(sw); 
			sw.Close();
		}
		/// <summary>
		/// Writes the rows of one table. Every value, the last one included, is followed by the
		/// token, which is '@' for any other type.
		/// </summary>
		private	void WriteTextReport(UpgradeToolBase.ReportType t, DataTable dt)
		{
			if(shouldSuppressReports) return;
		
			char Token = '@';
			if(t == UpgradeToolBase.ReportType.CommDelimitedText)
				Token = ',';
			else if(t == UpgradeToolBase.ReportType.TabDelimitedText)
				Token = '\t';

			_ReportFile = Name + "_" + ID + ".txt";
			StreamWriter sw = new StreamWriter(_ReportFile);
			foreach(DataRow dr in dt.Rows)
			{
				object[] items = dr.ItemArray;
				foreach(object o in items)
				{
					// A DBNull field prints as empty text, followed by the token.
					sw.Write(o.ToString() + Token.ToString());
				}
				sw.WriteLine();
			}
			sw.Close();
		}
		public	void Write(DataTable dt)
		{
			if(shouldSuppressReports) return;

			// The table is added to the DataSet only for the duration of the write, so XML output
			// includes it alongside the two built-in tables, while text output writes just this
			// table. Any other Type value writes nothing.
			_ReportData.Tables.Add(dt);
			switch(Type)
			{
				case UpgradeToolBase.ReportType.XML:
					WriteXMLReport();
					break;
				case UpgradeToolBase.ReportType.CommDelimitedText:
				case UpgradeToolBase.ReportType.TabDelimitedText:
					WriteTextReport(this.Type, dt);
					break;
			}
			_ReportData.Tables.Remove(dt);
		}
		public	void Write()
		{
			if(shouldSuppressReports) return;

			switch(Type)
			{
				case UpgradeToolBase.ReportType.XML:
					WriteXMLReport();
					break;
				case UpgradeToolBase.ReportType.CommDelimitedText:
				case UpgradeToolBase.ReportType.TabDelimitedText:
					// Tables[0] is ProjectMaster, so text output from this overload lists projects
					// only.
					WriteTextReport(this.Type, _ReportData.Tables[0]);
					break;
			}
		}
		/// <summary>
		/// For Project rows the id argument is ignored: ProjectId becomes the row count plus one,
		/// so the first project gets 1, and callers pass that number as id for its Assembly and
		/// Aspx rows. For example, C:\src\App.csproj gives Name App and Path C:\src.
		/// </summary>
		public	void AddReportData(int id, string file, string rString, bool pass, UpgradeToolBase.ReportDataType t)
		{
			if(shouldSuppressReports) return;

			FileInfo fInfo = new FileInfo(file);
			string ext = fInfo.Extension;
			switch(t)
			{
				case UpgradeToolBase.ReportDataType.Project:
					DataTable pMaster = _ReportData.Tables["ProjectMaster"];
					DataRow prowMaster = pMaster.NewRow();
					prowMaster[0] = pMaster.Rows.Count + 1;
					prowMaster[1] = fInfo.Name.Substring(0, fInfo.Name.IndexOf(ext));
					prowMaster[2] = fInfo.DirectoryName;
					pMaster.Rows.Add(prowMaster);
					break;
				case UpgradeToolBase.ReportDataType.Assembly:
				case UpgradeToolBase.ReportDataType.Aspx:
					DataTable pDetails = _ReportData.Tables["ProjectDetails"];
					DataRow prow = pDetails.NewRow();
					prow[0] = id;
					prow[1] = fInfo.Name;
					prow[2] =  rString;
					prow[3] = pass;
					pDetails.Rows.Add(prow);
					break;
			}
		}

		/// <summary>
		/// Updates every detail row with that project id and file name. Quotes in the name are
		/// doubled for the filter expression, and no match leaves the data unchanged.
		/// </summary>
		public void UpdateData(int id, string file, string message, bool pass)
		{
			if(shouldSuppressReports) return;

			DataTable pDetails = _ReportData.Tables["ProjectDetails"];
			FileInfo fInfo = new FileInfo(file);
			string exp = "ProjectId = " + id.ToString() + " and File = '" + fInfo.Name.Replace("'", "''") + "'";
			DataRow[] rows = pDetails.Select(exp);
			foreach(DataRow row in rows)
			{
				row["ReportString"] = message;
				row["Pass"] = pass;
			}
		}
		
		public	DataTable GetReport()
		{
			if(shouldSuppressReports) return null;

			// Returns ProjectMaster only.
			return _ReportData.Tables[0];
		}
		public	string GetXMLReport()
		{
			if(shouldSuppressReports) return string.Empty;

			return _ReportData.GetXml();
		}
	}
}
