namespace Infragistics.WebUI.Data {
	using System;
	using System.Data;
	using System.Data.OleDb;
	using System.Data.SqlClient;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using Infragistics.WebUI.Data;
	using Infragistics.WebUI.Design;
	using Infragistics.WebUI.Shared;
	using Infragistics.WebUI.WebSchedule;
	using Microsoft.Win32;
	
	
	/// <summary>
	/// This WebControl represents an OLE-DB Data Access Provider that can be used with the Infragistics <b>WebSchedule</b> control.  Typically, one instance of this control can be used to serve the needs of several WebSchedule controls on the same page.
	/// </summary>
	///		
	/// <p class="body">The <b>WebScheduleOleDbProvider</b> reads activity, resource and recurrence information from an OLE-DB data source and provides this data to one or more WebSchedule user interface controls.  Because WebSchedule controls are also responsible for updating the data source, the <b>WebScheduleOleDbProvider</b> control subscribes to WebSchedule's DataStoreRequest mechanism allowing it to monitor WebSchedule's requests to read and write data.  Then, when the a WebSchedule control requests data, the <b>WebScheduleOleDbProvider</b> extracts the data from the OLE-DB source and provides the data to WebSchedule via WebScheduleInfo objects.  Likewise, if you extend WebSchedule's user interface to enable users to enter data, when users exercise this optional capability, a WebSchedule control will create WebScheduleInfo objects and pass the objects to the provider for permanent storage.<p>
	/// 
	/// <p class="body">The <b>WebSchedule</b> sample delivered with the toolset illustrates the power and flexibility provided through the WebScheduleOleDbDataProvider.  One instance of this data provider handles data access for the four WebSchedule user interface controls on the sample page.  No data access code is necessary at the page level to configure the user interface, complete with calendars and data-bound lists to show activities and resources.</p>
	/// 
	/// <p class="note"><b>Note:</b>  If you are using WebSchedule, you will almost always use it in conjunction with an instance of <b>WebScheduleOleDbDataProvider</b>.  Typically, the process for building a WebSchedule/<b>WebScheduleOleDbDataProvider</b> pair is:</p>
	/// <ol class="body">
	/// <li class="body">Add the WebScheduleOleDbDataProvider control to your page.</li>
	/// <li class="body">Declaratively using its <b>ConnectionString</b> property or programmatically in your page's <b>Page_Load</b> method, configure the WebScheduleOleDbDataProvider control's connection to your data source.</li>
	/// <li class="body">Add an instance of a WebSchedule control to your page.</li>
	/// <li class="body">Set the WebSchedule control's <b>DataProviderId</b> property corrisponding to the WebScheduleOleDbDataProvider control's <b>ProviderId</b>.</li>
	/// <li class="body">Insert calls to the WebSchedule control's <b>DataBind</b> method as with any other databound ASP.NET control.</li>
	/// <li class="body">Optionally, you may, of course, customize the UI for your WebSchedule control to rearrange or change the activity and resource elements or even provide data entry capabilities for users.</li>
	/// </ol>
	[Infragistics.WebUI.Shared.UltraLicense("WebScheduleOleDbDataProvider")]
	[Infragistics.WebUI.Design.IntellisenseTargetNamespace("http://schemas.infragistics.com/ASPNET/WebControls/WebScheduleData")]
	[System.ComponentModel.LicenseProvider(typeof(UltraLicenseProvider))]
	public class WebScheduleOleDbProvider : WebScheduleDbProvider {
		/// <summary>
		/// The Jet template for an Access 2000-format file. The Data Source value is a placeholder
		/// that defaultConnectionString fills in. Mode=Share Deny None lets several requests open
		/// the file concurrently.
		/// </summary>
		private static readonly string _defaultConnectionStringTemplate = "Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Registry Path=;Jet OLEDB:Database Locking Mode=1;Data Source=\"$INSTALLPATH$\";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Provider=\"Microsoft.Jet.OLEDB.4.0\";Jet OLEDB:System database=;Jet OLEDB:SFP=False;persist security info=False;Extended Properties=;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Create System Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;User ID=Admin;Jet OLEDB:Global Bulk Transactions=1";
		private static string _defaultConnectionString = null;
		private static string _defaultDataFileName = "WebSchedule{0}.mdb";
		/// <summary>
		/// This is a subkey path relative to whichever registry hive is being searched, not a full
		/// key path.
		/// </summary>
		private static string _defaultDataDirRegistryLocation = "Infragistics\\NetAdvantage\\Net\\Full\\ASP.NET\\CLR2x\\Version6.3\\WebDataDir";
		
