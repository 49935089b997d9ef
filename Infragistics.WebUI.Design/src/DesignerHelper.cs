/*
 * Gives a control designer access to the surrounding web forms document. One part drives the
 * Visual Studio automation model through reflection, either to show the HTML source and select
 * text or to read the active document's path. Another part reads and rewrites the page's client
 * scripts through the root designer, which is looked up through the component's site and designer
 * host on every call. Scripts are read into ScriptNodeCollection and ScriptNode wrappers that copy
 * each ClientScriptItem. Writes go straight to the root designer and merge new script into one
 * block under a fixed ID.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Web.UI;
using System.Web.UI.Design;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using Infragistics.WebUI;

namespace Infragistics.WebUI.Design
{
	/// <summary>
	/// Summary description for DesignerHelper.
	/// </summary>
	public class DesignerHelper
	{
		/// <summary>
		/// Class id that GetActiveDocumentPath passes to Type.GetTypeFromCLSID to find the
		/// automation type it requests as a service.
		/// </summary>
		readonly static Guid DesignTimeEnvironmentCLSID = new Guid(0x04a72314, 0x32E9, 0x48e2, 0x9B, 0x87, 0xA6, 0x36, 0x03, 0x45, 0x4F, 0x3E);
		private ControlDesigner designer;
		private WebFormsReferenceManager manager;
		private readonly char[] lineBreakingChars = new char[] { '\r', '\n' };
		/// <summary>
		/// All script added by AddScriptBlockToDocument goes into a single client script item with
		/// this ID, wrapped between the two marker strings below.
		/// </summary>
		private const string CLIENT_SCRIPT_ID = "Infragistics";
		private const string SCRIPT_BLOCK_START = "\n<!--\n";
		private const string SCRIPT_BLOCK_END = "// -->\n";
		protected internal DesignerHelper( ControlDesigner designer, WebFormsReferenceManager manager )
		{
			this.designer = designer;
			this.manager = manager;
		}

		/// <summary>
		/// Returns null, not a helper, when there is no designer, so callers must check the result.
		/// </summary>
		public static DesignerHelper GetIntegrationHelper(ControlDesigner designer, WebFormsReferenceManager manager)
		{
			if (designer != null)
			{
				return new DesignerHelper(designer, manager);
			}
			return null;
		}

		/// <summary>
		/// Tried using the IWebFormsDocumentManager to get a handle to the document manager and come 
		/// up with ways to get document strings back and forth but turned out that the way to do this
		/// would be to use the DTE automation objects to do this instead.
		/// </summary>
		/// <param name="provider"></param>
		/// <param name="function"></param>
		/// <param name="comment"></param>
		internal static void SwitchToHtmlViewAndSelectFunction(IServiceProvider provider, string function, string comment)
		{
			BindingFlags getProperty = BindingFlags.Public | BindingFlags.Instance | BindingFlags.GetProperty;
			BindingFlags invokeMethod = BindingFlags.Public | BindingFlags.Instance | BindingFlags.InvokeMethod;

			// The automation assembly is loaded by partial name and every member is reached
			// through reflection; the method returns quietly when the assembly, the DTE service,
			// the active document, its window or the window's object cannot be found.
			Assembly envdte = Assembly.LoadWithPartialName("envdte");

			if (envdte == null)
			{
				return;
			}
			object dte = provider.GetService(envdte.GetType("EnvDTE.DTE"));

			if (dte != null)
			{
				Type dteType = envdte.GetType("EnvDTE.DTE");

				object activeDocument = null;
				if (dteType != null)
				{
					activeDocument = dteType.InvokeMember("ActiveDocument", getProperty, null, dte, new object[] { });
				}

				if (activeDocument != null)
				{
					dteType = envdte.GetType("EnvDTE.Document");
					object window = null;
					if (dteType != null)
					{
						window = dteType.InvokeMember("ActiveWindow", getProperty, null, activeDocument, new object[] { });
					}

					if (window != null)
					{
						dteType = envdte.GetType("EnvDTE.Window");
						object windowObject = null;
						if (dteType != null)
						{
							windowObject = dteType.InvokeMember("Object", getProperty, null, window, new object[] { });
						}

						if (windowObject != null)
						{
							dteType = envdte.GetType("EnvDTE.vsHTMLTabs");
							Enum tabsValue = null;
							if (dteType != null)
							{
								tabsValue = envdte.CreateInstance("EnvDTE.vsHTMLTabs", false) as Enum;
							}

							// The created enum instance serves only as a null check that the type
							// can be used; the value actually assigned is parsed by name on the
							// next line.
							if (tabsValue == null)
							{
								return;
							}
							object tab = Enum.Parse(dteType, "vsHTMLTabsSource", false);

							dteType = envdte.GetType("EnvDTE.HTMLWindow");
					
							if (dteType != null)
							{
								dteType.GetProperty("CurrentTab").SetValue(windowObject, tab, new object[] {});
							}

							dteType = envdte.GetType("EnvDTE.Document");
							object o = dteType.GetProperty("Selection").GetValue(activeDocument, new object[] {});

							if (o != null)
							{
								dteType = envdte.GetType("EnvDTE.TextSelection");
								if (dteType == null)
								{
									return;
								}
								dteType.InvokeMember("MoveToLineAndOffset", BindingFlags.InvokeMethod, null, o, new object[] {1, 1, false});
								dteType.InvokeMember("FindText", BindingFlags.InvokeMethod, null, o, new object[] {function, 0});
								dteType.InvokeMember("Collapse", BindingFlags.InvokeMethod, null, o, new object[] { });
								dteType.InvokeMember("FindText", BindingFlags.InvokeMethod, null, o, new object[] {comment, 0});

								dteType = envdte.GetType("EnvDTE.HTMLWindow");
								object htmlEditor = dteType.InvokeMember("Parent", getProperty, null, windowObject, new object[] { });

								dteType = envdte.GetType("EnvDTE.Window");
								if (htmlEditor != null)
								{
									// Activating the HTML window's parent brings the editor to the
									// front with the found text selected.
									dteType.InvokeMember("Activate", invokeMethod, null, htmlEditor, new object[] { });
								}
							}
						}
					}
				}
			}
		}

		private WebFormsReferenceManager getManager()
		{
			return this.manager;
		}

		internal void AddScriptBlockToDocument(string block)
		{
			WebFormsRootDesigner rootDesigner = this.GetRootDesigner();
			if (null != rootDesigner)
			{
				//Interesting that the root designer will not show the clientscripts in
				//the document so there is no way that the framework can tell if one exists yet
				//to tell whether to update one or to create a new one.  so code is currently
				//manually going through and finding what it needs and then calling addClientScriptItem
				ClientScriptItemCollection clientScriptItems = rootDesigner.GetClientScriptsInDocument();
				ClientScriptItem myScript = null;
				if (null != clientScriptItems)
				{
					foreach (ClientScriptItem item in clientScriptItems)
					{
						if (item.Id == CLIENT_SCRIPT_ID)
						{
							myScript = item;
							break;
						}
					}
				}

				{
					string text = "";
					if (null != myScript)
					{
						if (null != myScript.Text)
						{
							// Every occurrence of the start and end markers is removed, not just
							// the outer pair, so the old body can be wrapped again; the old item
							// is then removed so that only one item with this ID remains.
							text = myScript.Text.Replace(SCRIPT_BLOCK_START, "").Replace(SCRIPT_BLOCK_END, "");
						}
						rootDesigner.RemoveClientScriptFromDocument(CLIENT_SCRIPT_ID);
					}

					{
						{
							// Each call appends to the existing body. Example: with no existing
							// item and block "f();", the text is the start marker, CRLF, f();,
							// CRLF, then the end marker; a second call with "g();" keeps that body
							// and adds CRLF, g(); and CRLF, which leaves a blank line between the
							// two.
							string fullText = SCRIPT_BLOCK_START + text + "\r\n" + block + "\r\n" + SCRIPT_BLOCK_END;

							ClientScriptItem item = new ClientScriptItem(fullText, string.Empty, string.Empty, "text/javascript", DesignerHelper.CLIENT_SCRIPT_ID);

							rootDesigner.AddClientScriptToDocument(item);
						}
					}
				}
			}
		}

		internal void AddScriptElement(ScriptNode node, string text)
		{
		}

		private WebFormsRootDesigner GetRootDesigner()
		{
			// Each link, from designer to component, site, designer host and root component, is
			// checked; a null anywhere, or a root designer that is not a WebFormsRootDesigner,
			// gives null.
			if (null != this.designer && null != this.designer.Component
				&& null != this.designer.Component.Site)
			{
				IDesignerHost host = this.designer.Component.Site.GetService(typeof(IDesignerHost)) as IDesignerHost;
				if (null != host && null != host.RootComponent)
				{
					return host.GetDesigner(host.RootComponent) as WebFormsRootDesigner;
				}
			}
			return null;
		}

		internal ScriptNodeCollection GetScriptNodes()
		{		
			WebFormsRootDesigner root = this.GetRootDesigner();
			// A null root here, or a null script item collection in the factory, makes the result
			// null rather than an empty collection.
			if (null == root)
			{
				return null;
			}
		
			ClientScriptItemCollection clientScriptItems = root.GetClientScriptsInDocument();
			return ScriptNodeCollection.CreateScriptNodeCollectionFromClientScriptItemCollection(clientScriptItems, root);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public static string GetActiveDocumentPath(IServiceProvider provider)
		{
			BindingFlags getProperty = BindingFlags.Public | BindingFlags.Instance | BindingFlags.GetProperty;
			// GetTypeFromCLSID is called with throwOnError false, so an unregistered class id
			// gives null and the method returns string.Empty.
			Guid envClassId = DesignTimeEnvironmentCLSID;
			Type dteType = Type.GetTypeFromCLSID(envClassId, false);

			if (null != dteType)
			{
				object dte = provider.GetService(dteType);
				if (null != dte)
				{
					object activeDocument = dteType.InvokeMember("ActiveDocument", getProperty, null, dte, new object[] { });

					if (null != activeDocument)
					{
						// Path is read by reflection on the document's runtime type; a value that
						// is not a string comes back as null, so callers can receive null as well
						// as an empty string.
						object path = activeDocument.GetType().InvokeMember("Path", getProperty, null, activeDocument, new object[] { });
						return path as string;
					}
				}
			}
			return string.Empty;
		}
	}

	#region ScriptNodeCollection Class
	/// <summary>
	/// Wraps the client script items of one root designer as ScriptNode objects, each of which
	/// points back to this collection.
	/// </summary>
	internal class ScriptNodeCollection : CollectionBase
	{
		private ClientScriptItemCollection clientScriptItemCollection;
		private WebFormsRootDesigner root;
		private ScriptNodeCollection( ClientScriptItemCollection clientScriptItemCollection, WebFormsRootDesigner root)
		{
			this.clientScriptItemCollection = clientScriptItemCollection;
			this.root = root;
		}

		internal WebFormsRootDesigner RootDesigner
		{
			get { return this.root; }
		}

		internal ClientScriptItemCollection ClientScriptItemCollection
		{
			get { return this.clientScriptItemCollection; }
			set { this.clientScriptItemCollection = value; }
		}

		internal static ScriptNodeCollection CreateScriptNodeCollectionFromClientScriptItemCollection(ClientScriptItemCollection clientScriptItems, WebFormsRootDesigner root)
		{
			// Both inputs are required; a missing one gives null instead of an empty collection.
			if (null == clientScriptItems || null == root)
			{
				return null;
			}

			ScriptNodeCollection scriptNodeCollection = new ScriptNodeCollection(clientScriptItems, root);

			foreach (ClientScriptItem scriptItem in clientScriptItems)
			{
				scriptNodeCollection.Add(ScriptNode.CreateScriptNodeFromClientScriptItem(scriptItem));
			}

			return scriptNodeCollection;
		}

		internal ScriptNode this[int index]
		{
			get 
			{
				if (index >=0 && index < this.Count)
				{
					return this.InnerList[index] as ScriptNode;
				}
				return null;
			}
		}

		internal ScriptNode Add(ScriptNode node)
		{
			// Adding through InnerList skips CollectionBase's OnInsert and OnValidate hooks; the
			// node's ParentCollection is then set to this collection.
			this.InnerList.Add(node);
			node.ParentCollection = this;
			return node;
		}
	}
	#endregion // ScriptNodeCollection Class
	
	#region ScriptNode Class
	internal class ScriptNode
	{
		private ClientScriptItem clientScriptItem;
		private string language;
		private string text;
		private string src;
		private ScriptNodeCollection parentCollection;
		private string type = "text/javascript";

		internal ScriptNodeCollection ParentCollection
		{
			get { return this.parentCollection; }
			set { this.parentCollection = value; }
		}

		internal ClientScriptItem Node
		{
			get { return this.clientScriptItem; }
		}

		internal string Language
		{
			get { return this.language; }
			set { this.language = value; }
		}
		internal bool IsImportNode
		{
			// A script counts as an import when its source is non-empty, regardless of its text.
			get { return null != this.src && this.src.Length > 0;  }

		}

		protected internal string Text
		{
			get 
			{ 
				return this.text;
			}
			set 
			{
				this.text = value;
			}
		}

		internal string Source
		{
			get { return this.src; }
			set { this.src = value; }
		}

		internal string Type
		{
			get { return type; }
			set { type = value; }
		}

		protected internal ScriptNode(ClientScriptItem node, string text)
		{
			this.clientScriptItem = node;
			this.text = text;
		}

		internal static ScriptNode CreateScriptNodeFromClientScriptItem(ClientScriptItem item)
		{
			// Text is set through the constructor and the other fields are copied afterwards; the
			// item's type replaces the text/javascript default even when that type is null.
			ScriptNode node = new ScriptNode(item, item.Text);
			node.src = item.Source;
			node.type = item.Type;
			node.language = item.Language;
			return node;
		}
	}
	#endregion //ScriptNode Class
}
