// Stand-in for Visual Studio as the add-in sees it: implements the EnvDTE/EnvDTE80 interfaces of the
// NuGet packages over a solution folder on disk. Only the members the add-in calls do work; the
// others throw NotSupportedException (Unsupported.cs). Source control is a set of bound files kept
// here: a bound file is read-only until it is checked out.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using EnvDTE;
using EnvDTE80;
using Microsoft.VisualStudio.CommandBars;

namespace VisualStudio
{
	/// <summary>The application object handed to an add-in's OnConnection.</summary>
	public partial class Dte : DTE2
	{
		private readonly HostWindow mainWindow;
		private readonly SolutionOnDisk solution;
		private readonly SccState sourceControl = new SccState();
		private readonly CommandTable commands;
		private readonly MenuBars commandBars = new MenuBars();

		/// <param name="owner">The window the add-in's dialogs belong to (null for none).</param>
		public Dte(IWin32Window owner)
		{
			mainWindow = new HostWindow(owner);
			solution = new SolutionOnDisk(this);
			commands = new CommandTable();
		}

		public Window MainWindow => mainWindow;
		public Solution Solution => solution;
		public SourceControl SourceControl => sourceControl;
		public Commands Commands => commands;
		public object CommandBars => commandBars;

		/// <summary>Binds files to source control: they become read-only until checked out.</summary>
		public void BindToSourceControl(params string[] files)
		{
			foreach (string file in files)
			{
				sourceControl.Bound.Add(Path.GetFullPath(file));
				File.SetAttributes(file, File.GetAttributes(file) | FileAttributes.ReadOnly);
			}
		}

		public object GetObject(string Name)
		{
			if (Name == "WebPackage")
				return new WebPackage(solution);
			throw new ArgumentException("No object named " + Name);
		}
	}

	public partial class HostWindow : Window
	{
		private readonly IWin32Window owner;
		public HostWindow(IWin32Window owner) { this.owner = owner; }
		public object Object => owner;
	}

	public partial class SccState : SourceControl
	{
		internal readonly HashSet<string> Bound = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
		private readonly HashSet<string> checkedOut = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

		public bool IsItemUnderSCC(string ItemName) => Bound.Contains(Path.GetFullPath(ItemName));
		public bool IsItemCheckedOut(string ItemName) => checkedOut.Contains(Path.GetFullPath(ItemName));

		public bool CheckOutItem(string ItemName)
		{
			string path = Path.GetFullPath(ItemName);
			if (!Bound.Contains(path) || !File.Exists(path))
				return false;
			File.SetAttributes(path, File.GetAttributes(path) & ~FileAttributes.ReadOnly);
			checkedOut.Add(path);
			return true;
		}

		public bool CheckOutItems(ref object[] ItemNames)
		{
			bool all = true;
			foreach (object name in ItemNames)
				all &= CheckOutItem(name.ToString());
			return all;
		}
	}

	/// <summary>The add-in as the host knows it: ProgID is the full name of its Connect class.</summary>
	public partial class HostAddIn : AddIn
	{
		public HostAddIn(string progId) { ProgID = progId; }
		public string ProgID { get; }
	}

	/// <summary>Named commands; an add-in's command is called ProgID.Name.</summary>
	public partial class CommandTable : Commands2
	{
		private readonly List<NamedCommand> list = new List<NamedCommand>();

		public int Count => list.Count;
		public IEnumerator GetEnumerator() => list.GetEnumerator();

		public Command Item(object index, int ID = -1)
		{
			if (index is int i)
				return list[i - 1];
			foreach (NamedCommand command in list)
				if (command.Name == (string)index)
					return command;
			throw new ArgumentException("No command named " + index);
		}

		public Command AddNamedCommand2(AddIn AddInInstance, string Name, string ButtonText, string Tooltip, bool MSOButton, object Bitmap, ref object[] ContextUIGUIDs, int vsCommandStatusValue, int CommandStyleFlags, vsCommandControlType ControlType)
		{
			string fullName = AddInInstance.ProgID + "." + Name;
			foreach (NamedCommand command in list)
				if (command.Name == fullName)
					throw new ArgumentException("A command named " + fullName + " already exists.");
			NamedCommand added = new NamedCommand(fullName, ButtonText, Tooltip);
			list.Add(added);
			return added;
		}
	}

	public partial class NamedCommand : Command
	{
		public NamedCommand(string name, string buttonText, string tooltip) { Name = name; ButtonText = buttonText; Tooltip = tooltip; }
		public string Name { get; }
		public string ButtonText { get; }
		public string Tooltip { get; }

		/// <summary>Puts a button for the command on a command bar, 1-based position.</summary>
		public object AddControl(object Owner, int Position = 1)
		{
			MenuControls controls = (MenuControls)((CommandBar)Owner).Controls;
			MenuButton button = new MenuButton(ButtonText, this);
			controls.List.Insert(Math.Min(Math.Max(Position - 1, 0), controls.List.Count), button);
			return button;
		}
	}

	/// <summary>The command bars: a "MenuBar" whose "Tools" popup holds the add-ins' buttons.</summary>
	public partial class MenuBars : Microsoft.VisualStudio.CommandBars.CommandBars
	{
		private readonly List<MenuBar> bars = new List<MenuBar>();

		public MenuBars()
		{
			MenuBar menuBar = new MenuBar("MenuBar");
			menuBar.Items.List.Add(new MenuPopup("Tools"));
			bars.Add(menuBar);
		}

		public int Count => bars.Count;
		public IEnumerator GetEnumerator() => bars.GetEnumerator();

		public CommandBar this[object Index]
		{
			get
			{
				if (Index is int i)
					return bars[i - 1];
				return bars.Find(bar => bar.Name == (string)Index) ?? throw new ArgumentException("No command bar named " + Index);
			}
		}
	}

	public partial class MenuBar : CommandBar
	{
		internal readonly MenuControls Items = new MenuControls();
		public MenuBar(string name) { Name = name; }
		public string Name { get; set; }
		public CommandBarControls Controls => Items;
	}

	public partial class MenuControls : CommandBarControls
	{
		internal readonly List<CommandBarControl> List = new List<CommandBarControl>();
		public int Count => List.Count;
		public IEnumerator GetEnumerator() => List.GetEnumerator();

		public CommandBarControl this[object Index]
		{
			get
			{
				if (Index is int i)
					return List[i - 1];
				return List.Find(control => control.Caption == (string)Index) ?? throw new ArgumentException("No control named " + Index);
			}
		}
	}

	public partial class MenuPopup : CommandBarPopup
	{
		private readonly MenuBar bar;
		public MenuPopup(string caption) { Caption = caption; bar = new MenuBar(caption); }
		public string Caption { get; set; }
		public CommandBar CommandBar => bar;
		public CommandBarControls Controls => bar.Controls;
	}

	/// <summary>A button that runs a named command.</summary>
	public partial class MenuButton : CommandBarControl
	{
		public MenuButton(string caption, NamedCommand command) { Caption = caption; Command = command; }
		public string Caption { get; set; }
		public NamedCommand Command { get; }
	}
}