		internal static string GetDefaultDatabasePath() {
			// The first four characters of "20063" become the volume year, and the fifth becomes
			// the volume number used in the folder name. "20063" gives "2006" and "3", yielding
			// "...NetAdvantage 2006 Volume 3 CLR 2.0\ASP.NET\Samples\Data\".
			string v = "20063".Substring(0, 4);
			string rev = "20063".Substring(4, 1);
			// The trailing backslash is required because the database file name is appended
			// directly to this path.
			return string.Format("C:\\Program Files\\Infragistics\\NetAdvantage {0} Volume {1} CLR 2.0\\ASP.NET\\Samples\\Data\\", v, rev);
		}
		
		private static string defaultConnectionString { 
			get { 
				// The string is built once per AppDomain and cached in a static. Registry or
				// install changes made later are not seen until the application restarts. Two
				// requests racing here can both build it, which is harmless because both produce
				// the same value.
				if (_defaultConnectionString == null) {
					// first try to get at the default location
					// out of the registry 
					//
					RegistryKey[] providers = new RegistryKey[] { Registry.ClassesRoot, Registry.CurrentUser };
					
					string path = null;
					int i = 0;
					// Try HKEY_CLASSES_ROOT first, then HKEY_CURRENT_USER, stopping at the first
					// key whose default value is set. A missing key only advances to the next
					// hive, but any exception (for example a registry access denial) sets i to the
					// end and abandons the whole registry search, so the hard-coded sample folder
					// is used.
					while ( path == null && i < providers.Length ) {
						try {
							using ( RegistryKey registryKey = providers[i].OpenSubKey(_defaultDataDirRegistryLocation) ) {
								if (registryKey != null) {
									// Reads the key's unnamed default value. The cast throws if
									// that value is not a string, and the catch below then ends
									// the search with path still null.
									path = (string)registryKey.GetValue(null);
									// Close is redundant inside the using block but harmless; the
									// using still disposes the key if GetValue throws.
									registryKey.Close();
								}
							}
							++i;
						} catch ( Exception ) {
							i = providers.Length;
						}
					}
					
					if ( path == null ) {
						path = WebScheduleOleDbProvider.GetDefaultDatabasePath();
					}
					
					
					// The path is concatenated directly with the file name, so the registry value
					// must end in a directory separator just as the fallback path does. With
					// SCHEMAVERSION formatted into "WebSchedule{0}.mdb", a value of 2 gives
					// "WebSchedule2.mdb".
					path += String.Format(_defaultDataFileName, SCHEMAVERSION);
					
					// The path replaces $INSTALLPATH$, which sits inside double quotes in the
					// template. A path containing a double quote would break the Data Source
					// entry.
					_defaultConnectionString = _defaultConnectionStringTemplate.Replace("$INSTALLPATH$", path);
				}
				return _defaultConnectionString;
			}
		}
		
		/// <summary>Initializes a new instance of the <b>WebScheduleOleDbProvider</b> class.
		/// </summary>
		public WebScheduleOleDbProvider() : 
				base() {
			// there should be no initializations in this
			// constructor, they should all be done in CoreInit
		}
		
