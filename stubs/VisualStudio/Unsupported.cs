// Stand-in (see Dte.cs): the interface members that the add-in does not call.
using System;

namespace VisualStudio
{
	partial class Dte
	{
		/// <summary>
		/// Every explicit DTE2 member from here on throws NotSupportedException on any call, getter
		/// or setter. Visual Studio's own DTE2 object returns real values instead, such as the
		/// IDE's name, version, edition and open windows, and it carries out actions like Quit and
		/// ExecuteCommand.
		/// </summary>
		string EnvDTE80.DTE2.Name { get { throw new NotSupportedException(); } }
		string EnvDTE80.DTE2.FileName { get { throw new NotSupportedException(); } }
		string EnvDTE80.DTE2.Version { get { throw new NotSupportedException(); } }
		EnvDTE.Windows EnvDTE80.DTE2.Windows { get { throw new NotSupportedException(); } }
		EnvDTE.Events EnvDTE80.DTE2.Events { get { throw new NotSupportedException(); } }
		EnvDTE.AddIns EnvDTE80.DTE2.AddIns { get { throw new NotSupportedException(); } }
		EnvDTE.Window EnvDTE80.DTE2.ActiveWindow { get { throw new NotSupportedException(); } }
		EnvDTE.vsDisplay EnvDTE80.DTE2.DisplayMode { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		EnvDTE.SelectedItems EnvDTE80.DTE2.SelectedItems { get { throw new NotSupportedException(); } }
		string EnvDTE80.DTE2.CommandLineArguments { get { throw new NotSupportedException(); } }
		EnvDTE.DTE EnvDTE80.DTE2.DTE { get { throw new NotSupportedException(); } }
		int EnvDTE80.DTE2.LocaleID { get { throw new NotSupportedException(); } }
		EnvDTE.WindowConfigurations EnvDTE80.DTE2.WindowConfigurations { get { throw new NotSupportedException(); } }
		EnvDTE.Documents EnvDTE80.DTE2.Documents { get { throw new NotSupportedException(); } }
		EnvDTE.Document EnvDTE80.DTE2.ActiveDocument { get { throw new NotSupportedException(); } }
		EnvDTE.Globals EnvDTE80.DTE2.Globals { get { throw new NotSupportedException(); } }
		EnvDTE.StatusBar EnvDTE80.DTE2.StatusBar { get { throw new NotSupportedException(); } }
		string EnvDTE80.DTE2.FullName { get { throw new NotSupportedException(); } }
		bool EnvDTE80.DTE2.UserControl { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		EnvDTE.ObjectExtenders EnvDTE80.DTE2.ObjectExtenders { get { throw new NotSupportedException(); } }
		EnvDTE.Find EnvDTE80.DTE2.Find { get { throw new NotSupportedException(); } }
		EnvDTE.vsIDEMode EnvDTE80.DTE2.Mode { get { throw new NotSupportedException(); } }
		EnvDTE.ItemOperations EnvDTE80.DTE2.ItemOperations { get { throw new NotSupportedException(); } }
		EnvDTE.UndoContext EnvDTE80.DTE2.UndoContext { get { throw new NotSupportedException(); } }
		EnvDTE.Macros EnvDTE80.DTE2.Macros { get { throw new NotSupportedException(); } }
		object EnvDTE80.DTE2.ActiveSolutionProjects { get { throw new NotSupportedException(); } }
		EnvDTE.DTE EnvDTE80.DTE2.MacrosIDE { get { throw new NotSupportedException(); } }
		string EnvDTE80.DTE2.RegistryRoot { get { throw new NotSupportedException(); } }
		EnvDTE.DTE EnvDTE80.DTE2.Application { get { throw new NotSupportedException(); } }
		EnvDTE.ContextAttributes EnvDTE80.DTE2.ContextAttributes { get { throw new NotSupportedException(); } }
		bool EnvDTE80.DTE2.SuppressUI { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		EnvDTE.Debugger EnvDTE80.DTE2.Debugger { get { throw new NotSupportedException(); } }
		string EnvDTE80.DTE2.Edition { get { throw new NotSupportedException(); } }
		EnvDTE80.ToolWindows EnvDTE80.DTE2.ToolWindows { get { throw new NotSupportedException(); } }
		/// <summary>
		/// Quit throws here instead of closing the IDE as Visual Studio's DTE2.Quit does.
		/// </summary>
		void EnvDTE80.DTE2.Quit() { throw new NotSupportedException(); }
		EnvDTE.Properties EnvDTE80.DTE2.get_Properties(string Category, string Page) { throw new NotSupportedException(); }
		EnvDTE.Window EnvDTE80.DTE2.OpenFile(string ViewKind, string FileName) { throw new NotSupportedException(); }
		bool EnvDTE80.DTE2.get_IsOpenFile(string ViewKind, string FileName) { throw new NotSupportedException(); }
		/// <summary>
		/// ExecuteCommand throws and runs nothing, whereas Visual Studio executes the named command
		/// with its arguments.
		/// </summary>
		void EnvDTE80.DTE2.ExecuteCommand(string CommandName, string CommandArgs) { throw new NotSupportedException(); }
		EnvDTE.wizardResult EnvDTE80.DTE2.LaunchWizard(string VSZFile, ref object[] ContextParams) { throw new NotSupportedException(); }
		string EnvDTE80.DTE2.SatelliteDllPath(string Path, string Name) { throw new NotSupportedException(); }
		uint EnvDTE80.DTE2.GetThemeColor(EnvDTE80.vsThemeColors Element) { throw new NotSupportedException(); }
		/// <summary>
		/// The same member set repeats for the older EnvDTE.DTE interface, and it throws just the
		/// same. Code that reaches the object through a DTE reference rather than a DTE2 one meets
		/// the same failure on every one of these members. Visual Studio serves both interfaces
		/// from one working object.
		/// </summary>
		string EnvDTE.DTE.Name { get { throw new NotSupportedException(); } }
		string EnvDTE.DTE.FileName { get { throw new NotSupportedException(); } }
		string EnvDTE.DTE.Version { get { throw new NotSupportedException(); } }
		EnvDTE.Windows EnvDTE.DTE.Windows { get { throw new NotSupportedException(); } }
		EnvDTE.Events EnvDTE.DTE.Events { get { throw new NotSupportedException(); } }
		EnvDTE.AddIns EnvDTE.DTE.AddIns { get { throw new NotSupportedException(); } }
		EnvDTE.Window EnvDTE.DTE.ActiveWindow { get { throw new NotSupportedException(); } }
		EnvDTE.vsDisplay EnvDTE.DTE.DisplayMode { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		EnvDTE.SelectedItems EnvDTE.DTE.SelectedItems { get { throw new NotSupportedException(); } }
		string EnvDTE.DTE.CommandLineArguments { get { throw new NotSupportedException(); } }
		EnvDTE.DTE EnvDTE.DTE.DTE { get { throw new NotSupportedException(); } }
		int EnvDTE.DTE.LocaleID { get { throw new NotSupportedException(); } }
		EnvDTE.WindowConfigurations EnvDTE.DTE.WindowConfigurations { get { throw new NotSupportedException(); } }
		EnvDTE.Documents EnvDTE.DTE.Documents { get { throw new NotSupportedException(); } }
		EnvDTE.Document EnvDTE.DTE.ActiveDocument { get { throw new NotSupportedException(); } }
		EnvDTE.Globals EnvDTE.DTE.Globals { get { throw new NotSupportedException(); } }
		EnvDTE.StatusBar EnvDTE.DTE.StatusBar { get { throw new NotSupportedException(); } }
		string EnvDTE.DTE.FullName { get { throw new NotSupportedException(); } }
		bool EnvDTE.DTE.UserControl { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		EnvDTE.ObjectExtenders EnvDTE.DTE.ObjectExtenders { get { throw new NotSupportedException(); } }
		EnvDTE.Find EnvDTE.DTE.Find { get { throw new NotSupportedException(); } }
		EnvDTE.vsIDEMode EnvDTE.DTE.Mode { get { throw new NotSupportedException(); } }
		EnvDTE.ItemOperations EnvDTE.DTE.ItemOperations { get { throw new NotSupportedException(); } }
		EnvDTE.UndoContext EnvDTE.DTE.UndoContext { get { throw new NotSupportedException(); } }
		EnvDTE.Macros EnvDTE.DTE.Macros { get { throw new NotSupportedException(); } }
		object EnvDTE.DTE.ActiveSolutionProjects { get { throw new NotSupportedException(); } }
		EnvDTE.DTE EnvDTE.DTE.MacrosIDE { get { throw new NotSupportedException(); } }
		string EnvDTE.DTE.RegistryRoot { get { throw new NotSupportedException(); } }
		EnvDTE.DTE EnvDTE.DTE.Application { get { throw new NotSupportedException(); } }
		EnvDTE.ContextAttributes EnvDTE.DTE.ContextAttributes { get { throw new NotSupportedException(); } }
		bool EnvDTE.DTE.SuppressUI { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		EnvDTE.Debugger EnvDTE.DTE.Debugger { get { throw new NotSupportedException(); } }
		string EnvDTE.DTE.Edition { get { throw new NotSupportedException(); } }
		void EnvDTE.DTE.Quit() { throw new NotSupportedException(); }
		EnvDTE.Properties EnvDTE.DTE.get_Properties(string Category, string Page) { throw new NotSupportedException(); }
		EnvDTE.Window EnvDTE.DTE.OpenFile(string ViewKind, string FileName) { throw new NotSupportedException(); }
		bool EnvDTE.DTE.get_IsOpenFile(string ViewKind, string FileName) { throw new NotSupportedException(); }
		void EnvDTE.DTE.ExecuteCommand(string CommandName, string CommandArgs) { throw new NotSupportedException(); }
		EnvDTE.wizardResult EnvDTE.DTE.LaunchWizard(string VSZFile, ref object[] ContextParams) { throw new NotSupportedException(); }
		string EnvDTE.DTE.SatelliteDllPath(string Path, string Name) { throw new NotSupportedException(); }
	}
	partial class HostWindow
	{
		/// <summary>
		/// Each Window member in this class throws, including Visible, Caption and size or position
		/// setters. Visual Studio's Window objects report and change these values.
		/// </summary>
		EnvDTE.Windows EnvDTE.Window.Collection { get { throw new NotSupportedException(); } }
		bool EnvDTE.Window.Visible { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		int EnvDTE.Window.Left { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		int EnvDTE.Window.Top { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		int EnvDTE.Window.Width { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		int EnvDTE.Window.Height { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		EnvDTE.vsWindowState EnvDTE.Window.WindowState { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		EnvDTE.vsWindowType EnvDTE.Window.Type { get { throw new NotSupportedException(); } }
		EnvDTE.LinkedWindows EnvDTE.Window.LinkedWindows { get { throw new NotSupportedException(); } }
		EnvDTE.Window EnvDTE.Window.LinkedWindowFrame { get { throw new NotSupportedException(); } }
		System.IntPtr EnvDTE.Window.HWnd { get { throw new NotSupportedException(); } }
		string EnvDTE.Window.Kind { get { throw new NotSupportedException(); } }
		string EnvDTE.Window.ObjectKind { get { throw new NotSupportedException(); } }
		EnvDTE.ProjectItem EnvDTE.Window.ProjectItem { get { throw new NotSupportedException(); } }
		EnvDTE.Project EnvDTE.Window.Project { get { throw new NotSupportedException(); } }
		EnvDTE.DTE EnvDTE.Window.DTE { get { throw new NotSupportedException(); } }
		EnvDTE.Document EnvDTE.Window.Document { get { throw new NotSupportedException(); } }
		object EnvDTE.Window.Selection { get { throw new NotSupportedException(); } }
		bool EnvDTE.Window.Linkable { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		string EnvDTE.Window.Caption { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		bool EnvDTE.Window.IsFloating { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		bool EnvDTE.Window.AutoHides { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		EnvDTE.ContextAttributes EnvDTE.Window.ContextAttributes { get { throw new NotSupportedException(); } }
		void EnvDTE.Window.SetFocus() { throw new NotSupportedException(); }
		void EnvDTE.Window.SetKind(EnvDTE.vsWindowType eKind) { throw new NotSupportedException(); }
		void EnvDTE.Window.Detach() { throw new NotSupportedException(); }
		void EnvDTE.Window.Attach(System.IntPtr lWindowHandle) { throw new NotSupportedException(); }
		object EnvDTE.Window.get_DocumentData(string bstrWhichData) { throw new NotSupportedException(); }
		/// <summary>
		/// Activate, Close and SetFocus throw rather than acting on a window, unlike Visual Studio,
		/// where they bring forward, close or focus the window.
		/// </summary>
		void EnvDTE.Window.Activate() { throw new NotSupportedException(); }
		void EnvDTE.Window.Close(EnvDTE.vsSaveChanges SaveChanges) { throw new NotSupportedException(); }
		void EnvDTE.Window.SetSelectionContainer(ref object[] Objects) { throw new NotSupportedException(); }
		void EnvDTE.Window.SetTabPicture(object Picture) { throw new NotSupportedException(); }
	}
	partial class SccState
	{
		/// <summary>
		/// These SourceControl members throw. In Visual Studio, ExcludeItem and ExcludeItems mark
		/// project items as excluded from source control, and DTE and Parent return the owning
		/// automation object.
		/// </summary>
		EnvDTE.DTE EnvDTE.SourceControl.DTE { get { throw new NotSupportedException(); } }
		EnvDTE.DTE EnvDTE.SourceControl.Parent { get { throw new NotSupportedException(); } }
		void EnvDTE.SourceControl.ExcludeItem(string ProjectFile, string ItemName) { throw new NotSupportedException(); }
		void EnvDTE.SourceControl.ExcludeItems(string ProjectFile, ref object[] ItemNames) { throw new NotSupportedException(); }
	}
	partial class HostAddIn
	{
		/// <summary>
		/// Each AddIn member throws here, so reading Name or Guid, or toggling Connected, fails.
		/// Visual Studio returns the add-in's registration data and loads or unloads it when
		/// Connected is set.
		/// </summary>
		string EnvDTE.AddIn.Description { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		EnvDTE.AddIns EnvDTE.AddIn.Collection { get { throw new NotSupportedException(); } }
		string EnvDTE.AddIn.Guid { get { throw new NotSupportedException(); } }
		bool EnvDTE.AddIn.Connected { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		object EnvDTE.AddIn.Object { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		EnvDTE.DTE EnvDTE.AddIn.DTE { get { throw new NotSupportedException(); } }
		string EnvDTE.AddIn.Name { get { throw new NotSupportedException(); } }
		string EnvDTE.AddIn.SatelliteDllPath { get { throw new NotSupportedException(); } }
		void EnvDTE.AddIn.Remove() { throw new NotSupportedException(); }
	}
	partial class CommandTable
	{
		/// <summary>
		/// Every Commands2 member listed here throws. This includes AddNamedCommand and
		/// AddCommandBar, which in Visual Studio create a command or a command bar and return it.
		/// UpdateCommandUI also throws here, where Visual Studio refreshes the command UI.
		/// </summary>
		EnvDTE.DTE EnvDTE80.Commands2.DTE { get { throw new NotSupportedException(); } }
		EnvDTE.DTE EnvDTE80.Commands2.Parent { get { throw new NotSupportedException(); } }
		void EnvDTE80.Commands2.Add(string Guid, int ID, ref object Control) { throw new NotSupportedException(); }
		void EnvDTE80.Commands2.Raise(string Guid, int ID, ref object CustomIn, ref object CustomOut) { throw new NotSupportedException(); }
		void EnvDTE80.Commands2.CommandInfo(object CommandBarControl, out string Guid, out int ID) { throw new NotSupportedException(); }
		EnvDTE.Command EnvDTE80.Commands2.AddNamedCommand(EnvDTE.AddIn AddInInstance, string Name, string ButtonText, string Tooltip, bool MSOButton, int Bitmap, ref object[] ContextUIGUIDs, int vsCommandDisabledFlagsValue) { throw new NotSupportedException(); }
		object EnvDTE80.Commands2.AddCommandBar(string Name, EnvDTE.vsCommandBarType Type, object CommandBarParent, int Position) { throw new NotSupportedException(); }
		void EnvDTE80.Commands2.RemoveCommandBar(object CommandBar) { throw new NotSupportedException(); }
		void EnvDTE80.Commands2.UpdateCommandUI(bool PerformImmediately) { throw new NotSupportedException(); }
		/// <summary>
		/// The plain Commands interface repeats the Commands2 members above and throws in the same
		/// way, where Visual Studio serves both from one working collection.
		/// </summary>
		EnvDTE.DTE EnvDTE.Commands.DTE { get { throw new NotSupportedException(); } }
		EnvDTE.DTE EnvDTE.Commands.Parent { get { throw new NotSupportedException(); } }
		void EnvDTE.Commands.Add(string Guid, int ID, ref object Control) { throw new NotSupportedException(); }
		void EnvDTE.Commands.Raise(string Guid, int ID, ref object CustomIn, ref object CustomOut) { throw new NotSupportedException(); }
		void EnvDTE.Commands.CommandInfo(object CommandBarControl, out string Guid, out int ID) { throw new NotSupportedException(); }
		EnvDTE.Command EnvDTE.Commands.AddNamedCommand(EnvDTE.AddIn AddInInstance, string Name, string ButtonText, string Tooltip, bool MSOButton, int Bitmap, ref object[] ContextUIGUIDs, int vsCommandDisabledFlagsValue) { throw new NotSupportedException(); }
		object EnvDTE.Commands.AddCommandBar(string Name, EnvDTE.vsCommandBarType Type, object CommandBarParent, int Position) { throw new NotSupportedException(); }
		void EnvDTE.Commands.RemoveCommandBar(object CommandBar) { throw new NotSupportedException(); }
	}
	partial class NamedCommand
	{
		/// <summary>
		/// These Command members throw, so Guid, ID, IsAvailable and Bindings cannot be read and
		/// Delete removes nothing. Visual Studio returns the command's identity and state from
		/// them.
		/// </summary>
		EnvDTE.Commands EnvDTE.Command.Collection { get { throw new NotSupportedException(); } }
		EnvDTE.DTE EnvDTE.Command.DTE { get { throw new NotSupportedException(); } }
		string EnvDTE.Command.Guid { get { throw new NotSupportedException(); } }
		int EnvDTE.Command.ID { get { throw new NotSupportedException(); } }
		bool EnvDTE.Command.IsAvailable { get { throw new NotSupportedException(); } }
		object EnvDTE.Command.Bindings { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		string EnvDTE.Command.LocalizedName { get { throw new NotSupportedException(); } }
		void EnvDTE.Command.Delete() { throw new NotSupportedException(); }
	}
	partial class MenuBars
	{
		/// <summary>
		/// Adding or removing an OnUpdate handler throws here, whereas Visual Studio's CommandBars
		/// accept subscriptions to this event.
		/// </summary>
		event Microsoft.VisualStudio.CommandBars._CommandBarsEvents_OnUpdateEventHandler Microsoft.VisualStudio.CommandBars._CommandBarsEvents_Event.OnUpdate { add { throw new NotSupportedException(); } remove { throw new NotSupportedException(); } }
		object Microsoft.VisualStudio.CommandBars._IVsMsoDispObj.Application { get { throw new NotSupportedException(); } }
		int Microsoft.VisualStudio.CommandBars._IVsMsoDispObj.Creator { get { throw new NotSupportedException(); } }
		object Microsoft.VisualStudio.CommandBars._CommandBars.Application { get { throw new NotSupportedException(); } }
		int Microsoft.VisualStudio.CommandBars._CommandBars.Creator { get { throw new NotSupportedException(); } }
		Microsoft.VisualStudio.CommandBars.CommandBarControl Microsoft.VisualStudio.CommandBars._CommandBars.ActionControl { get { throw new NotSupportedException(); } }
		Microsoft.VisualStudio.CommandBars.CommandBar Microsoft.VisualStudio.CommandBars._CommandBars.ActiveMenuBar { get { throw new NotSupportedException(); } }
		bool Microsoft.VisualStudio.CommandBars._CommandBars.DisplayTooltips { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		bool Microsoft.VisualStudio.CommandBars._CommandBars.DisplayKeysInTooltips { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		bool Microsoft.VisualStudio.CommandBars._CommandBars.LargeButtons { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		Microsoft.VisualStudio.CommandBars.MsoMenuAnimation Microsoft.VisualStudio.CommandBars._CommandBars.MenuAnimationStyle { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		object Microsoft.VisualStudio.CommandBars._CommandBars.Parent { get { throw new NotSupportedException(); } }
		bool Microsoft.VisualStudio.CommandBars._CommandBars.AdaptiveMenus { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		bool Microsoft.VisualStudio.CommandBars._CommandBars.DisplayFonts { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		bool Microsoft.VisualStudio.CommandBars._CommandBars.DisableCustomize { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		bool Microsoft.VisualStudio.CommandBars._CommandBars.DisableAskAQuestionDropdown { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		/// <summary>
		/// Add, AddEx, FindControl and FindControls throw instead of creating or looking up command
		/// bars and controls, as Visual Studio's CommandBars collection does.
		/// </summary>
		Microsoft.VisualStudio.CommandBars.CommandBar Microsoft.VisualStudio.CommandBars._CommandBars.Add(object Name, object Position, object MenuBar, object Temporary) { throw new NotSupportedException(); }
		Microsoft.VisualStudio.CommandBars.CommandBarControl Microsoft.VisualStudio.CommandBars._CommandBars.FindControl(object Type, object Id, object Tag, object Visible) { throw new NotSupportedException(); }
		void Microsoft.VisualStudio.CommandBars._CommandBars.ReleaseFocus() { throw new NotSupportedException(); }
		int Microsoft.VisualStudio.CommandBars._CommandBars.get_IdsString(int ids, out string pbstrName) { throw new NotSupportedException(); }
		int Microsoft.VisualStudio.CommandBars._CommandBars.get_TmcGetName(int tmc, out string pbstrName) { throw new NotSupportedException(); }
		Microsoft.VisualStudio.CommandBars.CommandBarControls Microsoft.VisualStudio.CommandBars._CommandBars.FindControls(object Type, object Id, object Tag, object Visible) { throw new NotSupportedException(); }
		Microsoft.VisualStudio.CommandBars.CommandBar Microsoft.VisualStudio.CommandBars._CommandBars.AddEx(object TbidOrName, object Position, object MenuBar, object Temporary, object TbtrProtection) { throw new NotSupportedException(); }
	}
	partial class MenuBar
	{
		/// <summary>
		/// Every CommandBar member in this class throws, including Visible, Enabled, Position,
		/// Delete and Reset. The accessibility members from the three interfaces implemented below
		/// throw as well. Visual Studio's command bars answer all of these.
		/// </summary>
		object Microsoft.VisualStudio.CommandBars.CommandBar.accParent { get { throw new NotSupportedException(); } }
		int Microsoft.VisualStudio.CommandBars.CommandBar.accChildCount { get { throw new NotSupportedException(); } }
		object Microsoft.VisualStudio.CommandBars.CommandBar.accFocus { get { throw new NotSupportedException(); } }
		object Microsoft.VisualStudio.CommandBars.CommandBar.accSelection { get { throw new NotSupportedException(); } }
		object Microsoft.VisualStudio.CommandBars.CommandBar.Application { get { throw new NotSupportedException(); } }
		int Microsoft.VisualStudio.CommandBars.CommandBar.Creator { get { throw new NotSupportedException(); } }
		bool Microsoft.VisualStudio.CommandBars.CommandBar.BuiltIn { get { throw new NotSupportedException(); } }
		string Microsoft.VisualStudio.CommandBars.CommandBar.Context { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		bool Microsoft.VisualStudio.CommandBars.CommandBar.Enabled { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		int Microsoft.VisualStudio.CommandBars.CommandBar.Height { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		int Microsoft.VisualStudio.CommandBars.CommandBar.Index { get { throw new NotSupportedException(); } }
		int Microsoft.VisualStudio.CommandBars.CommandBar.InstanceId { get { throw new NotSupportedException(); } }
		int Microsoft.VisualStudio.CommandBars.CommandBar.Left { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		string Microsoft.VisualStudio.CommandBars.CommandBar.NameLocal { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		object Microsoft.VisualStudio.CommandBars.CommandBar.Parent { get { throw new NotSupportedException(); } }
		Microsoft.VisualStudio.CommandBars.MsoBarPosition Microsoft.VisualStudio.CommandBars.CommandBar.Position { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		int Microsoft.VisualStudio.CommandBars.CommandBar.RowIndex { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		Microsoft.VisualStudio.CommandBars.MsoBarProtection Microsoft.VisualStudio.CommandBars.CommandBar.Protection { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		int Microsoft.VisualStudio.CommandBars.CommandBar.Top { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		Microsoft.VisualStudio.CommandBars.MsoBarType Microsoft.VisualStudio.CommandBars.CommandBar.Type { get { throw new NotSupportedException(); } }
		bool Microsoft.VisualStudio.CommandBars.CommandBar.Visible { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		int Microsoft.VisualStudio.CommandBars.CommandBar.Width { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		bool Microsoft.VisualStudio.CommandBars.CommandBar.AdaptiveMenu { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		int Microsoft.VisualStudio.CommandBars.CommandBar.Id { get { throw new NotSupportedException(); } }
		object Microsoft.VisualStudio.CommandBars.CommandBar.get_accChild(object varChild) { throw new NotSupportedException(); }
		string Microsoft.VisualStudio.CommandBars.CommandBar.get_accName(object varChild) { throw new NotSupportedException(); }
		string Microsoft.VisualStudio.CommandBars.CommandBar.get_accValue(object varChild) { throw new NotSupportedException(); }
		string Microsoft.VisualStudio.CommandBars.CommandBar.get_accDescription(object varChild) { throw new NotSupportedException(); }
		object Microsoft.VisualStudio.CommandBars.CommandBar.get_accRole(object varChild) { throw new NotSupportedException(); }
		object Microsoft.VisualStudio.CommandBars.CommandBar.get_accState(object varChild) { throw new NotSupportedException(); }
		string Microsoft.VisualStudio.CommandBars.CommandBar.get_accHelp(object varChild) { throw new NotSupportedException(); }
		int Microsoft.VisualStudio.CommandBars.CommandBar.get_accHelpTopic(out string pszHelpFile, object varChild) { throw new NotSupportedException(); }
		string Microsoft.VisualStudio.CommandBars.CommandBar.get_accKeyboardShortcut(object varChild) { throw new NotSupportedException(); }
		string Microsoft.VisualStudio.CommandBars.CommandBar.get_accDefaultAction(object varChild) { throw new NotSupportedException(); }
		void Microsoft.VisualStudio.CommandBars.CommandBar.accSelect(int flagsSelect, object varChild) { throw new NotSupportedException(); }
		void Microsoft.VisualStudio.CommandBars.CommandBar.accLocation(out int pxLeft, out int pyTop, out int pcxWidth, out int pcyHeight, object varChild) { throw new NotSupportedException(); }
		object Microsoft.VisualStudio.CommandBars.CommandBar.accNavigate(int navDir, object varStart) { throw new NotSupportedException(); }
		object Microsoft.VisualStudio.CommandBars.CommandBar.accHitTest(int xLeft, int yTop) { throw new NotSupportedException(); }
		void Microsoft.VisualStudio.CommandBars.CommandBar.accDoDefaultAction(object varChild) { throw new NotSupportedException(); }
		void Microsoft.VisualStudio.CommandBars.CommandBar.set_accName(object varChild, string pszName) { throw new NotSupportedException(); }
		void Microsoft.VisualStudio.CommandBars.CommandBar.set_accValue(object varChild, string pszValue) { throw new NotSupportedException(); }
		void Microsoft.VisualStudio.CommandBars.CommandBar.Delete() { throw new NotSupportedException(); }
		Microsoft.VisualStudio.CommandBars.CommandBarControl Microsoft.VisualStudio.CommandBars.CommandBar.FindControl(object Type, object Id, object Tag, object Visible, object Recursive) { throw new NotSupportedException(); }
		void Microsoft.VisualStudio.CommandBars.CommandBar.Reset() { throw new NotSupportedException(); }
		void Microsoft.VisualStudio.CommandBars.CommandBar.ShowPopup(object x, object y) { throw new NotSupportedException(); }
		/// <summary>
		/// The _IVsMsoOleAccDispObj and IAccessible copies of the accessibility members throw just
		/// like the CommandBar ones above, so any accessibility query against this bar fails.
		/// </summary>
		object Microsoft.VisualStudio.CommandBars._IVsMsoOleAccDispObj.accParent { get { throw new NotSupportedException(); } }
		int Microsoft.VisualStudio.CommandBars._IVsMsoOleAccDispObj.accChildCount { get { throw new NotSupportedException(); } }
		object Microsoft.VisualStudio.CommandBars._IVsMsoOleAccDispObj.accFocus { get { throw new NotSupportedException(); } }
		object Microsoft.VisualStudio.CommandBars._IVsMsoOleAccDispObj.accSelection { get { throw new NotSupportedException(); } }
		object Microsoft.VisualStudio.CommandBars._IVsMsoOleAccDispObj.Application { get { throw new NotSupportedException(); } }
		int Microsoft.VisualStudio.CommandBars._IVsMsoOleAccDispObj.Creator { get { throw new NotSupportedException(); } }
		object Microsoft.VisualStudio.CommandBars._IVsMsoOleAccDispObj.get_accChild(object varChild) { throw new NotSupportedException(); }
		string Microsoft.VisualStudio.CommandBars._IVsMsoOleAccDispObj.get_accName(object varChild) { throw new NotSupportedException(); }
		string Microsoft.VisualStudio.CommandBars._IVsMsoOleAccDispObj.get_accValue(object varChild) { throw new NotSupportedException(); }
		string Microsoft.VisualStudio.CommandBars._IVsMsoOleAccDispObj.get_accDescription(object varChild) { throw new NotSupportedException(); }
		object Microsoft.VisualStudio.CommandBars._IVsMsoOleAccDispObj.get_accRole(object varChild) { throw new NotSupportedException(); }
		object Microsoft.VisualStudio.CommandBars._IVsMsoOleAccDispObj.get_accState(object varChild) { throw new NotSupportedException(); }
		string Microsoft.VisualStudio.CommandBars._IVsMsoOleAccDispObj.get_accHelp(object varChild) { throw new NotSupportedException(); }
		int Microsoft.VisualStudio.CommandBars._IVsMsoOleAccDispObj.get_accHelpTopic(out string pszHelpFile, object varChild) { throw new NotSupportedException(); }
		string Microsoft.VisualStudio.CommandBars._IVsMsoOleAccDispObj.get_accKeyboardShortcut(object varChild) { throw new NotSupportedException(); }
		string Microsoft.VisualStudio.CommandBars._IVsMsoOleAccDispObj.get_accDefaultAction(object varChild) { throw new NotSupportedException(); }
		void Microsoft.VisualStudio.CommandBars._IVsMsoOleAccDispObj.accSelect(int flagsSelect, object varChild) { throw new NotSupportedException(); }
		void Microsoft.VisualStudio.CommandBars._IVsMsoOleAccDispObj.accLocation(out int pxLeft, out int pyTop, out int pcxWidth, out int pcyHeight, object varChild) { throw new NotSupportedException(); }
		object Microsoft.VisualStudio.CommandBars._IVsMsoOleAccDispObj.accNavigate(int navDir, object varStart) { throw new NotSupportedException(); }
		object Microsoft.VisualStudio.CommandBars._IVsMsoOleAccDispObj.accHitTest(int xLeft, int yTop) { throw new NotSupportedException(); }
		void Microsoft.VisualStudio.CommandBars._IVsMsoOleAccDispObj.accDoDefaultAction(object varChild) { throw new NotSupportedException(); }
		void Microsoft.VisualStudio.CommandBars._IVsMsoOleAccDispObj.set_accName(object varChild, string pszName) { throw new NotSupportedException(); }
		void Microsoft.VisualStudio.CommandBars._IVsMsoOleAccDispObj.set_accValue(object varChild, string pszValue) { throw new NotSupportedException(); }
		object Microsoft.VisualStudio.CommandBars.IAccessible.accParent { get { throw new NotSupportedException(); } }
		int Microsoft.VisualStudio.CommandBars.IAccessible.accChildCount { get { throw new NotSupportedException(); } }
		object Microsoft.VisualStudio.CommandBars.IAccessible.accFocus { get { throw new NotSupportedException(); } }
		object Microsoft.VisualStudio.CommandBars.IAccessible.accSelection { get { throw new NotSupportedException(); } }
		object Microsoft.VisualStudio.CommandBars.IAccessible.get_accChild(object varChild) { throw new NotSupportedException(); }
		string Microsoft.VisualStudio.CommandBars.IAccessible.get_accName(object varChild) { throw new NotSupportedException(); }
		string Microsoft.VisualStudio.CommandBars.IAccessible.get_accValue(object varChild) { throw new NotSupportedException(); }
		string Microsoft.VisualStudio.CommandBars.IAccessible.get_accDescription(object varChild) { throw new NotSupportedException(); }
		object Microsoft.VisualStudio.CommandBars.IAccessible.get_accRole(object varChild) { throw new NotSupportedException(); }
		object Microsoft.VisualStudio.CommandBars.IAccessible.get_accState(object varChild) { throw new NotSupportedException(); }
		string Microsoft.VisualStudio.CommandBars.IAccessible.get_accHelp(object varChild) { throw new NotSupportedException(); }
		int Microsoft.VisualStudio.CommandBars.IAccessible.get_accHelpTopic(out string pszHelpFile, object varChild) { throw new NotSupportedException(); }
		string Microsoft.VisualStudio.CommandBars.IAccessible.get_accKeyboardShortcut(object varChild) { throw new NotSupportedException(); }
		string Microsoft.VisualStudio.CommandBars.IAccessible.get_accDefaultAction(object varChild) { throw new NotSupportedException(); }
		void Microsoft.VisualStudio.CommandBars.IAccessible.accSelect(int flagsSelect, object varChild) { throw new NotSupportedException(); }
		void Microsoft.VisualStudio.CommandBars.IAccessible.accLocation(out int pxLeft, out int pyTop, out int pcxWidth, out int pcyHeight, object varChild) { throw new NotSupportedException(); }
		object Microsoft.VisualStudio.CommandBars.IAccessible.accNavigate(int navDir, object varStart) { throw new NotSupportedException(); }
		object Microsoft.VisualStudio.CommandBars.IAccessible.accHitTest(int xLeft, int yTop) { throw new NotSupportedException(); }
		void Microsoft.VisualStudio.CommandBars.IAccessible.accDoDefaultAction(object varChild) { throw new NotSupportedException(); }
		void Microsoft.VisualStudio.CommandBars.IAccessible.set_accName(object varChild, string pszName) { throw new NotSupportedException(); }
		void Microsoft.VisualStudio.CommandBars.IAccessible.set_accValue(object varChild, string pszValue) { throw new NotSupportedException(); }
	}
	partial class MenuControls
	{
		/// <summary>
		/// CommandBarControls.Add throws, as do Parent, Application and Creator. In Visual Studio,
		/// Add creates a control on the bar and returns it.
		/// </summary>
		object Microsoft.VisualStudio.CommandBars.CommandBarControls.Application { get { throw new NotSupportedException(); } }
		int Microsoft.VisualStudio.CommandBars.CommandBarControls.Creator { get { throw new NotSupportedException(); } }
		Microsoft.VisualStudio.CommandBars.CommandBar Microsoft.VisualStudio.CommandBars.CommandBarControls.Parent { get { throw new NotSupportedException(); } }
		Microsoft.VisualStudio.CommandBars.CommandBarControl Microsoft.VisualStudio.CommandBars.CommandBarControls.Add(object Type, object Id, object Parameter, object Before, object Temporary) { throw new NotSupportedException(); }
		object Microsoft.VisualStudio.CommandBars._IVsMsoDispObj.Application { get { throw new NotSupportedException(); } }
		int Microsoft.VisualStudio.CommandBars._IVsMsoDispObj.Creator { get { throw new NotSupportedException(); } }
	}
	partial class MenuPopup
	{
		/// <summary>
		/// Each CommandBarPopup and CommandBarControl member in this class throws, among them
		/// Caption-like text properties, Enabled, Visible, Execute, Delete and the accessibility
		/// queries. Visual Studio's popup controls return and change these values.
		/// </summary>
		object Microsoft.VisualStudio.CommandBars.CommandBarPopup.accParent { get { throw new NotSupportedException(); } }
		int Microsoft.VisualStudio.CommandBars.CommandBarPopup.accChildCount { get { throw new NotSupportedException(); } }
		object Microsoft.VisualStudio.CommandBars.CommandBarPopup.accFocus { get { throw new NotSupportedException(); } }
		object Microsoft.VisualStudio.CommandBars.CommandBarPopup.accSelection { get { throw new NotSupportedException(); } }
		object Microsoft.VisualStudio.CommandBars.CommandBarPopup.Application { get { throw new NotSupportedException(); } }
		int Microsoft.VisualStudio.CommandBars.CommandBarPopup.Creator { get { throw new NotSupportedException(); } }
		bool Microsoft.VisualStudio.CommandBars.CommandBarPopup.BeginGroup { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		bool Microsoft.VisualStudio.CommandBars.CommandBarPopup.BuiltIn { get { throw new NotSupportedException(); } }
		object Microsoft.VisualStudio.CommandBars.CommandBarPopup.Control { get { throw new NotSupportedException(); } }
		string Microsoft.VisualStudio.CommandBars.CommandBarPopup.DescriptionText { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		bool Microsoft.VisualStudio.CommandBars.CommandBarPopup.Enabled { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		int Microsoft.VisualStudio.CommandBars.CommandBarPopup.Height { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		int Microsoft.VisualStudio.CommandBars.CommandBarPopup.HelpContextId { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		string Microsoft.VisualStudio.CommandBars.CommandBarPopup.HelpFile { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		int Microsoft.VisualStudio.CommandBars.CommandBarPopup.Id { get { throw new NotSupportedException(); } }
		int Microsoft.VisualStudio.CommandBars.CommandBarPopup.Index { get { throw new NotSupportedException(); } }
		int Microsoft.VisualStudio.CommandBars.CommandBarPopup.InstanceId { get { throw new NotSupportedException(); } }
		int Microsoft.VisualStudio.CommandBars.CommandBarPopup.Left { get { throw new NotSupportedException(); } }
		Microsoft.VisualStudio.CommandBars.MsoControlOLEUsage Microsoft.VisualStudio.CommandBars.CommandBarPopup.OLEUsage { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		string Microsoft.VisualStudio.CommandBars.CommandBarPopup.OnAction { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		Microsoft.VisualStudio.CommandBars.CommandBar Microsoft.VisualStudio.CommandBars.CommandBarPopup.Parent { get { throw new NotSupportedException(); } }
		string Microsoft.VisualStudio.CommandBars.CommandBarPopup.Parameter { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		int Microsoft.VisualStudio.CommandBars.CommandBarPopup.Priority { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		string Microsoft.VisualStudio.CommandBars.CommandBarPopup.Tag { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		string Microsoft.VisualStudio.CommandBars.CommandBarPopup.TooltipText { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		int Microsoft.VisualStudio.CommandBars.CommandBarPopup.Top { get { throw new NotSupportedException(); } }
		Microsoft.VisualStudio.CommandBars.MsoControlType Microsoft.VisualStudio.CommandBars.CommandBarPopup.Type { get { throw new NotSupportedException(); } }
		bool Microsoft.VisualStudio.CommandBars.CommandBarPopup.Visible { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		int Microsoft.VisualStudio.CommandBars.CommandBarPopup.Width { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		bool Microsoft.VisualStudio.CommandBars.CommandBarPopup.IsPriorityDropped { get { throw new NotSupportedException(); } }
		Microsoft.VisualStudio.CommandBars.MsoOLEMenuGroup Microsoft.VisualStudio.CommandBars.CommandBarPopup.OLEMenuGroup { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		object Microsoft.VisualStudio.CommandBars.CommandBarPopup.get_accChild(object varChild) { throw new NotSupportedException(); }
		string Microsoft.VisualStudio.CommandBars.CommandBarPopup.get_accName(object varChild) { throw new NotSupportedException(); }
		string Microsoft.VisualStudio.CommandBars.CommandBarPopup.get_accValue(object varChild) { throw new NotSupportedException(); }
		string Microsoft.VisualStudio.CommandBars.CommandBarPopup.get_accDescription(object varChild) { throw new NotSupportedException(); }
		object Microsoft.VisualStudio.CommandBars.CommandBarPopup.get_accRole(object varChild) { throw new NotSupportedException(); }
		object Microsoft.VisualStudio.CommandBars.CommandBarPopup.get_accState(object varChild) { throw new NotSupportedException(); }
		string Microsoft.VisualStudio.CommandBars.CommandBarPopup.get_accHelp(object varChild) { throw new NotSupportedException(); }
		int Microsoft.VisualStudio.CommandBars.CommandBarPopup.get_accHelpTopic(out string pszHelpFile, object varChild) { throw new NotSupportedException(); }
		string Microsoft.VisualStudio.CommandBars.CommandBarPopup.get_accKeyboardShortcut(object varChild) { throw new NotSupportedException(); }
		string Microsoft.VisualStudio.CommandBars.CommandBarPopup.get_accDefaultAction(object varChild) { throw new NotSupportedException(); }
		void Microsoft.VisualStudio.CommandBars.CommandBarPopup.accSelect(int flagsSelect, object varChild) { throw new NotSupportedException(); }
		void Microsoft.VisualStudio.CommandBars.CommandBarPopup.accLocation(out int pxLeft, out int pyTop, out int pcxWidth, out int pcyHeight, object varChild) { throw new NotSupportedException(); }
		object Microsoft.VisualStudio.CommandBars.CommandBarPopup.accNavigate(int navDir, object varStart) { throw new NotSupportedException(); }
		object Microsoft.VisualStudio.CommandBars.CommandBarPopup.accHitTest(int xLeft, int yTop) { throw new NotSupportedException(); }
		void Microsoft.VisualStudio.CommandBars.CommandBarPopup.accDoDefaultAction(object varChild) { throw new NotSupportedException(); }
		void Microsoft.VisualStudio.CommandBars.CommandBarPopup.set_accName(object varChild, string pszName) { throw new NotSupportedException(); }
		void Microsoft.VisualStudio.CommandBars.CommandBarPopup.set_accValue(object varChild, string pszValue) { throw new NotSupportedException(); }
		Microsoft.VisualStudio.CommandBars.CommandBarControl Microsoft.VisualStudio.CommandBars.CommandBarPopup.Copy(object Bar, object Before) { throw new NotSupportedException(); }
		void Microsoft.VisualStudio.CommandBars.CommandBarPopup.Delete(object Temporary) { throw new NotSupportedException(); }
		void Microsoft.VisualStudio.CommandBars.CommandBarPopup.Execute() { throw new NotSupportedException(); }
		Microsoft.VisualStudio.CommandBars.CommandBarControl Microsoft.VisualStudio.CommandBars.CommandBarPopup.Move(object Bar, object Before) { throw new NotSupportedException(); }
		void Microsoft.VisualStudio.CommandBars.CommandBarPopup.Reset() { throw new NotSupportedException(); }
		void Microsoft.VisualStudio.CommandBars.CommandBarPopup.SetFocus() { throw new NotSupportedException(); }
		void Microsoft.VisualStudio.CommandBars.CommandBarPopup.Reserved1() { throw new NotSupportedException(); }
		void Microsoft.VisualStudio.CommandBars.CommandBarPopup.Reserved2() { throw new NotSupportedException(); }
		void Microsoft.VisualStudio.CommandBars.CommandBarPopup.Reserved3() { throw new NotSupportedException(); }
		void Microsoft.VisualStudio.CommandBars.CommandBarPopup.Reserved4() { throw new NotSupportedException(); }
		void Microsoft.VisualStudio.CommandBars.CommandBarPopup.Reserved5() { throw new NotSupportedException(); }
		void Microsoft.VisualStudio.CommandBars.CommandBarPopup.Reserved6() { throw new NotSupportedException(); }
		void Microsoft.VisualStudio.CommandBars.CommandBarPopup.Reserved7() { throw new NotSupportedException(); }
		/// <summary>
		/// The CommandBarControl view of the popup throws the same way, so a caller that holds the
		/// popup as a plain control fails as well.
		/// </summary>
		object Microsoft.VisualStudio.CommandBars.CommandBarControl.accParent { get { throw new NotSupportedException(); } }
		int Microsoft.VisualStudio.CommandBars.CommandBarControl.accChildCount { get { throw new NotSupportedException(); } }
		object Microsoft.VisualStudio.CommandBars.CommandBarControl.accFocus { get { throw new NotSupportedException(); } }
		object Microsoft.VisualStudio.CommandBars.CommandBarControl.accSelection { get { throw new NotSupportedException(); } }
		object Microsoft.VisualStudio.CommandBars.CommandBarControl.Application { get { throw new NotSupportedException(); } }
		int Microsoft.VisualStudio.CommandBars.CommandBarControl.Creator { get { throw new NotSupportedException(); } }
		bool Microsoft.VisualStudio.CommandBars.CommandBarControl.BeginGroup { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		bool Microsoft.VisualStudio.CommandBars.CommandBarControl.BuiltIn { get { throw new NotSupportedException(); } }
		object Microsoft.VisualStudio.CommandBars.CommandBarControl.Control { get { throw new NotSupportedException(); } }
		string Microsoft.VisualStudio.CommandBars.CommandBarControl.DescriptionText { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		bool Microsoft.VisualStudio.CommandBars.CommandBarControl.Enabled { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		int Microsoft.VisualStudio.CommandBars.CommandBarControl.Height { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		int Microsoft.VisualStudio.CommandBars.CommandBarControl.HelpContextId { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		string Microsoft.VisualStudio.CommandBars.CommandBarControl.HelpFile { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		int Microsoft.VisualStudio.CommandBars.CommandBarControl.Id { get { throw new NotSupportedException(); } }
		int Microsoft.VisualStudio.CommandBars.CommandBarControl.Index { get { throw new NotSupportedException(); } }
		int Microsoft.VisualStudio.CommandBars.CommandBarControl.InstanceId { get { throw new NotSupportedException(); } }
		int Microsoft.VisualStudio.CommandBars.CommandBarControl.Left { get { throw new NotSupportedException(); } }
		Microsoft.VisualStudio.CommandBars.MsoControlOLEUsage Microsoft.VisualStudio.CommandBars.CommandBarControl.OLEUsage { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		string Microsoft.VisualStudio.CommandBars.CommandBarControl.OnAction { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		Microsoft.VisualStudio.CommandBars.CommandBar Microsoft.VisualStudio.CommandBars.CommandBarControl.Parent { get { throw new NotSupportedException(); } }
		string Microsoft.VisualStudio.CommandBars.CommandBarControl.Parameter { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		int Microsoft.VisualStudio.CommandBars.CommandBarControl.Priority { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		string Microsoft.VisualStudio.CommandBars.CommandBarControl.Tag { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		string Microsoft.VisualStudio.CommandBars.CommandBarControl.TooltipText { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		int Microsoft.VisualStudio.CommandBars.CommandBarControl.Top { get { throw new NotSupportedException(); } }
		Microsoft.VisualStudio.CommandBars.MsoControlType Microsoft.VisualStudio.CommandBars.CommandBarControl.Type { get { throw new NotSupportedException(); } }
		bool Microsoft.VisualStudio.CommandBars.CommandBarControl.Visible { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		int Microsoft.VisualStudio.CommandBars.CommandBarControl.Width { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		bool Microsoft.VisualStudio.CommandBars.CommandBarControl.IsPriorityDropped { get { throw new NotSupportedException(); } }
		object Microsoft.VisualStudio.CommandBars.CommandBarControl.get_accChild(object varChild) { throw new NotSupportedException(); }
		string Microsoft.VisualStudio.CommandBars.CommandBarControl.get_accName(object varChild) { throw new NotSupportedException(); }
		string Microsoft.VisualStudio.CommandBars.CommandBarControl.get_accValue(object varChild) { throw new NotSupportedException(); }
		string Microsoft.VisualStudio.CommandBars.CommandBarControl.get_accDescription(object varChild) { throw new NotSupportedException(); }
		object Microsoft.VisualStudio.CommandBars.CommandBarControl.get_accRole(object varChild) { throw new NotSupportedException(); }
		object Microsoft.VisualStudio.CommandBars.CommandBarControl.get_accState(object varChild) { throw new NotSupportedException(); }
		string Microsoft.VisualStudio.CommandBars.CommandBarControl.get_accHelp(object varChild) { throw new NotSupportedException(); }
		int Microsoft.VisualStudio.CommandBars.CommandBarControl.get_accHelpTopic(out string pszHelpFile, object varChild) { throw new NotSupportedException(); }
		string Microsoft.VisualStudio.CommandBars.CommandBarControl.get_accKeyboardShortcut(object varChild) { throw new NotSupportedException(); }
		string Microsoft.VisualStudio.CommandBars.CommandBarControl.get_accDefaultAction(object varChild) { throw new NotSupportedException(); }
		void Microsoft.VisualStudio.CommandBars.CommandBarControl.accSelect(int flagsSelect, object varChild) { throw new NotSupportedException(); }
		void Microsoft.VisualStudio.CommandBars.CommandBarControl.accLocation(out int pxLeft, out int pyTop, out int pcxWidth, out int pcyHeight, object varChild) { throw new NotSupportedException(); }
		object Microsoft.VisualStudio.CommandBars.CommandBarControl.accNavigate(int navDir, object varStart) { throw new NotSupportedException(); }
		object Microsoft.VisualStudio.CommandBars.CommandBarControl.accHitTest(int xLeft, int yTop) { throw new NotSupportedException(); }
		void Microsoft.VisualStudio.CommandBars.CommandBarControl.accDoDefaultAction(object varChild) { throw new NotSupportedException(); }
		void Microsoft.VisualStudio.CommandBars.CommandBarControl.set_accName(object varChild, string pszName) { throw new NotSupportedException(); }
		void Microsoft.VisualStudio.CommandBars.CommandBarControl.set_accValue(object varChild, string pszValue) { throw new NotSupportedException(); }
		Microsoft.VisualStudio.CommandBars.CommandBarControl Microsoft.VisualStudio.CommandBars.CommandBarControl.Copy(object Bar, object Before) { throw new NotSupportedException(); }
		void Microsoft.VisualStudio.CommandBars.CommandBarControl.Delete(object Temporary) { throw new NotSupportedException(); }
		void Microsoft.VisualStudio.CommandBars.CommandBarControl.Execute() { throw new NotSupportedException(); }
		Microsoft.VisualStudio.CommandBars.CommandBarControl Microsoft.VisualStudio.CommandBars.CommandBarControl.Move(object Bar, object Before) { throw new NotSupportedException(); }
		void Microsoft.VisualStudio.CommandBars.CommandBarControl.Reset() { throw new NotSupportedException(); }
		void Microsoft.VisualStudio.CommandBars.CommandBarControl.SetFocus() { throw new NotSupportedException(); }
		void Microsoft.VisualStudio.CommandBars.CommandBarControl.Reserved1() { throw new NotSupportedException(); }
		void Microsoft.VisualStudio.CommandBars.CommandBarControl.Reserved2() { throw new NotSupportedException(); }
		void Microsoft.VisualStudio.CommandBars.CommandBarControl.Reserved3() { throw new NotSupportedException(); }
		void Microsoft.VisualStudio.CommandBars.CommandBarControl.Reserved4() { throw new NotSupportedException(); }
		void Microsoft.VisualStudio.CommandBars.CommandBarControl.Reserved5() { throw new NotSupportedException(); }
		void Microsoft.VisualStudio.CommandBars.CommandBarControl.Reserved6() { throw new NotSupportedException(); }
		void Microsoft.VisualStudio.CommandBars.CommandBarControl.Reserved7() { throw new NotSupportedException(); }
		object Microsoft.VisualStudio.CommandBars._IVsMsoOleAccDispObj.accParent { get { throw new NotSupportedException(); } }
		int Microsoft.VisualStudio.CommandBars._IVsMsoOleAccDispObj.accChildCount { get { throw new NotSupportedException(); } }
		object Microsoft.VisualStudio.CommandBars._IVsMsoOleAccDispObj.accFocus { get { throw new NotSupportedException(); } }
		object Microsoft.VisualStudio.CommandBars._IVsMsoOleAccDispObj.accSelection { get { throw new NotSupportedException(); } }
		object Microsoft.VisualStudio.CommandBars._IVsMsoOleAccDispObj.Application { get { throw new NotSupportedException(); } }
		int Microsoft.VisualStudio.CommandBars._IVsMsoOleAccDispObj.Creator { get { throw new NotSupportedException(); } }
		object Microsoft.VisualStudio.CommandBars._IVsMsoOleAccDispObj.get_accChild(object varChild) { throw new NotSupportedException(); }
		string Microsoft.VisualStudio.CommandBars._IVsMsoOleAccDispObj.get_accName(object varChild) { throw new NotSupportedException(); }
		string Microsoft.VisualStudio.CommandBars._IVsMsoOleAccDispObj.get_accValue(object varChild) { throw new NotSupportedException(); }
		string Microsoft.VisualStudio.CommandBars._IVsMsoOleAccDispObj.get_accDescription(object varChild) { throw new NotSupportedException(); }
		object Microsoft.VisualStudio.CommandBars._IVsMsoOleAccDispObj.get_accRole(object varChild) { throw new NotSupportedException(); }
		object Microsoft.VisualStudio.CommandBars._IVsMsoOleAccDispObj.get_accState(object varChild) { throw new NotSupportedException(); }
		string Microsoft.VisualStudio.CommandBars._IVsMsoOleAccDispObj.get_accHelp(object varChild) { throw new NotSupportedException(); }
		int Microsoft.VisualStudio.CommandBars._IVsMsoOleAccDispObj.get_accHelpTopic(out string pszHelpFile, object varChild) { throw new NotSupportedException(); }
		string Microsoft.VisualStudio.CommandBars._IVsMsoOleAccDispObj.get_accKeyboardShortcut(object varChild) { throw new NotSupportedException(); }
		string Microsoft.VisualStudio.CommandBars._IVsMsoOleAccDispObj.get_accDefaultAction(object varChild) { throw new NotSupportedException(); }
		void Microsoft.VisualStudio.CommandBars._IVsMsoOleAccDispObj.accSelect(int flagsSelect, object varChild) { throw new NotSupportedException(); }
		void Microsoft.VisualStudio.CommandBars._IVsMsoOleAccDispObj.accLocation(out int pxLeft, out int pyTop, out int pcxWidth, out int pcyHeight, object varChild) { throw new NotSupportedException(); }
		object Microsoft.VisualStudio.CommandBars._IVsMsoOleAccDispObj.accNavigate(int navDir, object varStart) { throw new NotSupportedException(); }
		object Microsoft.VisualStudio.CommandBars._IVsMsoOleAccDispObj.accHitTest(int xLeft, int yTop) { throw new NotSupportedException(); }
		void Microsoft.VisualStudio.CommandBars._IVsMsoOleAccDispObj.accDoDefaultAction(object varChild) { throw new NotSupportedException(); }
		void Microsoft.VisualStudio.CommandBars._IVsMsoOleAccDispObj.set_accName(object varChild, string pszName) { throw new NotSupportedException(); }
		void Microsoft.VisualStudio.CommandBars._IVsMsoOleAccDispObj.set_accValue(object varChild, string pszValue) { throw new NotSupportedException(); }
		object Microsoft.VisualStudio.CommandBars.IAccessible.accParent { get { throw new NotSupportedException(); } }
		int Microsoft.VisualStudio.CommandBars.IAccessible.accChildCount { get { throw new NotSupportedException(); } }
		object Microsoft.VisualStudio.CommandBars.IAccessible.accFocus { get { throw new NotSupportedException(); } }
		object Microsoft.VisualStudio.CommandBars.IAccessible.accSelection { get { throw new NotSupportedException(); } }
		object Microsoft.VisualStudio.CommandBars.IAccessible.get_accChild(object varChild) { throw new NotSupportedException(); }
		string Microsoft.VisualStudio.CommandBars.IAccessible.get_accName(object varChild) { throw new NotSupportedException(); }
		string Microsoft.VisualStudio.CommandBars.IAccessible.get_accValue(object varChild) { throw new NotSupportedException(); }
		string Microsoft.VisualStudio.CommandBars.IAccessible.get_accDescription(object varChild) { throw new NotSupportedException(); }
		object Microsoft.VisualStudio.CommandBars.IAccessible.get_accRole(object varChild) { throw new NotSupportedException(); }
		object Microsoft.VisualStudio.CommandBars.IAccessible.get_accState(object varChild) { throw new NotSupportedException(); }
		string Microsoft.VisualStudio.CommandBars.IAccessible.get_accHelp(object varChild) { throw new NotSupportedException(); }
		int Microsoft.VisualStudio.CommandBars.IAccessible.get_accHelpTopic(out string pszHelpFile, object varChild) { throw new NotSupportedException(); }
		string Microsoft.VisualStudio.CommandBars.IAccessible.get_accKeyboardShortcut(object varChild) { throw new NotSupportedException(); }
		string Microsoft.VisualStudio.CommandBars.IAccessible.get_accDefaultAction(object varChild) { throw new NotSupportedException(); }
		void Microsoft.VisualStudio.CommandBars.IAccessible.accSelect(int flagsSelect, object varChild) { throw new NotSupportedException(); }
		void Microsoft.VisualStudio.CommandBars.IAccessible.accLocation(out int pxLeft, out int pyTop, out int pcxWidth, out int pcyHeight, object varChild) { throw new NotSupportedException(); }
		object Microsoft.VisualStudio.CommandBars.IAccessible.accNavigate(int navDir, object varStart) { throw new NotSupportedException(); }
		object Microsoft.VisualStudio.CommandBars.IAccessible.accHitTest(int xLeft, int yTop) { throw new NotSupportedException(); }
		void Microsoft.VisualStudio.CommandBars.IAccessible.accDoDefaultAction(object varChild) { throw new NotSupportedException(); }
		void Microsoft.VisualStudio.CommandBars.IAccessible.set_accName(object varChild, string pszName) { throw new NotSupportedException(); }
		void Microsoft.VisualStudio.CommandBars.IAccessible.set_accValue(object varChild, string pszValue) { throw new NotSupportedException(); }
	}
	partial class MenuButton
	{
		/// <summary>
		/// Every CommandBarControl member of this button throws, including Tag, TooltipText,
		/// Enabled, Visible, Execute and Delete. The accessibility members from both interfaces
		/// further down throw too, whereas Visual Studio's buttons report and update these.
		/// </summary>
		object Microsoft.VisualStudio.CommandBars.CommandBarControl.accParent { get { throw new NotSupportedException(); } }
		int Microsoft.VisualStudio.CommandBars.CommandBarControl.accChildCount { get { throw new NotSupportedException(); } }
		object Microsoft.VisualStudio.CommandBars.CommandBarControl.accFocus { get { throw new NotSupportedException(); } }
		object Microsoft.VisualStudio.CommandBars.CommandBarControl.accSelection { get { throw new NotSupportedException(); } }
		object Microsoft.VisualStudio.CommandBars.CommandBarControl.Application { get { throw new NotSupportedException(); } }
		int Microsoft.VisualStudio.CommandBars.CommandBarControl.Creator { get { throw new NotSupportedException(); } }
		bool Microsoft.VisualStudio.CommandBars.CommandBarControl.BeginGroup { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		bool Microsoft.VisualStudio.CommandBars.CommandBarControl.BuiltIn { get { throw new NotSupportedException(); } }
		object Microsoft.VisualStudio.CommandBars.CommandBarControl.Control { get { throw new NotSupportedException(); } }
		string Microsoft.VisualStudio.CommandBars.CommandBarControl.DescriptionText { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		bool Microsoft.VisualStudio.CommandBars.CommandBarControl.Enabled { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		int Microsoft.VisualStudio.CommandBars.CommandBarControl.Height { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		int Microsoft.VisualStudio.CommandBars.CommandBarControl.HelpContextId { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		string Microsoft.VisualStudio.CommandBars.CommandBarControl.HelpFile { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		int Microsoft.VisualStudio.CommandBars.CommandBarControl.Id { get { throw new NotSupportedException(); } }
		int Microsoft.VisualStudio.CommandBars.CommandBarControl.Index { get { throw new NotSupportedException(); } }
		int Microsoft.VisualStudio.CommandBars.CommandBarControl.InstanceId { get { throw new NotSupportedException(); } }
		int Microsoft.VisualStudio.CommandBars.CommandBarControl.Left { get { throw new NotSupportedException(); } }
		Microsoft.VisualStudio.CommandBars.MsoControlOLEUsage Microsoft.VisualStudio.CommandBars.CommandBarControl.OLEUsage { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		string Microsoft.VisualStudio.CommandBars.CommandBarControl.OnAction { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		Microsoft.VisualStudio.CommandBars.CommandBar Microsoft.VisualStudio.CommandBars.CommandBarControl.Parent { get { throw new NotSupportedException(); } }
		string Microsoft.VisualStudio.CommandBars.CommandBarControl.Parameter { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		int Microsoft.VisualStudio.CommandBars.CommandBarControl.Priority { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		string Microsoft.VisualStudio.CommandBars.CommandBarControl.Tag { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		string Microsoft.VisualStudio.CommandBars.CommandBarControl.TooltipText { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		int Microsoft.VisualStudio.CommandBars.CommandBarControl.Top { get { throw new NotSupportedException(); } }
		Microsoft.VisualStudio.CommandBars.MsoControlType Microsoft.VisualStudio.CommandBars.CommandBarControl.Type { get { throw new NotSupportedException(); } }
		bool Microsoft.VisualStudio.CommandBars.CommandBarControl.Visible { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		int Microsoft.VisualStudio.CommandBars.CommandBarControl.Width { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		bool Microsoft.VisualStudio.CommandBars.CommandBarControl.IsPriorityDropped { get { throw new NotSupportedException(); } }
		object Microsoft.VisualStudio.CommandBars.CommandBarControl.get_accChild(object varChild) { throw new NotSupportedException(); }
		string Microsoft.VisualStudio.CommandBars.CommandBarControl.get_accName(object varChild) { throw new NotSupportedException(); }
		string Microsoft.VisualStudio.CommandBars.CommandBarControl.get_accValue(object varChild) { throw new NotSupportedException(); }
		string Microsoft.VisualStudio.CommandBars.CommandBarControl.get_accDescription(object varChild) { throw new NotSupportedException(); }
		object Microsoft.VisualStudio.CommandBars.CommandBarControl.get_accRole(object varChild) { throw new NotSupportedException(); }
		object Microsoft.VisualStudio.CommandBars.CommandBarControl.get_accState(object varChild) { throw new NotSupportedException(); }
		string Microsoft.VisualStudio.CommandBars.CommandBarControl.get_accHelp(object varChild) { throw new NotSupportedException(); }
		int Microsoft.VisualStudio.CommandBars.CommandBarControl.get_accHelpTopic(out string pszHelpFile, object varChild) { throw new NotSupportedException(); }
		string Microsoft.VisualStudio.CommandBars.CommandBarControl.get_accKeyboardShortcut(object varChild) { throw new NotSupportedException(); }
		string Microsoft.VisualStudio.CommandBars.CommandBarControl.get_accDefaultAction(object varChild) { throw new NotSupportedException(); }
		void Microsoft.VisualStudio.CommandBars.CommandBarControl.accSelect(int flagsSelect, object varChild) { throw new NotSupportedException(); }
		void Microsoft.VisualStudio.CommandBars.CommandBarControl.accLocation(out int pxLeft, out int pyTop, out int pcxWidth, out int pcyHeight, object varChild) { throw new NotSupportedException(); }
		object Microsoft.VisualStudio.CommandBars.CommandBarControl.accNavigate(int navDir, object varStart) { throw new NotSupportedException(); }
		object Microsoft.VisualStudio.CommandBars.CommandBarControl.accHitTest(int xLeft, int yTop) { throw new NotSupportedException(); }
		void Microsoft.VisualStudio.CommandBars.CommandBarControl.accDoDefaultAction(object varChild) { throw new NotSupportedException(); }
		void Microsoft.VisualStudio.CommandBars.CommandBarControl.set_accName(object varChild, string pszName) { throw new NotSupportedException(); }
		void Microsoft.VisualStudio.CommandBars.CommandBarControl.set_accValue(object varChild, string pszValue) { throw new NotSupportedException(); }
		Microsoft.VisualStudio.CommandBars.CommandBarControl Microsoft.VisualStudio.CommandBars.CommandBarControl.Copy(object Bar, object Before) { throw new NotSupportedException(); }
		void Microsoft.VisualStudio.CommandBars.CommandBarControl.Delete(object Temporary) { throw new NotSupportedException(); }
		void Microsoft.VisualStudio.CommandBars.CommandBarControl.Execute() { throw new NotSupportedException(); }
		Microsoft.VisualStudio.CommandBars.CommandBarControl Microsoft.VisualStudio.CommandBars.CommandBarControl.Move(object Bar, object Before) { throw new NotSupportedException(); }
		void Microsoft.VisualStudio.CommandBars.CommandBarControl.Reset() { throw new NotSupportedException(); }
		void Microsoft.VisualStudio.CommandBars.CommandBarControl.SetFocus() { throw new NotSupportedException(); }
		void Microsoft.VisualStudio.CommandBars.CommandBarControl.Reserved1() { throw new NotSupportedException(); }
		void Microsoft.VisualStudio.CommandBars.CommandBarControl.Reserved2() { throw new NotSupportedException(); }
		void Microsoft.VisualStudio.CommandBars.CommandBarControl.Reserved3() { throw new NotSupportedException(); }
		void Microsoft.VisualStudio.CommandBars.CommandBarControl.Reserved4() { throw new NotSupportedException(); }
		void Microsoft.VisualStudio.CommandBars.CommandBarControl.Reserved5() { throw new NotSupportedException(); }
		void Microsoft.VisualStudio.CommandBars.CommandBarControl.Reserved6() { throw new NotSupportedException(); }
		void Microsoft.VisualStudio.CommandBars.CommandBarControl.Reserved7() { throw new NotSupportedException(); }
		object Microsoft.VisualStudio.CommandBars._IVsMsoOleAccDispObj.accParent { get { throw new NotSupportedException(); } }
		int Microsoft.VisualStudio.CommandBars._IVsMsoOleAccDispObj.accChildCount { get { throw new NotSupportedException(); } }
		object Microsoft.VisualStudio.CommandBars._IVsMsoOleAccDispObj.accFocus { get { throw new NotSupportedException(); } }
		object Microsoft.VisualStudio.CommandBars._IVsMsoOleAccDispObj.accSelection { get { throw new NotSupportedException(); } }
		object Microsoft.VisualStudio.CommandBars._IVsMsoOleAccDispObj.Application { get { throw new NotSupportedException(); } }
		int Microsoft.VisualStudio.CommandBars._IVsMsoOleAccDispObj.Creator { get { throw new NotSupportedException(); } }
		object Microsoft.VisualStudio.CommandBars._IVsMsoOleAccDispObj.get_accChild(object varChild) { throw new NotSupportedException(); }
		string Microsoft.VisualStudio.CommandBars._IVsMsoOleAccDispObj.get_accName(object varChild) { throw new NotSupportedException(); }
		string Microsoft.VisualStudio.CommandBars._IVsMsoOleAccDispObj.get_accValue(object varChild) { throw new NotSupportedException(); }
		string Microsoft.VisualStudio.CommandBars._IVsMsoOleAccDispObj.get_accDescription(object varChild) { throw new NotSupportedException(); }
		object Microsoft.VisualStudio.CommandBars._IVsMsoOleAccDispObj.get_accRole(object varChild) { throw new NotSupportedException(); }
		object Microsoft.VisualStudio.CommandBars._IVsMsoOleAccDispObj.get_accState(object varChild) { throw new NotSupportedException(); }
		string Microsoft.VisualStudio.CommandBars._IVsMsoOleAccDispObj.get_accHelp(object varChild) { throw new NotSupportedException(); }
		int Microsoft.VisualStudio.CommandBars._IVsMsoOleAccDispObj.get_accHelpTopic(out string pszHelpFile, object varChild) { throw new NotSupportedException(); }
		string Microsoft.VisualStudio.CommandBars._IVsMsoOleAccDispObj.get_accKeyboardShortcut(object varChild) { throw new NotSupportedException(); }
		string Microsoft.VisualStudio.CommandBars._IVsMsoOleAccDispObj.get_accDefaultAction(object varChild) { throw new NotSupportedException(); }
		void Microsoft.VisualStudio.CommandBars._IVsMsoOleAccDispObj.accSelect(int flagsSelect, object varChild) { throw new NotSupportedException(); }
		void Microsoft.VisualStudio.CommandBars._IVsMsoOleAccDispObj.accLocation(out int pxLeft, out int pyTop, out int pcxWidth, out int pcyHeight, object varChild) { throw new NotSupportedException(); }
		object Microsoft.VisualStudio.CommandBars._IVsMsoOleAccDispObj.accNavigate(int navDir, object varStart) { throw new NotSupportedException(); }
		object Microsoft.VisualStudio.CommandBars._IVsMsoOleAccDispObj.accHitTest(int xLeft, int yTop) { throw new NotSupportedException(); }
		void Microsoft.VisualStudio.CommandBars._IVsMsoOleAccDispObj.accDoDefaultAction(object varChild) { throw new NotSupportedException(); }
		void Microsoft.VisualStudio.CommandBars._IVsMsoOleAccDispObj.set_accName(object varChild, string pszName) { throw new NotSupportedException(); }
		void Microsoft.VisualStudio.CommandBars._IVsMsoOleAccDispObj.set_accValue(object varChild, string pszValue) { throw new NotSupportedException(); }
		object Microsoft.VisualStudio.CommandBars.IAccessible.accParent { get { throw new NotSupportedException(); } }
		int Microsoft.VisualStudio.CommandBars.IAccessible.accChildCount { get { throw new NotSupportedException(); } }
		object Microsoft.VisualStudio.CommandBars.IAccessible.accFocus { get { throw new NotSupportedException(); } }
		object Microsoft.VisualStudio.CommandBars.IAccessible.accSelection { get { throw new NotSupportedException(); } }
		object Microsoft.VisualStudio.CommandBars.IAccessible.get_accChild(object varChild) { throw new NotSupportedException(); }
		string Microsoft.VisualStudio.CommandBars.IAccessible.get_accName(object varChild) { throw new NotSupportedException(); }
		string Microsoft.VisualStudio.CommandBars.IAccessible.get_accValue(object varChild) { throw new NotSupportedException(); }
		string Microsoft.VisualStudio.CommandBars.IAccessible.get_accDescription(object varChild) { throw new NotSupportedException(); }
		object Microsoft.VisualStudio.CommandBars.IAccessible.get_accRole(object varChild) { throw new NotSupportedException(); }
		object Microsoft.VisualStudio.CommandBars.IAccessible.get_accState(object varChild) { throw new NotSupportedException(); }
		string Microsoft.VisualStudio.CommandBars.IAccessible.get_accHelp(object varChild) { throw new NotSupportedException(); }
		int Microsoft.VisualStudio.CommandBars.IAccessible.get_accHelpTopic(out string pszHelpFile, object varChild) { throw new NotSupportedException(); }
		string Microsoft.VisualStudio.CommandBars.IAccessible.get_accKeyboardShortcut(object varChild) { throw new NotSupportedException(); }
		string Microsoft.VisualStudio.CommandBars.IAccessible.get_accDefaultAction(object varChild) { throw new NotSupportedException(); }
		void Microsoft.VisualStudio.CommandBars.IAccessible.accSelect(int flagsSelect, object varChild) { throw new NotSupportedException(); }
		void Microsoft.VisualStudio.CommandBars.IAccessible.accLocation(out int pxLeft, out int pyTop, out int pcxWidth, out int pcyHeight, object varChild) { throw new NotSupportedException(); }
		object Microsoft.VisualStudio.CommandBars.IAccessible.accNavigate(int navDir, object varStart) { throw new NotSupportedException(); }
		object Microsoft.VisualStudio.CommandBars.IAccessible.accHitTest(int xLeft, int yTop) { throw new NotSupportedException(); }
		void Microsoft.VisualStudio.CommandBars.IAccessible.accDoDefaultAction(object varChild) { throw new NotSupportedException(); }
		void Microsoft.VisualStudio.CommandBars.IAccessible.set_accName(object varChild, string pszName) { throw new NotSupportedException(); }
		void Microsoft.VisualStudio.CommandBars.IAccessible.set_accValue(object varChild, string pszValue) { throw new NotSupportedException(); }
	}
	partial class SolutionOnDisk
	{
		/// <summary>
		/// These _Solution members throw. FindProjectItem throws rather than looking up the item,
		/// and AddFromTemplate and Remove neither add nor remove a project, unlike Visual Studio's
		/// solution object.
		/// </summary>
		EnvDTE.DTE EnvDTE._Solution.DTE { get { throw new NotSupportedException(); } }
		EnvDTE.DTE EnvDTE._Solution.Parent { get { throw new NotSupportedException(); } }
		EnvDTE.Globals EnvDTE._Solution.Globals { get { throw new NotSupportedException(); } }
		EnvDTE.AddIns EnvDTE._Solution.AddIns { get { throw new NotSupportedException(); } }
		object EnvDTE._Solution.ExtenderNames { get { throw new NotSupportedException(); } }
		string EnvDTE._Solution.ExtenderCATID { get { throw new NotSupportedException(); } }
		EnvDTE.SolutionBuild EnvDTE._Solution.SolutionBuild { get { throw new NotSupportedException(); } }
		EnvDTE.Project EnvDTE._Solution.AddFromTemplate(string FileName, string Destination, string ProjectName, bool Exclusive) { throw new NotSupportedException(); }
		void EnvDTE._Solution.Remove(EnvDTE.Project proj) { throw new NotSupportedException(); }
		string EnvDTE._Solution.get_TemplatePath(string ProjectType) { throw new NotSupportedException(); }
		object EnvDTE._Solution.get_Extender(string ExtenderName) { throw new NotSupportedException(); }
		EnvDTE.ProjectItem EnvDTE._Solution.FindProjectItem(string FileName) { throw new NotSupportedException(); }
		string EnvDTE._Solution.ProjectItemsTemplatePath(string ProjectKind) { throw new NotSupportedException(); }
	}
	partial class ProjectList
	{
		/// <summary>
		/// Parent, DTE, Properties and Kind throw on this project collection. Visual Studio returns
		/// the owner and a kind identifier for it.
		/// </summary>
		EnvDTE.DTE EnvDTE.Projects.Parent { get { throw new NotSupportedException(); } }
		EnvDTE.DTE EnvDTE.Projects.DTE { get { throw new NotSupportedException(); } }
		EnvDTE.Properties EnvDTE.Projects.Properties { get { throw new NotSupportedException(); } }
		string EnvDTE.Projects.Kind { get { throw new NotSupportedException(); } }
	}
	partial class PropertyList
	{
		/// <summary>
		/// Application, Parent and DTE throw on this property collection, where Visual Studio
		/// returns the owning objects.
		/// </summary>
		object EnvDTE.Properties.Application { get { throw new NotSupportedException(); } }
		object EnvDTE.Properties.Parent { get { throw new NotSupportedException(); } }
		EnvDTE.DTE EnvDTE.Properties.DTE { get { throw new NotSupportedException(); } }
	}
	partial class NamedProperty
	{
		/// <summary>
		/// These Property members throw. let_Value throws rather than setting the property's value,
		/// and the indexed getter and setter store or return nothing, unlike Visual Studio.
		/// </summary>
		short EnvDTE.Property.NumIndices { get { throw new NotSupportedException(); } }
		object EnvDTE.Property.Application { get { throw new NotSupportedException(); } }
		EnvDTE.Properties EnvDTE.Property.Parent { get { throw new NotSupportedException(); } }
		EnvDTE.Properties EnvDTE.Property.Collection { get { throw new NotSupportedException(); } }
		object EnvDTE.Property.Object { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		EnvDTE.DTE EnvDTE.Property.DTE { get { throw new NotSupportedException(); } }
		void EnvDTE.Property.let_Value(object lppvReturn) { throw new NotSupportedException(); }
		object EnvDTE.Property.get_IndexedValue(object Index1, object Index2, object Index3, object Index4) { throw new NotSupportedException(); }
		void EnvDTE.Property.set_IndexedValue(object Index1, object Index2, object Index3, object Index4, object Val) { throw new NotSupportedException(); }
	}
	partial class ProjectOnDisk
	{
		/// <summary>
		/// Each Project member listed here throws. Save and SaveAs write nothing to disk, and
		/// reading IsDirty, Saved, CodeModel or ConfigurationManager fails. Visual Studio returns
		/// project state for these and performs the saves.
		/// </summary>
		bool EnvDTE.Project.IsDirty { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		EnvDTE.Projects EnvDTE.Project.Collection { get { throw new NotSupportedException(); } }
		EnvDTE.DTE EnvDTE.Project.DTE { get { throw new NotSupportedException(); } }
		object EnvDTE.Project.ExtenderNames { get { throw new NotSupportedException(); } }
		string EnvDTE.Project.ExtenderCATID { get { throw new NotSupportedException(); } }
		bool EnvDTE.Project.Saved { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		EnvDTE.ConfigurationManager EnvDTE.Project.ConfigurationManager { get { throw new NotSupportedException(); } }
		EnvDTE.Globals EnvDTE.Project.Globals { get { throw new NotSupportedException(); } }
		EnvDTE.ProjectItem EnvDTE.Project.ParentProjectItem { get { throw new NotSupportedException(); } }
		EnvDTE.CodeModel EnvDTE.Project.CodeModel { get { throw new NotSupportedException(); } }
		void EnvDTE.Project.SaveAs(string NewFileName) { throw new NotSupportedException(); }
		object EnvDTE.Project.get_Extender(string ExtenderName) { throw new NotSupportedException(); }
		void EnvDTE.Project.Save(string FileName) { throw new NotSupportedException(); }
		void EnvDTE.Project.Delete() { throw new NotSupportedException(); }
	}
	partial class ItemList
	{
		/// <summary>
		/// AddFromFile, AddFromTemplate, AddFromDirectory, AddFolder and AddFromFileCopy throw
		/// instead of adding items to the project as Visual Studio does. Parent, Kind and
		/// ContainingProject throw too.
		/// </summary>
		object EnvDTE.ProjectItems.Parent { get { throw new NotSupportedException(); } }
		EnvDTE.DTE EnvDTE.ProjectItems.DTE { get { throw new NotSupportedException(); } }
		string EnvDTE.ProjectItems.Kind { get { throw new NotSupportedException(); } }
		EnvDTE.Project EnvDTE.ProjectItems.ContainingProject { get { throw new NotSupportedException(); } }
		EnvDTE.ProjectItem EnvDTE.ProjectItems.AddFromFile(string FileName) { throw new NotSupportedException(); }
		EnvDTE.ProjectItem EnvDTE.ProjectItems.AddFromTemplate(string FileName, string Name) { throw new NotSupportedException(); }
		EnvDTE.ProjectItem EnvDTE.ProjectItems.AddFromDirectory(string Directory) { throw new NotSupportedException(); }
		EnvDTE.ProjectItem EnvDTE.ProjectItems.AddFolder(string Name, string Kind) { throw new NotSupportedException(); }
		EnvDTE.ProjectItem EnvDTE.ProjectItems.AddFromFileCopy(string FilePath) { throw new NotSupportedException(); }
	}
	partial class ItemOnDisk
	{
		/// <summary>
		/// Every ProjectItem member listed here throws. That includes FileCount, get_FileNames,
		/// Open, Save, Remove and Delete, which in Visual Studio report the item's files or open,
		/// save or remove it.
		/// </summary>
		short EnvDTE.ProjectItem.FileCount { get { throw new NotSupportedException(); } }
		EnvDTE.ProjectItems EnvDTE.ProjectItem.Collection { get { throw new NotSupportedException(); } }
		EnvDTE.DTE EnvDTE.ProjectItem.DTE { get { throw new NotSupportedException(); } }
		string EnvDTE.ProjectItem.Kind { get { throw new NotSupportedException(); } }
		object EnvDTE.ProjectItem.Object { get { throw new NotSupportedException(); } }
		object EnvDTE.ProjectItem.ExtenderNames { get { throw new NotSupportedException(); } }
		string EnvDTE.ProjectItem.ExtenderCATID { get { throw new NotSupportedException(); } }
		bool EnvDTE.ProjectItem.Saved { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		EnvDTE.ConfigurationManager EnvDTE.ProjectItem.ConfigurationManager { get { throw new NotSupportedException(); } }
		EnvDTE.FileCodeModel EnvDTE.ProjectItem.FileCodeModel { get { throw new NotSupportedException(); } }
		EnvDTE.Document EnvDTE.ProjectItem.Document { get { throw new NotSupportedException(); } }
		EnvDTE.Project EnvDTE.ProjectItem.SubProject { get { throw new NotSupportedException(); } }
		EnvDTE.Project EnvDTE.ProjectItem.ContainingProject { get { throw new NotSupportedException(); } }
		string EnvDTE.ProjectItem.get_FileNames(short index) { throw new NotSupportedException(); }
		bool EnvDTE.ProjectItem.SaveAs(string NewFileName) { throw new NotSupportedException(); }
		bool EnvDTE.ProjectItem.get_IsOpen(string ViewKind) { throw new NotSupportedException(); }
		EnvDTE.Window EnvDTE.ProjectItem.Open(string ViewKind) { throw new NotSupportedException(); }
		void EnvDTE.ProjectItem.Remove() { throw new NotSupportedException(); }
		void EnvDTE.ProjectItem.ExpandView() { throw new NotSupportedException(); }
		object EnvDTE.ProjectItem.get_Extender(string ExtenderName) { throw new NotSupportedException(); }
		void EnvDTE.ProjectItem.Save(string FileName) { throw new NotSupportedException(); }
		void EnvDTE.ProjectItem.Delete() { throw new NotSupportedException(); }
	}
	partial class LangProject
	{
		/// <summary>
		/// The VSProject2 members throw, for example Refresh, Imports and GetUniqueFilename. Visual
		/// Studio returns project data and performs these operations.
		/// </summary>
		VSLangProj.BuildManager VSLangProj80.VSProject2.BuildManager { get { throw new NotSupportedException(); } }
		EnvDTE.DTE VSLangProj80.VSProject2.DTE { get { throw new NotSupportedException(); } }
		EnvDTE.ProjectItem VSLangProj80.VSProject2.WebReferencesFolder { get { throw new NotSupportedException(); } }
		string VSLangProj80.VSProject2.TemplatePath { get { throw new NotSupportedException(); } }
		bool VSLangProj80.VSProject2.WorkOffline { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		VSLangProj.Imports VSLangProj80.VSProject2.Imports { get { throw new NotSupportedException(); } }
		VSLangProj.VSProjectEvents VSLangProj80.VSProject2.Events { get { throw new NotSupportedException(); } }
		object VSLangProj80.VSProject2.PublishManager { get { throw new NotSupportedException(); } }
		VSLangProj80.VSProjectEvents2 VSLangProj80.VSProject2.Events2 { get { throw new NotSupportedException(); } }
		EnvDTE.ProjectItem VSLangProj80.VSProject2.CreateWebReferencesFolder() { throw new NotSupportedException(); }
		EnvDTE.ProjectItem VSLangProj80.VSProject2.AddWebReference(string bstrUrl) { throw new NotSupportedException(); }
		void VSLangProj80.VSProject2.Refresh() { throw new NotSupportedException(); }
		void VSLangProj80.VSProject2.CopyProject(string bstrDestFolder, string bstrDestUNCPath, VSLangProj.prjCopyProjectOption copyProjectOption, string bstrUsername, string bstrPassword) { throw new NotSupportedException(); }
		void VSLangProj80.VSProject2.Exec(VSLangProj.prjExecCommand command, int bSuppressUI, object varIn, out object pVarOut) { throw new NotSupportedException(); }
		void VSLangProj80.VSProject2.GenerateKeyPairFiles(string strPublicPrivateFile, string strPublicOnlyFile) { throw new NotSupportedException(); }
		string VSLangProj80.VSProject2.GetUniqueFilename(object pDispatch, string bstrRoot, string bstrDesiredExt) { throw new NotSupportedException(); }
		/// <summary>
		/// The older VSProject interface repeats the VSProject2 members above and throws in the
		/// same way.
		/// </summary>
		VSLangProj.BuildManager VSLangProj.VSProject.BuildManager { get { throw new NotSupportedException(); } }
		EnvDTE.DTE VSLangProj.VSProject.DTE { get { throw new NotSupportedException(); } }
		EnvDTE.ProjectItem VSLangProj.VSProject.WebReferencesFolder { get { throw new NotSupportedException(); } }
		string VSLangProj.VSProject.TemplatePath { get { throw new NotSupportedException(); } }
		bool VSLangProj.VSProject.WorkOffline { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		VSLangProj.Imports VSLangProj.VSProject.Imports { get { throw new NotSupportedException(); } }
		VSLangProj.VSProjectEvents VSLangProj.VSProject.Events { get { throw new NotSupportedException(); } }
		EnvDTE.ProjectItem VSLangProj.VSProject.CreateWebReferencesFolder() { throw new NotSupportedException(); }
		EnvDTE.ProjectItem VSLangProj.VSProject.AddWebReference(string bstrUrl) { throw new NotSupportedException(); }
		void VSLangProj.VSProject.Refresh() { throw new NotSupportedException(); }
		void VSLangProj.VSProject.CopyProject(string bstrDestFolder, string bstrDestUNCPath, VSLangProj.prjCopyProjectOption copyProjectOption, string bstrUsername, string bstrPassword) { throw new NotSupportedException(); }
		void VSLangProj.VSProject.Exec(VSLangProj.prjExecCommand command, int bSuppressUI, object varIn, out object pVarOut) { throw new NotSupportedException(); }
		void VSLangProj.VSProject.GenerateKeyPairFiles(string strPublicPrivateFile, string strPublicOnlyFile) { throw new NotSupportedException(); }
		string VSLangProj.VSProject.GetUniqueFilename(object pDispatch, string bstrRoot, string bstrDesiredExt) { throw new NotSupportedException(); }
	}
	partial class ReferenceList
	{
		/// <summary>
		/// Find, Add, AddActiveX and AddProject throw here. Visual Studio looks up a reference or
		/// adds one and returns it.
		/// </summary>
		EnvDTE.DTE VSLangProj.References.DTE { get { throw new NotSupportedException(); } }
		object VSLangProj.References.Parent { get { throw new NotSupportedException(); } }
		EnvDTE.Project VSLangProj.References.ContainingProject { get { throw new NotSupportedException(); } }
		VSLangProj.Reference VSLangProj.References.Find(string bstrIdentity) { throw new NotSupportedException(); }
		VSLangProj.Reference VSLangProj.References.Add(string bstrPath) { throw new NotSupportedException(); }
		VSLangProj.Reference VSLangProj.References.AddActiveX(string bstrTypeLibGuid, int lMajorVer, int lMinorVer, int lLocaleId, string bstrWrapperTool) { throw new NotSupportedException(); }
		VSLangProj.Reference VSLangProj.References.AddProject(EnvDTE.Project pProject) { throw new NotSupportedException(); }
	}
	partial class AssemblyRef
	{
		/// <summary>
		/// Each Reference member here throws, so version numbers, Path, Identity and CopyLocal
		/// cannot be read, and Remove leaves the reference in place. Visual Studio returns the
		/// reference's details and removes it on request.
		/// </summary>
		EnvDTE.DTE VSLangProj.Reference.DTE { get { throw new NotSupportedException(); } }
		VSLangProj.References VSLangProj.Reference.Collection { get { throw new NotSupportedException(); } }
		EnvDTE.Project VSLangProj.Reference.ContainingProject { get { throw new NotSupportedException(); } }
		VSLangProj.prjReferenceType VSLangProj.Reference.Type { get { throw new NotSupportedException(); } }
		string VSLangProj.Reference.Identity { get { throw new NotSupportedException(); } }
		string VSLangProj.Reference.Path { get { throw new NotSupportedException(); } }
		string VSLangProj.Reference.Description { get { throw new NotSupportedException(); } }
		string VSLangProj.Reference.Culture { get { throw new NotSupportedException(); } }
		int VSLangProj.Reference.MajorVersion { get { throw new NotSupportedException(); } }
		int VSLangProj.Reference.MinorVersion { get { throw new NotSupportedException(); } }
		int VSLangProj.Reference.RevisionNumber { get { throw new NotSupportedException(); } }
		int VSLangProj.Reference.BuildNumber { get { throw new NotSupportedException(); } }
		EnvDTE.Project VSLangProj.Reference.SourceProject { get { throw new NotSupportedException(); } }
		bool VSLangProj.Reference.CopyLocal { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
		object VSLangProj.Reference.ExtenderNames { get { throw new NotSupportedException(); } }
		string VSLangProj.Reference.ExtenderCATID { get { throw new NotSupportedException(); } }
		void VSLangProj.Reference.Remove() { throw new NotSupportedException(); }
		object VSLangProj.Reference.get_Extender(string ExtenderName) { throw new NotSupportedException(); }
	}
}
