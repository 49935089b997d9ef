namespace Infragistics.WebUI.Data
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Data;
	using System.Text;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using Infragistics.WebUI.Shared;
	using Infragistics.WebUI.WebSchedule;

	/// <summary>
	/// A data provider over a database holding the tables of <c>Schema/*.sql</c>: Resources,
	/// Activities (stand-alone activities, recurrence roots and variances; occurrences are never
	/// stored) and Recurrences. Columns are named after the value ids of the schedule's objects.
	/// Each read or write opens a connection made by <see cref="CreateConnection"/> and disposes it.
	/// Writes stamp the row with <see cref="GetTimestampFunction"/>; an update or delete of a row
	/// whose stamp changed since it was read is a <see cref="ErrorCondition.ConcurrencyConflict"/>.
	/// </summary>
	public abstract class WebScheduleDbProvider : WebScheduleDataProviderBase, IUltraLicensedComponent
	{
		/// <summary>The version of the tables; the Access file is named after it.</summary>
		protected static readonly int SCHEMAVERSION = 1;

		private UltraLicense license;
		private string connectionString;
		private DataProviderErrorEventHandler dataProviderError;
		private InitializeActivityEventHandler initializeActivity;
		private InitializeRecurrenceEventHandler initializeRecurrence;
		private InitializeResourceEventHandler initializeResource;

		protected WebScheduleDbProvider()
		{
			// The licence attributes sit on the concrete providers.
			this.license = LicenseManager.Validate(this.GetType(), this) as UltraLicense;
			this.CoreInit();
		}

		/// <summary>The instance's setup: the connection string starts as the provider's default.</summary>
		protected virtual void CoreInit()
		{
			this.connectionString = this.ConnectionStringDefault;
		}

		UltraLicense IUltraLicensedComponent.License
		{
			get { return this.license; }
		}

		public override void Dispose()
		{
			if (this.license != null)
			{
				this.license.Dispose();
				this.license = null;
			}
			base.Dispose();
		}

		#region Settings

		/// <summary>The connection string each new instance starts with.</summary>
		protected virtual string ConnectionStringDefault
		{
			get { return string.Empty; }
		}

		/// <summary>The connection string of the database.</summary>
		public string ConnectionString
		{
			get { return this.connectionString; }
			set { this.connectionString = value; }
		}

		/// <summary>
		/// The ID of a data source control on the page whose connection string is used instead of
		/// <see cref="ConnectionString"/>; only sources <see cref="FilterDataSource"/> accepts count.
		/// </summary>
		[DefaultValue("")]
		public string DataSourceID
		{
			get { return this.GetValue("DataSourceID", string.Empty); }
			set { this.SetValue("DataSourceID", value); }
		}

		/// <summary>Whether writes go through stored procedures unless <see cref="UseStoredProcedures"/> says otherwise.</summary>
		protected virtual bool UseStoredProcedureDefault
		{
			get { return false; }
		}

		/// <summary>Whether writes call the stored procedures of the SQL Server schema; null takes the provider's default.</summary>
		[DefaultValue(null)]
		public bool? UseStoredProcedures
		{
			get { return this.GetValue("UseStoredProcedures", (bool?)null); }
			set { this.SetValue("UseStoredProcedures", value); }
		}

		private bool UseStoredProceduresResolved
		{
			get { return this.UseStoredProcedures ?? this.UseStoredProcedureDefault; }
		}

		/// <summary>Makes the (unopened) connection of the provider's kind.</summary>
		protected abstract IDbConnection CreateConnection(string connectionStr);

		/// <summary>Whether the data source control is one this provider can read.</summary>
		protected virtual bool FilterDataSource(DataSourceControl source)
		{
			return source is SqlDataSource;
		}

		/// <summary>The SQL text of the database's current time, written into the stamps.</summary>
		protected abstract string GetTimestampFunction();

		/// <summary>The data source's connection string when <see cref="DataSourceID"/> names one accepted, else <see cref="ConnectionString"/>.</summary>
		internal string ResolveConnectionString()
		{
			string id = this.DataSourceID;
			SqlDataSource source = id.Length == 0 ? null : this.FindControlInPage(id) as SqlDataSource;
			if (source != null && this.FilterDataSource(source))
				return source.ConnectionString;
			return this.ConnectionString;
		}

		#endregion Settings

		#region Events

		/// <summary>Raised when a read or write fails; without a handler a failure that aborts is thrown.</summary>
		public event DataProviderErrorEventHandler DataProviderError { add { this.dataProviderError += value; } remove { this.dataProviderError -= value; } }

		/// <summary>Raised for each activity row read, before the activity is filled from it.</summary>
		public event InitializeActivityEventHandler InitializeActivity { add { this.initializeActivity += value; } remove { this.initializeActivity -= value; } }

		/// <summary>Raised for each recurrence row read, after the recurrence was filled from it.</summary>
		public event InitializeRecurrenceEventHandler InitializeRecurrence { add { this.initializeRecurrence += value; } remove { this.initializeRecurrence -= value; } }

		/// <summary>Raised for each resource row read, before the resource is filled from it.</summary>
		public event InitializeResourceEventHandler InitializeResource { add { this.initializeResource += value; } remove { this.initializeResource -= value; } }

		#endregion Events

		#region SQL

		private const string ActivityColumns = "DataKey, OrganizerKey, StartDateTime, Duration, AllDayEvent, Status, EnableReminder, ReminderInterval, Importance, ShowTimeAs, Kind, IsRecurring, RecurrenceKey, VarianceKey, OriginalStartDateTimeUtcId, IsRemoved, Locked, Visible, Subject, Location, Description, [Timestamp]";
		private const string SelectResources = "SELECT ResourceKey, ResourceName, Visible, EnableReminders, [Timestamp] FROM Resources";
		// Stand-alone activities of the resources ({0}: their key parameters) overlapping the window.
		private const string SelectActivitiesFormat = "SELECT " + ActivityColumns + " FROM Activities WHERE Kind = 0 AND StartDateTime <= @FrameEnd AND EndDateTime >= @FrameStart AND OrganizerKey IN ({0})";
		// Every recurrence root, then every variance, with the recurrences.
		private const string SelectRoots = "SELECT " + ActivityColumns + " FROM Activities WHERE Kind = 1";
		private const string SelectVariances = "SELECT " + ActivityColumns + " FROM Activities WHERE Kind = 3";
		private const string SelectRecurrences = "SELECT RecurrenceId, RootActivityKey, Period, PeriodMultiple, DaysOfWeek, DayOfMonth, MonthOfYear, EndDate, MaxOccurrences, EditType, LastReminderDateTimeUtc, UtcOffset, [Timestamp] FROM Recurrences";
		private const string SelectStamp = "SELECT [Timestamp] FROM Activities WHERE DataKey = @DataKey";
		private const string SelectIdentity = "SELECT @@IDENTITY";

		// The written columns of an activity, in the order of their parameters.
		private static readonly string[] ActivityWriteColumns = { "OrganizerKey", "StartDateTime", "Duration", "EndDateTime", "AllDayEvent", "Status", "EnableReminder",
			"ReminderInterval", "Importance", "ShowTimeAs", "Kind", "IsRecurring", "RecurrenceKey", "VarianceKey", "OriginalStartDateTimeUtcId", "IsRemoved", "Locked", "Visible",
			"Subject", "Location", "Description" };
		private static readonly string[] RecurrenceWriteColumns = { "RootActivityKey", "Period", "PeriodMultiple", "DaysOfWeek", "DayOfMonth", "MonthOfYear", "EndDate",
			"MaxOccurrences", "EditType", "LastReminderDateTimeUtc", "UtcOffset" };

		private string InsertText(string table, string[] columns)
		{
			return "INSERT INTO " + table + " (" + string.Join(", ", columns) + ", [Timestamp]) VALUES (@" + string.Join(", @", columns) + ", " + this.GetTimestampFunction() + ")";
		}

		private string UpdateText(string table, string[] columns, string key, bool checkStamp)
		{
			StringBuilder text = new StringBuilder("UPDATE " + table + " SET ");
			foreach (string column in columns)
				text.Append(column).Append(" = @").Append(column).Append(", ");
			text.Append("[Timestamp] = ").Append(this.GetTimestampFunction()).Append(" WHERE ").Append(key).Append(" = @").Append(key);
			if (checkStamp)
				text.Append(" AND [Timestamp] = @Timestamp");
			return text.ToString();
		}

		#endregion SQL

		#region Fetch

		/// <summary>
		/// Reads the resources, then the stand-alone activities of the visible resources (and the
		/// unassigned ones) in the context's window, then every recurrence root with its recurrence
		/// and variances. Rows already in the schedule (same data key) are left as they are.
		/// </summary>
		public override void Fetch(DataContext context)
		{
			WebScheduleInfo info = context.ScheduleInfo;
			this.Run(context, delegate (IDbConnection connection)
			{
				using (IDataReader reader = Command(connection, SelectResources).ExecuteReader())
					while (reader.Read())
						this.ReadResource(info, reader);

				ArrayList keys = new ArrayList();
				keys.Add(Resource.UnassignedResourceKey);
				foreach (Resource resource in info.VisibleResources)
					if (resource.Visible && !keys.Contains(resource.Key))
						keys.Add(resource.Key);
				StringBuilder names = new StringBuilder();
				for (int i = 0; i < keys.Count; i++)
					names.Append(i == 0 ? "@Resource0" : ", @Resource" + i);
				IDbCommand activities = Command(connection, string.Format(SelectActivitiesFormat, names));
				AddParameter(activities, "FrameEnd", context.FrameInterval.EndDateUTC.Value);
				AddParameter(activities, "FrameStart", context.FrameInterval.StartDateUTC.Value);
				for (int i = 0; i < keys.Count; i++)
					AddParameter(activities, "Resource" + i, keys[i]);
				using (IDataReader reader = activities.ExecuteReader())
					while (reader.Read())
						this.ReadActivity(info, reader);

				Hashtable roots = new Hashtable();
				using (IDataReader reader = Command(connection, SelectRoots).ExecuteReader())
					while (reader.Read())
					{
						Activity root = this.ReadActivity(info, reader);
						if (root != null)
							roots[Convert.ToString(reader["DataKey"])] = root;
					}
				using (IDataReader reader = Command(connection, SelectRecurrences).ExecuteReader())
					while (reader.Read())
					{
						Activity root = (Activity)roots[Convert.ToString(reader["RootActivityKey"])];
						if (root != null)
							this.ReadRecurrence(root, reader);
					}
				using (IDataReader reader = Command(connection, SelectVariances).ExecuteReader())
					while (reader.Read())
						foreach (Activity root in roots.Values)
							if (root.Recurrence != null && root.Recurrence.Key == Convert.ToString(reader["RecurrenceKey"]))
								this.ReadVariance(root, reader);
			});
		}

		private void ReadResource(WebScheduleInfo info, IDataRecord record)
		{
			string key = Convert.ToString(record["ResourceKey"]);
			if (info.VisibleResources.ContainsKey(key))
				return;
			InitializeResourceEventArgs e = new InitializeResourceEventArgs(record, null);
			if (this.initializeResource != null)
				this.initializeResource(this, e);
			Resource resource = e.Resource ?? new Resource();
			resource.Key = key;
			resource.Name = Convert.ToString(record["ResourceName"]);
			resource.Visible = Convert.ToBoolean(record["Visible"]);
			object reminders = record["EnableReminders"];
			resource.EnableReminders = reminders == DBNull.Value ? DefaultableBoolean.Default
				: Convert.ToBoolean(reminders) ? DefaultableBoolean.True : DefaultableBoolean.False;
			info.VisibleResources.Add(resource);
		}

		// Makes and fills the activity of the row and adds it to the schedule; null when it is there already.
		private Activity ReadActivity(WebScheduleInfo info, IDataRecord record)
		{
			string dataKey = Convert.ToString(record["DataKey"]);
			foreach (Activity present in info.Activities)
				if (dataKey.Equals(present.DataKey))
					return null;
			InitializeActivityEventArgs e = new InitializeActivityEventArgs(record, null);
			if (this.initializeActivity != null)
				this.initializeActivity(this, e);
			Activity activity = e.Activity ?? new Appointment(info);
			FillActivity(activity, record);
			info.Activities.Add(activity);
			if (Convert.ToInt32(record["Kind"]) == (int)ActivityKind.RecurrenceRoot)
				activity.CreateRecurrence();
			return activity;
		}

		private void ReadRecurrence(Activity root, IDataRecord record)
		{
			Recurrence recurrence = root.Recurrence;
			string key = Convert.ToString(record["RecurrenceId"]);
			recurrence.SetValue("RecurrenceId", Convert.ToInt32(record["RecurrenceId"]));
			recurrence.DataKey = key;
			recurrence.Key = key;
			root.RecurrenceKey = key;
			recurrence.Period = (RecurrencePeriod)Convert.ToInt32(record["Period"]);
			recurrence.PeriodMultiple = Convert.ToInt32(record["PeriodMultiple"]);
			recurrence.DayOfWeekMaskUtc = (RecurrenceDayOfWeekMask)Convert.ToInt32(record["DaysOfWeek"]);
			recurrence.DayOfMonth = Convert.ToInt32(record["DayOfMonth"]);
			recurrence.MonthOfYear = Convert.ToInt32(record["MonthOfYear"]);
			object end = record["EndDate"];
			recurrence.EndDateUtc = end == DBNull.Value ? SmartDate.MaxValue : new SmartDate(Convert.ToDateTime(end));
			recurrence.EditType = (RecurrenceEditType)Convert.ToInt32(record["EditType"]);
			object reminded = record["LastReminderDateTimeUtc"];
			if (reminded != DBNull.Value)
				recurrence.LastReminderDateTimeUtc = new SmartDate(Convert.ToDateTime(reminded));
			recurrence.UtcOffset = TimeSpan.FromMinutes(Convert.ToInt32(record["UtcOffset"]));
			// What was read is what the database holds: nothing to write back.
			recurrence.SetValue("Changed", null);
			if (this.initializeRecurrence != null)
				this.initializeRecurrence(this, new InitializeRecurrenceEventArgs(record, recurrence));
		}

		private void ReadVariance(Activity root, IDataRecord record)
		{
			object original = record["OriginalStartDateTimeUtcId"];
			AppointmentVariance variance = (AppointmentVariance)root.CreateVariance(
				original == DBNull.Value ? null : new SmartDate(Convert.ToDateTime(original)), null);
			FillActivity(variance, record);
			variance.IsRemoved = Convert.ToBoolean(record["IsRemoved"]);
		}

		private static void FillActivity(Activity activity, IDataRecord record)
		{
			activity.DataKey = Convert.ToString(record["DataKey"]);
			activity.ResourceKey = Convert.ToString(record["OrganizerKey"]);
			activity.StartDateTimeUtc = new SmartDate(Convert.ToDateTime(record["StartDateTime"]));
			activity.Duration = TimeSpan.FromMinutes(Convert.ToInt32(record["Duration"]));
			activity.AllDayEvent = Convert.ToBoolean(record["AllDayEvent"]);
			activity.Status = (ActivityStatus)Convert.ToInt32(record["Status"]);
			activity.EnableReminder = Convert.ToBoolean(record["EnableReminder"]);
			activity.ReminderInterval = TimeSpan.FromMinutes(Convert.ToInt32(record["ReminderInterval"]));
			activity.Importance = (Importance)Convert.ToInt32(record["Importance"]);
			activity.ShowTimeAs = (ShowTimeAs)Convert.ToInt32(record["ShowTimeAs"]);
			object varianceKey = record["VarianceKey"];
			if (varianceKey != DBNull.Value)
				activity.VarianceKey = varianceKey is Guid ? (Guid)varianceKey : new Guid(Convert.ToString(varianceKey));
			activity.SetValue("Locked", Convert.ToBoolean(record["Locked"]));
			activity.Visible = Convert.ToBoolean(record["Visible"]);
			Appointment appointment = activity as Appointment;
			if (appointment != null)
			{
				appointment.Subject = Convert.ToString(record["Subject"]);
				appointment.Location = Convert.ToString(record["Location"]);
				appointment.Description = Convert.ToString(record["Description"]);
				appointment.Timestamp = Convert.ToDateTime(record["Timestamp"]).Ticks;
			}
		}

		#endregion Fetch

		#region Update

		/// <summary>
		/// Stores the context's activity: inserted on Add (with its recurrence), rewritten on Update
		/// (its recurrence too when changed, and the old one deleted when it stopped recurring),
		/// deleted on Delete (with the recurrence and variances of a root). Occurrences are not stored.
		/// </summary>
		public override void Update(DataContext context)
		{
			Activity activity = context.Activity;
			if (activity == null || activity.IsOccurrence || context.Operation == DataOperation.Fetch)
				return;
			this.Run(context, delegate (IDbConnection connection)
			{
				switch (context.Operation)
				{
					case DataOperation.Add:
						this.InsertActivity(connection, activity);
						break;
					case DataOperation.Update:
						this.UpdateActivity(connection, activity);
						break;
					case DataOperation.Delete:
						this.DeleteActivity(connection, activity);
						break;
				}
			});
		}

		private void InsertActivity(IDbConnection connection, Activity activity)
		{
			IDbCommand command = this.WriteCommand(connection, "ws_InsertActivity", this.InsertText("Activities", ActivityWriteColumns));
			AddActivityParameters(command, activity);
			activity.DataKey = Convert.ToString(this.ExecuteInsert(connection, command));
			if (activity.Recurrence != null)
				this.InsertRecurrence(connection, activity);
			this.ReadStamp(connection, activity);
		}

		private void UpdateActivity(IDbConnection connection, Activity activity)
		{
			if (activity.DataKey == null)
			{
				this.InsertActivity(connection, activity);
				return;
			}
			Recurrence recurrence = activity.Recurrence;
			if (recurrence != null && recurrence.DataKey == null)
				this.InsertRecurrence(connection, activity);
			else if (recurrence != null && recurrence.GetValue("Changed", false))
			{
				IDbCommand update = this.WriteCommand(connection, "ws_UpdateRecurrence", this.UpdateText("Recurrences", RecurrenceWriteColumns, "RecurrenceId", false));
				AddRecurrenceParameters(update, activity);
				AddParameter(update, "RecurrenceId", Convert.ToInt32(recurrence.DataKey));
				update.ExecuteNonQuery();
				recurrence.SetValue("Changed", null);
			}
			// The activity stopped recurring: its old recurrence row goes.
			int oldKey = activity.GetValue("OldRecurrenceKey", -999);
			if (oldKey != -999 && recurrence == null)
			{
				IDbCommand delete = this.WriteCommand(connection, "ws_DeleteRecurrence", "DELETE FROM Recurrences WHERE RecurrenceId = @RecurrenceId");
				AddParameter(delete, "RecurrenceId", oldKey);
				delete.ExecuteNonQuery();
				activity.SetValue("OldRecurrenceKey", null);
			}
			Appointment appointment = activity as Appointment;
			IDbCommand command = this.WriteCommand(connection, "ws_UpdateActivity", this.UpdateText("Activities", ActivityWriteColumns, "DataKey", appointment != null));
			AddActivityParameters(command, activity);
			AddParameter(command, "DataKey", Convert.ToInt32(activity.DataKey));
			if (appointment != null)
				AddParameter(command, "Timestamp", new DateTime(appointment.Timestamp));
			if (command.ExecuteNonQuery() == 0)
				throw new DBConcurrencyException(activity.DataKey.ToString());
			this.ReadStamp(connection, activity);
		}

		private void DeleteActivity(IDbConnection connection, Activity activity)
		{
			if (activity.DataKey == null)
				return;
			Appointment appointment = activity as Appointment;
			IDbCommand command = this.WriteCommand(connection, "ws_DeleteActivity", "DELETE FROM Activities WHERE DataKey = @DataKey"
				+ (appointment != null ? " AND [Timestamp] = @Timestamp" : string.Empty));
			AddParameter(command, "DataKey", Convert.ToInt32(activity.DataKey));
			if (appointment != null)
				AddParameter(command, "Timestamp", new DateTime(appointment.Timestamp));
			if (command.ExecuteNonQuery() == 0)
				throw new DBConcurrencyException(activity.DataKey.ToString());
			Recurrence recurrence = activity.Recurrence;
			if (activity.IsRecurring && recurrence != null && recurrence.DataKey != null)
			{
				IDbCommand variances = this.WriteCommand(connection, "ws_DeleteVariances", "DELETE FROM Activities WHERE Kind = 3 AND RecurrenceKey = @RecurrenceId");
				AddParameter(variances, "RecurrenceId", Convert.ToInt32(recurrence.DataKey));
				variances.ExecuteNonQuery();
				IDbCommand delete = this.WriteCommand(connection, "ws_DeleteRecurrence", "DELETE FROM Recurrences WHERE RecurrenceId = @RecurrenceId");
				AddParameter(delete, "RecurrenceId", Convert.ToInt32(recurrence.DataKey));
				delete.ExecuteNonQuery();
			}
		}

		// Inserts the activity's recurrence and keeps its key in the recurrence and the activity's row.
		private void InsertRecurrence(IDbConnection connection, Activity activity)
		{
			Recurrence recurrence = activity.Recurrence;
			IDbCommand command = this.WriteCommand(connection, "ws_InsertRecurrence", this.InsertText("Recurrences", RecurrenceWriteColumns));
			AddRecurrenceParameters(command, activity);
			int key = Convert.ToInt32(this.ExecuteInsert(connection, command));
			recurrence.SetValue("RecurrenceId", key);
			recurrence.DataKey = recurrence.Key = key.ToString();
			activity.RecurrenceKey = recurrence.Key;
			recurrence.SetValue("Changed", null);
			IDbCommand link = this.WriteCommand(connection, "ws_LinkRecurrence", "UPDATE Activities SET RecurrenceKey = @RecurrenceKey WHERE DataKey = @DataKey");
			AddParameter(link, "RecurrenceKey", key);
			AddParameter(link, "DataKey", Convert.ToInt32(activity.DataKey));
			link.ExecuteNonQuery();
		}

		private void ReadStamp(IDbConnection connection, Activity activity)
		{
			Appointment appointment = activity as Appointment;
			if (appointment == null)
				return;
			IDbCommand command = Command(connection, SelectStamp);
			AddParameter(command, "DataKey", Convert.ToInt32(activity.DataKey));
			object stamp = command.ExecuteScalar();
			if (stamp != null && stamp != DBNull.Value)
				appointment.Timestamp = Convert.ToDateTime(stamp).Ticks;
		}

		private static void AddActivityParameters(IDbCommand command, Activity activity)
		{
			Appointment appointment = activity as Appointment;
			AppointmentVariance variance = activity as AppointmentVariance;
			int kind = activity.IsRecurring ? (int)ActivityKind.RecurrenceRoot : activity.IsVariance ? (int)ActivityKind.Variance : (int)ActivityKind.StandAlone;
			string recurrenceKey = activity.RecurrenceKey;
			object[] values = {
				activity.ResourceKey ?? Resource.UnassignedResourceKey, activity.StartDateTimeUtc.Value, (int)activity.Duration.TotalMinutes,
				activity.EndDateTimeUtc.Value, activity.AllDayEvent, (int)activity.Status, activity.EnableReminder,
				(int)activity.ReminderInterval.TotalMinutes, (int)activity.Importance, (int)activity.ShowTimeAs, kind, activity.IsRecurring,
				string.IsNullOrEmpty(recurrenceKey) ? (object)DBNull.Value : Convert.ToInt32(recurrenceKey),
				activity.VarianceKey == Guid.Empty ? (object)DBNull.Value : activity.VarianceKey,
				variance != null && variance.OriginalStartDateTimeUtc != null ? (object)variance.OriginalStartDateTimeUtc.Value : DBNull.Value,
				variance != null && variance.IsRemoved, activity.GetValue("Locked", false), activity.Visible,
				appointment != null ? appointment.Subject : string.Empty, appointment != null ? appointment.Location : string.Empty,
				appointment != null ? appointment.Description : string.Empty };
			for (int i = 0; i < values.Length; i++)
				AddParameter(command, ActivityWriteColumns[i], values[i]);
		}

		private static void AddRecurrenceParameters(IDbCommand command, Activity activity)
		{
			Recurrence recurrence = activity.Recurrence;
			SmartDate end = recurrence.EndDateUtc;
			SmartDate reminded = recurrence.LastReminderDateTimeUtc;
			object[] values = {
				Convert.ToInt32(activity.DataKey), (int)recurrence.Period, recurrence.PeriodMultiple, (int)recurrence.DayOfWeekMaskUtc,
				recurrence.DayOfMonth, recurrence.MonthOfYear,
				end == null || end.Date == SmartDate.MaxValue.Date ? (object)DBNull.Value : end.Value,
				recurrence.MaxOccurrences, (int)recurrence.EditType,
				reminded == null || reminded == SmartDate.MinValue ? (object)DBNull.Value : reminded.Value,
				(int)recurrence.UtcOffset.TotalMinutes };
			for (int i = 0; i < values.Length; i++)
				AddParameter(command, RecurrenceWriteColumns[i], values[i]);
		}

		#endregion Update

		#region Commands and errors

		private static IDbCommand Command(IDbConnection connection, string text)
		{
			IDbCommand command = connection.CreateCommand();
			command.CommandText = text;
			return command;
		}

		// A write: the stored procedure of the name, or the SQL text. Parameters follow in the text's order.
		private IDbCommand WriteCommand(IDbConnection connection, string procedure, string text)
		{
			IDbCommand command = Command(connection, this.UseStoredProceduresResolved ? procedure : text);
			if (this.UseStoredProceduresResolved)
				command.CommandType = CommandType.StoredProcedure;
			return command;
		}

		// Runs an insert; the key of the new row comes back from the procedure, or from @@IDENTITY.
		private object ExecuteInsert(IDbConnection connection, IDbCommand command)
		{
			if (this.UseStoredProceduresResolved)
				return command.ExecuteScalar();
			command.ExecuteNonQuery();
			return Command(connection, SelectIdentity).ExecuteScalar();
		}

		private static void AddParameter(IDbCommand command, string name, object value)
		{
			IDbDataParameter parameter = command.CreateParameter();
			parameter.ParameterName = "@" + name;
			parameter.Value = value ?? DBNull.Value;
			command.Parameters.Add(parameter);
		}

		/// <summary>
		/// Opens a connection, runs the work on it and disposes it. A failure is reported through
		/// <see cref="DataProviderError"/>: a failed open is NoConnection and is tried once more, a
		/// row whose stamp changed is ConcurrencyConflict and that change is skipped, any other is
		/// DataError and aborts (thrown when nothing handles the event).
		/// </summary>
		private void Run(DataContext context, Action<IDbConnection> work)
		{
			for (int attempt = 0; ; attempt++)
			{
				IDbConnection connection = null;
				ErrorCondition condition = ErrorCondition.NoConnection;
				try
				{
					connection = this.CreateConnection(this.ResolveConnectionString());
					connection.Open();
					condition = ErrorCondition.DataError;
					work(connection);
					return;
				}
				catch (Exception ex)
				{
					if (ex is DBConcurrencyException)
						condition = ErrorCondition.ConcurrencyConflict;
					RecoveryStatus status = condition == ErrorCondition.NoConnection ? (attempt == 0 ? RecoveryStatus.Retry : RecoveryStatus.Abort)
						: condition == ErrorCondition.ConcurrencyConflict ? RecoveryStatus.Skip : RecoveryStatus.Abort;
					DataProviderErrorEventArgs e = new DataProviderErrorEventArgs(condition, ex, context.Activity, status);
					if (this.dataProviderError != null)
						this.dataProviderError(this, e);
					if (e.recoveryStatus == RecoveryStatus.Retry)
						continue;
					if (e.recoveryStatus == RecoveryStatus.Abort && this.dataProviderError == null)
						throw;
					return;
				}
				finally
				{
					if (connection != null)
						connection.Dispose();
				}
			}
		}

		#endregion Commands and errors
	}
}