		/// <summary>Get the default connection string for an instance of a WebScheduleOleDbProvider instance.
		/// </summary>
		///		
		/// <p class="body"><b>ConnectionStringDefault</b> makes available the 
		/// initial connectionstring for an instance of a <b>WebScheduleOleDbProvider</b> instance.  
		/// The value is set by locating an installed instance of the Infragistics WebSchedule sample data Access database through the
		/// registry setting <code><b>DataSampleDirectory</b></code> if it is present.  Otherwise it uses as a final fallback the assumption that the datbase is in the location
		/// of the WebSchedule Sample application.</p>		
		/// 
		/// <p class="body">The <b>ConnectionStringDefault</b> is used to initialize the ConnectionString property in each new instance of the WebScheduleOleDbProvider.</p>
		protected override string ConnectionStringDefault {
			get { 
				// Each new instance starts with this shared cached string. The first access
				// triggers the registry lookup.
				return WebScheduleOleDbProvider.defaultConnectionString;
			}
		}
		
		/// <summary>The CreateConnection method is the provider-specific method that defines a connection to the proper provider.</summary>
		///		
		/// <p class="body">The <b>CreateConnection</b> method connects to a specified for the provider-specific data store through its OLE-DB managed data binder.</p>
		///			
		/// <p class="body">Note that the method is really overridden from the base class <b>WebScheduleDbProvider</b>
		/// where it is marked virtual and called by all of the public <b>WebScheduleDbProvider</b> data access methods.</p>
        protected override IDbConnection CreateConnection(string connectionStr) {
			// The connection is only constructed here. Opening and disposing it are left to the
			// caller in WebScheduleDbProvider.
			return new OleDbConnection(connectionStr);
		}
			
		/// <summary>The FilterDataSource method is a provider-specific method that identifies and accepts only managed data sources of the correct type. </summary>
		protected override bool FilterDataSource(DataSourceControl source) {
			// Only AccessDataSource controls are accepted as data sources for this provider. Any
			// other DataSourceControl is filtered out.
			return source is AccessDataSource;
		}
		
		/// <summary>The GetTimestampFunction method is provider-specific wrapper around the Access current date and time function. </summary>
		///		
		/// <p class="body">Note that the method is really overridden from the base class <b>WebScheduleDbProvider</b>
		/// where it is marked virtual and called at various point during data absstraction to get the current <b>DateTime</b>
		/// from the data store if needed.</p>
		protected override string GetTimestampFunction() {
			// This is Access SQL text that gets embedded in commands. Now() returns the database
			// machine's local time, not UTC, unlike the SQL Server provider.
			return "Now()";
		}
			
	}
	
