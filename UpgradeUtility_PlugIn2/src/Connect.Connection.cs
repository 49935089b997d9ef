using System;
using EnvDTE;
using EnvDTE80;
using Extensibility;
using Microsoft.VisualStudio.CommandBars;

namespace UpgradeUtility_PlugIn2
{
	public partial class Connect
	{
		/// <summary>Implements the OnConnection method of the IDTExtensibility2 interface. Receives notification that the Add-in is being loaded.</summary>
		/// <param term='application'>Root object of the host application.</param>
		/// <param term='connectMode'>Describes how the Add-in is being loaded.</param>
		/// <param term='addInInst'>Object representing this Add-in.</param>
		/// <seealso class='IDTExtensibility2' />
		public void OnConnection(object application, ext_ConnectMode connectMode, object addInInst, ref Array custom)
		{
			applicationObject = (DTE2)application;
			addInInstance = (AddIn)addInInst;
			// The command and its Tools menu entry are registered once, when the host sets the
			// add-in's user interface up; the host keeps them afterwards.
			if (connectMode == ext_ConnectMode.ext_cm_UISetup)
			{
				object[] contextGUIDS = new object[] { };
				Commands2 commands = (Commands2)applicationObject.Commands;
				CommandBar menuBar = ((CommandBars)applicationObject.CommandBars)["MenuBar"];
				CommandBarPopup toolsPopup = (CommandBarPopup)menuBar.Controls["Tools"];
				try
				{
					string title = m_ResourceManager.GetString("ProductTitle");
					Command command = commands.AddNamedCommand2(addInInstance, "UpgradeUtility_PlugIn2", title, title, true, 59, ref contextGUIDS,
						(int)vsCommandStatus.vsCommandStatusSupported + (int)vsCommandStatus.vsCommandStatusEnabled,
						(int)vsCommandStyle.vsCommandStylePictAndText, vsCommandControlType.vsCommandControlTypeButton);
					command.AddControl(toolsPopup.CommandBar, 1);
				}
				catch (ArgumentException)
				{
					// The command exists already.
				}
			}
		}
	}
}