	/// <summary>This WebControl represents an OLE-DB Data Access Provider that can be used with the Infragistics <b>WebSchedule</b> control.  Typically, one instance of this control can be used to serve the needs of several WebSchedule controls on the same page.
	/// </summary>
	///		
	/// <p class="body">The <b>WebScheduleSqlClientProvider</b> reads activity, resource and recurrence information from a SQL Server compatible data source and provides this data to one or more WebSchedule user interface controls.  Because WebSchedule controls are also responsible for updating the data source, the <b>WebScheduleSqlClientProvider</b> control subscribes to WebSchedule's DataStoreRequest mechanism allowing it to monitor WebSchedule's requests to read and write data.  Then, when the a WebSchedule control requests data, the <b>WebScheduleSqlClientProvider</b> extracts the data from the OLE-DB source and provides the data to WebSchedule via WebScheduleInfo objects.  Likewise, if you extend WebSchedule's user interface to enable users to enter data, when users exercise this optional capability, a WebSchedule control will create WebScheduleInfo objects and pass the objects to the provider for permanent storage.<p>
	/// 
	/// <p class="body">The <b>WebSchedule</b> sample delivered with the toolset shows how to use the WebScheduleOleDbDataProvider for data binding.  You may use a WebScheduleSqlClientProvider interchangeably with the examples using a WebScheduleSqlClientProvider as long as you maintain provider specific settings for your tables.
	/// No data access code is necessary at the page level to configure the user interface, complete with calendars and data-bound lists to show activities and resources.</p>
	/// 
	/// <p class="note"><b>Note:</b>  If you are using WebSchedule, you will almost always use it in conjunction with an instance of <b>WebScheduleSqlClientProvider</b>.  Typically, the process for building a WebSchedule/<b>WebScheduleOleDbDataProvider</b> pair is:</p>
	/// <ol class="body">
	/// <li class="body">Add the WebScheduleSqlClientProvider control to your page.</li>
	/// <li class="body">Declaratively using its <b>ConnectionString</b> property or programmatically in your page's <b>Page_Load</b> method, configure the WebScheduleSqlClientProvider control's connection to your data source.</li>
	/// <li class="body">Add an instance of a WebSchedule control to your page.</li>
	/// <li class="body">Set the WebSchedule control's <b>DataProviderId</b> property corrisponding to the WebScheduleSqlClientProvider control's <b>ProviderId</b>.</li>
	/// <li class="body">Insert calls to the WebSchedule control's <b>DataBind</b> method as with any other databound ASP.NET control.</li>
	/// <li class="body">Optionally, you may, of course, customize the UI for your WebSchedule control to rearrange or change the activity and resource elements or even provide data entry capabilities for users.</li>
	/// </ol>		
	[Infragistics.WebUI.Shared.UltraLicense("WebScheduleSqlClientDataProvider")]
	[Infragistics.WebUI.Design.IntellisenseTargetNamespace("http://schemas.infragistics.com/ASPNET/WebControls/WebScheduleData")]
	[System.ComponentModel.LicenseProvider(typeof(UltraLicenseProvider))]
	public class WebScheduleSqlClientProvider : WebScheduleDbProvider {		
		/// <summary>
		/// The default points at a local server and catalog WebSchedule1 with an empty password. It
		/// is meant to be replaced by the ConnectionString property.
		/// </summary>
		private static readonly string defaultConnectionString = "Data Source=(local); Initial Catalog=WebSchedule1; User ID=sa; Password=; Packet Size=4096;";
		
		/// <summary>Initializes a new instance of the <b>WebScheduleSqlClientProvider</b> class.
		/// </summary>
		/// <p class="body">See the documentation under <b>WebScheduleDbProvider::CoreInit</b> for more details.</p>
		public WebScheduleSqlClientProvider() : 
				base() {
			// there should be no initializations in this
			// constructor, they should all be done in CoreInit
		}
		
		/// <summary>Get the default connection string for an instance of a WebScheduleSqlClientProvider instance.
		/// </summary>
		///		
		/// <p class="body"><b>ConnectionStringDefault</b> makes available the 
		/// initial connectionstring for an instance of a <b>WebScheduleSqlClientProvider</b> instance.  The string defaults to message pointing out that is should be changed.</p>
		/// 
		/// <p class="body">The <b>ConnectionStringDefault</b> is used to initialize the ConnectionString property in each new instance of the WebScheduleSqlClientProvider.</p>
		protected override string ConnectionStringDefault {
			get{ 
				return WebScheduleSqlClientProvider.defaultConnectionString;
			}
		}
			
		/// <summary>Gets a value indicating whether or not the provider should assume that writing requests to the DataStore
		/// will be handled by stored procedures.</summary>
		///		
		/// <p class="body"><b>UseStoredProcedureDefault</b> determines whether or not the provider will attempt to resolve
		/// data store write requests from WebSchedule into stored procedure calls, when such procedures are available.  Clients
		/// can override this behavior by setting an instance's <b>UserStoredProcedures</b> property.</p>
		protected override bool UseStoredProcedureDefault { 
			get { 
				// SQL Server writes go through stored procedures unless the instance setting
				// overrides it. The OLE DB provider keeps the base default.
				return true;
			}
		}

		/// <summary>The CreateConnection method is the provider-specific method that defines a connection to the proper provider.</summary>
		///		
		/// <p class="body">The <b>CreateConnection</b> method connects to a specified for the provider-specific data store through its managed data binder.</p>
		///			
		/// <p class="body">Note that the method is really overridden from the base class <b>WebScheduleDbProvider</b>
		/// where it is marked virtual and called by all of the public <b>WebScheduleDbProvider</b> data access methods.</p>
		protected override IDbConnection CreateConnection(string connectionStr) {
			// The connection is created unopened. The caller owns opening and disposing it.
			return new SqlConnection(connectionStr);
		}
						
		/// <summary>The GetTimestampFunction method is provider-specific wrapper around the SQL Server current date and time function. </summary>
		///		
		/// <p class="body">Note that the method is really overridden from the base class <b>WebScheduleDbProvider</b>
		/// where it is marked virtual and called at various point during data absstraction to get the current <b>DateTime</b>
		/// from the data store if needed.</p>
		protected override string GetTimestampFunction() {
			// This is T-SQL text embedded in commands. It returns UTC, so timestamps from this
			// provider and the Access one (local time) differ by the server's UTC offset.
			return "getutcdate()";
		}
	}

	/// <summary>This is a provider-specific specialization of WebDataErrorEventHandler that must be registered by the user interface control to handle
	/// any errors sent back from the provider.</summary>
	public delegate void DataProviderErrorEventHandler(object sender, Infragistics.WebUI.Data.DataProviderErrorEventArgs e);

	/// <summary>This is a provider-specific condition that is passed back to a WebSchedule UI control via a WebDataErrorEventHandler
	/// when a know provider-specific error condition has occurred during data store access.</summary>
	public enum ErrorCondition {
		/// <summary>
		/// OK is the only zero value. DataError (255) sits just below NoConnection (256) and
		/// ConcurrencyConflict (512), so the values cannot be combined as bit flags without
		/// overlap.
		/// </summary>
		OK = 0,
		
		/// <summary>Indicates that a caught data access exception was a failure to connect to the external data store.</summary>
		NoConnection = 256,
		
		/// <summary>Indicates that a caught data access exception was a failure to post an update due to a resource concurrency conflict.</summary>
		ConcurrencyConflict = 512,

		/// <summary>
		/// DataError lacks a description. By the pattern of the other members, it is the general
		/// category for a caught data access exception that is neither a connection failure nor a
		/// concurrency conflict.
		/// </summary>
		DataError = 255,
	}

	/// <summary>This is a provider-specific event handler that must be registered by the user interface control to create the proper
	/// instance of an activity object.</summary>
	public delegate void InitializeActivityEventHandler(object sender, Infragistics.WebUI.Data.InitializeActivityEventArgs e);

	/// <summary>This is a provider-specific specialization of InitializeRecordsetEventHandler that must be registered by the user interface control to create the proper
	/// instance of a recurrenceSeriesInfo object when reading from a data source that contains recurrences.</summary>
	public delegate void InitializeRecurrenceEventHandler(object sender, Infragistics.WebUI.Data.InitializeRecurrenceEventArgs e);

	/// <summary>This is a provider-specific specialization of InitializeResourceEventHandler that must be registered by the user interface control to create the proper
	/// instance of a resource object.</summary>
	public delegate void InitializeResourceEventHandler(object sender, Infragistics.WebUI.Data.InitializeResourceEventArgs e);
	/// <summary>
	/// This is internal to the assembly. The underlying values 0 to 2 are explicit, so reordering
	/// the members does not change them.
	/// </summary>
	internal enum RecoveryStatus {
		/// <summary>Indicates that a specific caught data access exception requires the current transaction to be aborted</summary>
		Abort = 0,
		
		/// <summary>Indicates that a specific caught data access exception should cause the
		/// remainder of sub-portion of the transaction to be skipped.  All other remaining
		/// work is to be attempted.</summary>
		Skip = 1,
		
		/// <summary>Indicates that a specific caught data access exception should cause
		/// the failed operation to be retried.</summary>
		Retry = 2,
	}
}
