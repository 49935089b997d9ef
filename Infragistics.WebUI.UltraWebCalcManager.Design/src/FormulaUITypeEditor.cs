/*
 * Implements a modal property-grid editor for the formula of a component that implements
 * IFormulaProvider. EditValue first makes sure the component has a calc manager, binding unbound
 * calc participants if needed. It then takes the manager's IDesignInfo and shows a
 * FormulaBuilderDialog that is given this editor. The static helpers fill UltraTree controls and
 * toolbar popup menus from that IDesignInfo: operands come from its recursive reference tree,
 * labelled with names relative to the edited reference, and functions are grouped by category.
 * Menu tool keys come from the shared nextToolKey counter, which PopulateOperandsMenu resets.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using System.Text;
using System.IO;
using System.Reflection;

using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinToolbars;

using Infragistics.WebUI.CalcEngine;
using Infragistics.WebUI.UltraWebCalcManager;
using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.UltraWebCalcManager.Design
{
	/// <summary>
	/// UI type editor for editing formulas.
	/// </summary>
	public class FormulaUITypeEditor : UITypeEditor
	{
		internal static readonly string DESIGNER_REG_KEY = @"Software\Infragistics\UltraWinCalcManager\DesignerDialog";

		internal static TreeStateManager formulaBuilderOperandsTreeStateManager=null;
		internal static TreeStateManager formulaBuilderFunctionTreeStateManager=null;
		internal static TreeStateManager functionBuilderOperandsTreeStateManager=null;

		/// <summary>
		/// Localized names of the "All" and "Unassigned" pseudo-categories. The function tree and
		/// menu builders create these two entries themselves and skip any category string equal to
		/// either name, so neither appears twice.
		/// </summary>
		internal static readonly string FunctionAllCategoryName = SR.GetString("FunctionCategories_All");
		internal static readonly string FunctionUnassignedCategoryName = SR.GetString("FunctionCategories_Unassigned");

		/// <summary>
		/// Numbers every toolbar tool that AddOperandMenuItem and AddFunctionMenus create
		/// ("Operand:n", "Function:n"), so each key differs from keys handed out earlier. Only
		/// PopulateOperandsMenu resets it to 0, so function keys carry on from wherever the operand
		/// numbering stopped.
		/// </summary>
		internal static int nextToolKey = 0;
		
		/// <summary>
		/// Set by EditValue before the FormulaBuilderDialog is constructed with this editor, so
		/// they hold the current provider's data by the time the dialog exists.
		/// </summary>
		internal IDesignInfo designInfo;
		internal IFormulaProvider formulaProvider;
		
		internal FormulaBuilderDialog formulaBuilder;

		/// <summary>
		/// Initializes a new instance of FormulaUITypeEditor.
		/// </summary>
		public FormulaUITypeEditor()
		{
		}

		/// <summary>
		/// Rebuilds the tree from the reference roots that GetReferenceTree returns. The root level
		/// is set to no sorting while the tree-wide override sorts ascending, and any existing
		/// nodes are cleared first.
		/// </summary>
		internal static void PopulateOperandsTree(UltraTree tree, IDesignInfo designInfo, IFormulaProvider formulaProvider )
		{
			ReferenceNode[] referenceNodes = designInfo.GetReferenceTree();
			tree.NodeLevelOverrides[0].Sort = Infragistics.Win.UltraWinTree.SortType.None;
			tree.Override.Sort = Infragistics.Win.UltraWinTree.SortType.Ascending;
			tree.Override.SelectionType = SelectType.Single;
			tree.Nodes.Clear();
			
			foreach(ReferenceNode refNode in referenceNodes)
				FormulaUITypeEditor.AddOperandNode(tree, refNode, formulaProvider);
		}

		/// <summary>
		/// Adds one reference and, recursively, its children. Data references other than the edited
		/// one become ReferenceTreeNodes that carry the relative name computed from the provider's
		/// reference; everything else becomes a plain text node with an empty key.
		/// </summary>
		internal static void AddOperandNode(UltraTree tree, ReferenceNode refNode, IFormulaProvider formulaProvider)
		{
			
			UltraTreeNode newNode=null;

			if(refNode.IsDataReference && refNode.Reference != formulaProvider.Reference)
			{
				string relRefName;
				relRefName = GetRelativeReferenceName(formulaProvider.Reference, refNode.Reference);
				newNode = new ReferenceTreeNode(refNode.DisplayNameResolved, refNode.Reference, relRefName);
				tree.Nodes.Add(newNode);
			}
			else
			{
				newNode = tree.Nodes.Add("",refNode.DisplayNameResolved);
			}
			
			// Bold marks data references that actually carry a reference object. This test is
			// separate from the branch above, so the provider's own reference is bold too, even
			// though it is added as a plain node.
			if(refNode.IsDataReference && refNode.Reference != null)
				newNode.Override.NodeAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;

			newNode.Override.NodeAppearance.Image=GetOperandNodeImage(refNode);

			// The edited reference is kept in the tree but greyed out, since it is the reference
			// whose formula is being built.
			if(refNode.Reference == formulaProvider.Reference)
			{
				newNode.Override.NodeAppearance.ForeColor=SystemColors.GrayText;
			}

			ReferenceNode[] childRefs = refNode.ChildReferences;
			
			if(childRefs!=null && childRefs.Length>0)
			{
				foreach(ReferenceNode subRefNode in childRefs)
					FormulaUITypeEditor.AddOperandNode(newNode, subRefNode, formulaProvider);
			}

		}
		
		/// <summary>
		/// Same steps as the overload above, but the node is appended under a parent node. The
		/// children of every level after the roots go through this overload.
		/// </summary>
		internal static void AddOperandNode(UltraTreeNode parentNode, ReferenceNode refNode, IFormulaProvider formulaProvider)
		{
			UltraTreeNode newNode=null;

			if(refNode.IsDataReference && refNode.Reference != formulaProvider.Reference)
			{
				string relRefName;
				relRefName = GetRelativeReferenceName(formulaProvider.Reference, refNode.Reference);
				newNode = new ReferenceTreeNode(refNode.DisplayNameResolved, refNode.Reference, relRefName);
				parentNode.Nodes.Add(newNode);
			}
			else
			{
				newNode = parentNode.Nodes.Add("",refNode.DisplayNameResolved);
			}
			
			if(refNode.IsDataReference && refNode.Reference != null)
				newNode.Override.NodeAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;

			newNode.Override.NodeAppearance.Image=GetOperandNodeImage(refNode);

			if(refNode.Reference == formulaProvider.Reference)
			{
				newNode.Override.NodeAppearance.ForeColor=SystemColors.GrayText;
			}

			ReferenceNode[] childRefs = refNode.ChildReferences;
			
			if(childRefs!=null && childRefs.Length>0)
			{
				foreach(ReferenceNode subRefNode in childRefs)
					FormulaUITypeEditor.AddOperandNode(newNode, subRefNode, formulaProvider);
			}

		}
		
		/// <summary>
		/// Restarts tool numbering at 0 and empties the menu before adding the reference roots.
		/// Tools created for an earlier population are not removed from the toolbars manager here.
		/// </summary>
		internal static void PopulateOperandsMenu(PopupMenuTool menu, IDesignInfo designInfo, IFormulaProvider formulaProvider )
		{
			FormulaUITypeEditor.nextToolKey=0;
			ReferenceNode[] referenceNodes = designInfo.GetReferenceTree();
			menu.Tools.Clear();
			
			foreach(ReferenceNode refNode in referenceNodes)
				FormulaUITypeEditor.AddOperandMenuItem(menu, refNode, formulaProvider);
		}

		/// <summary>
		/// Nodes with children become submenus whether or not they are data references. Leaves that
		/// are not data references are dropped, but they have already taken a key, so the numbering
		/// can skip values.
		/// </summary>
		internal static void AddOperandMenuItem(PopupMenuTool parentMenu, ReferenceNode refNode, IFormulaProvider formulaProvider)
		{
			ToolBase toolbarItem=null;
			string tag="Operand:"+FormulaUITypeEditor.nextToolKey.ToString();
			FormulaUITypeEditor.nextToolKey++;
			
			
			if(refNode.ChildReferences!=null && refNode.ChildReferences.Length>0)
			{
				toolbarItem = new PopupMenuTool(tag);
			}
			else
			{
				if( !refNode.IsDataReference )
					return;
				
				toolbarItem = new ButtonTool(tag);
			}

			// The tool is registered in the manager's shared Tools collection first, and then
			// added to the parent menu by its key.
			parentMenu.ToolbarsManager.Tools.Add(toolbarItem);
			toolbarItem.SharedProps.Caption=refNode.DisplayNameResolved;
			

			parentMenu.Tools.AddTool(tag);

			if(refNode.IsDataReference && refNode.Reference != null)
			{
				toolbarItem.SharedProps.AppearancesSmall.Appearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
				string relRefName = GetRelativeReferenceName(formulaProvider.Reference, refNode.Reference);
				// For data references the Tag stores the relative reference name, worked out the
				// same way as for ReferenceTreeNode.
				toolbarItem.SharedProps.Tag=relRefName;
			}

			toolbarItem.SharedProps.AppearancesSmall.Appearance.Image=GetOperandNodeImage(refNode);

			if(refNode.Reference == formulaProvider.Reference)
			{
				toolbarItem.SharedProps.AppearancesSmall.Appearance.ForeColor=SystemColors.GrayText;
			}

			ReferenceNode[] childRefs = refNode.ChildReferences;
			
			if(childRefs!=null && childRefs.Length>0)
			{
				foreach(ReferenceNode subRefNode in childRefs)
					AddOperandMenuItem((PopupMenuTool)toolbarItem, subRefNode, formulaProvider);
			}

		}

		/// <summary>
		/// Returns one of three things. A reference root gets the toolbox Image of its Context's
		/// type. The grid and named-reference node types get an int index from DesignerImages.
		/// Anything else, or a root with no reference or context, gets null. Both the tree and menu
		/// code assign the result straight to an Appearance's Image.
		/// </summary>
		private static object GetOperandNodeImage(ReferenceNode refNode)
		{
			switch(refNode.ReferenceNodeType)
			{
				case ReferenceNodeType.ReferenceRoot:
					if(refNode.Reference==null || refNode.Reference.Context == null)
						return null;
					
					return FormulaUITypeEditor.GetToolboxBitmap(refNode.Reference.Context.GetType());
				case ReferenceNodeType.GridColumn:
					return (int)DesignerImages.Column;
				case ReferenceNodeType.GridRowCollection:
					return (int)DesignerImages.RowCollection;
				case ReferenceNodeType.GridCell:
					return (int)DesignerImages.GridCell;
				case ReferenceNodeType.GridColumnCollection:
					return (int)DesignerImages.ColumnCollection;
				case ReferenceNodeType.NamedReference:
					return (int)DesignerImages.NamedReference;
				case ReferenceNodeType.GridRow:
					return (int)DesignerImages.GridRow;
				default:
					return null;
			}
		}
				
		private static bool IsReferenceSimple( IFormulaProvider formulaProvider )
		{
			return formulaProvider is NamedReference || formulaProvider is CalcSettings;
		}

		/// <summary>
		/// Builds a name for relativeReference as seen from baseReference. Both absolute names are
		/// lowercased and parsed into tuples. If the references are identical, the result is the
		/// element name. If both have more than one tuple and share the same Parent object, the
		/// result is the sibling's element name. Otherwise the leading tuples whose Names match
		/// form a common prefix, and with no common prefix the absolute name is returned as is.
		/// </summary>
		private static string GetRelativeReferenceName(IUltraCalcReference baseReference, IUltraCalcReference relativeReference)
		{
			if(baseReference == relativeReference)
				return baseReference.ElementName;
			
			string baseRef=baseReference.AbsoluteName.ToLower();
			RefParser baseParser = new RefParser(baseRef);
			string relativeRef=relativeReference.AbsoluteName.ToLower();
			RefParser relativeParser = new RefParser(relativeRef);
			
			if(baseParser.TupleCount>1 && relativeParser.TupleCount>1 && baseReference.Parent == relativeReference.Parent )
				//This means we are left with IN::Sample/IN::Sample or IN::Sample[0]/IN::Sample[3] 
				//and their both at the same level, so theres no point in doing anythign
				return relativeReference.ElementName;
			
			int minTupleCount = Math.Min(baseParser.TupleCount, relativeParser.TupleCount);

			//find the last tuple up to which both references share the same names
			int matchingParentIndex = -1;
			
			for(int i=0;i<minTupleCount;i++)
			{
				if(baseParser[i].Name != relativeParser[i].Name)
					break;
				else
					matchingParentIndex=i;
			}
			
			if(matchingParentIndex == -1)
			{
				//This means both references have different root,instead of 
				//constructing all sorts of complicated reference names, just look at absolute name
				return relativeReference.AbsoluteName;
			}
			else
			{
				// Rebuilds the common prefix as "//t0/t1/…" from the base parser's tuples. It is
				// lowercased so that it can match inside the already lowercased names.
				StringBuilder sbReferenceNameMatch = new StringBuilder();
				for(int i=0;i<=matchingParentIndex;i++)
				{
					if(i==0)
						sbReferenceNameMatch.Append("//");
					else
						sbReferenceNameMatch.Append("/");

					sbReferenceNameMatch.Append(baseParser[i]);
				}

				string baseRefNameMatch = sbReferenceNameMatch.ToString().ToLower();

				//remove the matching portion from the reference name, so that we are only left 
				//with the extra part
				baseRef = baseRef.Replace(baseRefNameMatch, string.Empty);
				if(baseRef.StartsWith("/"))
					baseRef=baseRef.Substring(1);

				relativeRef = relativeRef.Replace(baseRefNameMatch, string.Empty);
				if(relativeRef.StartsWith("/"))
					relativeRef=relativeRef.Substring(1);
			   
				sbReferenceNameMatch.Length=0;

				//if there is anyother part remaining in basereference, need to go up for each of them
				if(baseRef.Length>0)
				{
					// Adds one "../" for each base tuple left after the prefix, counting the
					// base's own element. In the example above, 2 tuples give
					// "../../customers/name".
					baseParser = new RefParser(baseRef);
					for(int i=0;i<baseParser.TupleCount;i++)
						sbReferenceNameMatch.Append("../");
				}

				//finally we have above ../ and the extra part of relativeRef appended
				sbReferenceNameMatch.Append(relativeRef);

				return sbReferenceNameMatch.ToString();
			}

		}
		
		/// <summary>Returns the toolbox image of a type</summary>
		/// <param name="type">Type</param>
		/// <returns>An Image object</returns>
		internal static Image GetToolboxBitmap(Type type) 
		{
			
			Image ret = null;

			//Try to get a ToolboxBitmapAttribute
			object[] attrs = type.GetCustomAttributes(typeof(ToolboxBitmapAttribute), true);

			//if found, try to load and return an Image object
			if (attrs!=null && attrs.Length>0) 
			{
				foreach(ToolboxBitmapAttribute a in attrs)
				{
					ret=a.GetImage(type);
				}
			}
			else
			{
				string resource=type.FullName +	".bmp";
				Stream s= type.Assembly.GetManifestResourceStream(resource);
				if(s!=null)
					ret=Image.FromStream(s);
			}

			if(ret==null)
				return null;
			
			// Only Bitmap results are made transparent. Any other Image type is returned
			// unchanged.
			if(ret is Bitmap)
				((Bitmap)ret).MakeTransparent();

			return ret;
		}

		/// <summary>
		/// Adds an "All" node holding every function, then an "Unassigned" node only when some
		/// functions have no category, then one node per remaining category. Node keys are "BIF:"
		/// plus the category, and the ascending sort decides the displayed order.
		/// </summary>
		internal static void PopulateFunctionsTree(UltraTree tree, IDesignInfo designInfo)
		{
			UltraTreeNode rootNode=null;

			tree.Override.SelectionType = SelectType.Single;
			tree.Override.Sort = Infragistics.Win.UltraWinTree.SortType.Ascending;
			tree.Nodes.Clear();

			UltraTreeNode node=tree.Nodes.Add("BIF:All", FunctionAllCategoryName);
			node.Override.NodeAppearance.Image=(int) DesignerImages.All;
			FormulaUITypeEditor.AddFunctionNodes(node, designInfo.GetAllFunctions());

			UltraCalcFunction[] uassignedFuncs=designInfo.GetUnassignedFunctions();
			UltraTreeNode unassignedFuncRoot;
			if(uassignedFuncs.Length>0)
			{
				unassignedFuncRoot=tree.Nodes.Add("BIF:Unassigned", FunctionUnassignedCategoryName);
				unassignedFuncRoot.Override.NodeAppearance.Image=(int) DesignerImages.Unassigned;
				FormulaUITypeEditor.AddFunctionNodes(unassignedFuncRoot, uassignedFuncs);
			}
			
			string[] categories = designInfo.GetUniqueFunctionCategories();
			foreach(string category in categories)
			{
				if(category!=FunctionAllCategoryName && category!=FunctionUnassignedCategoryName)
				{
					rootNode = tree.Nodes.Add("BIF:"+category, category);
					rootNode.Override.NodeAppearance.Image=(int) DesignerImages.CategoryRoot;
					FormulaUITypeEditor.AddFunctionNodes(rootNode, designInfo.GetFunctions(category));
				}
			}
		}

		/// <summary>
		/// Built-in functions are told apart from custom ones by whether the function's type lives
		/// in the same assembly as UltraWebCalcManager. The Tag keeps the UltraCalcFunction object
		/// itself, so code handling a selected node can get back to the function.
		/// </summary>
		internal static void AddFunctionNodes(UltraTreeNode categoryNode, UltraCalcFunction[] functions)
		{
			UltraTreeNode funcNode;
			foreach(UltraCalcFunction func in functions)
			{
				funcNode = categoryNode.Nodes.Add(null, func.Name);
				funcNode.Override.NodeAppearance.FontData.Bold=Infragistics.Win.DefaultableBoolean.True;
				if( func.GetType().Assembly == typeof(UltraWebCalcManager).Assembly )
					funcNode.Override.NodeAppearance.Image=(int)DesignerImages.BuiltInFunction;
				else
					funcNode.Override.NodeAppearance.Image=(int)DesignerImages.CustomFunction;

				funcNode.Override.ShowExpansionIndicator=Infragistics.Win.UltraWinTree.ShowExpansionIndicator.CheckOnExpand;
				funcNode.Override.NodeDoubleClickAction=Infragistics.Win.UltraWinTree.NodeDoubleClickAction.SelectOnlyThisNode;
				funcNode.Tag = func;
			}
		}

		/// <summary>
		/// Mirrors PopulateFunctionsTree with PopupMenuTools keyed "BIF:All", "BIF:Unassigned" and
		/// "BIF:"+category. Each one is added to the toolbars manager before the menu references it
		/// by key. Tool numbering is not reset here.
		/// </summary>
		internal static void PopulateFunctionsMenu(PopupMenuTool menu, IDesignInfo designInfo)
		{
			PopupMenuTool toolItem=null;
			
			menu.Tools.Clear();

			PopupMenuTool allFunctionsTool = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("BIF:All");
			allFunctionsTool.SharedProps.Caption = FunctionAllCategoryName;
			allFunctionsTool.SharedProps.AppearancesSmall.Appearance.Image=(int) DesignerImages.All;
			menu.ToolbarsManager.Tools.Add(allFunctionsTool);
			menu.Tools.AddTool(allFunctionsTool.Key);
			FormulaUITypeEditor.AddFunctionMenus(allFunctionsTool, designInfo.GetAllFunctions());

			UltraCalcFunction[] uassignedFuncs=designInfo.GetUnassignedFunctions();
			PopupMenuTool unassignedFuncRoot;
			if(uassignedFuncs.Length>0)
			{
				unassignedFuncRoot=new Infragistics.Win.UltraWinToolbars.PopupMenuTool("BIF:Unassigned");
				unassignedFuncRoot.SharedProps.Caption = FunctionUnassignedCategoryName;
				unassignedFuncRoot.SharedProps.AppearancesSmall.Appearance.Image=(int) DesignerImages.Unassigned;
				menu.ToolbarsManager.Tools.Add(unassignedFuncRoot);
				menu.Tools.AddTool(unassignedFuncRoot.Key);
				FormulaUITypeEditor.AddFunctionMenus(unassignedFuncRoot, uassignedFuncs);
			}

			string[] categories = designInfo.GetUniqueFunctionCategories();
			foreach(string category in categories)
			{
				if(category!=FunctionAllCategoryName && category!=FunctionUnassignedCategoryName)
				{
					toolItem = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("BIF:"+category);
					toolItem.SharedProps.Caption = category;
					toolItem.SharedProps.AppearancesSmall.Appearance.Image=(int) DesignerImages.CategoryRoot;
					menu.ToolbarsManager.Tools.Add(toolItem);
					menu.Tools.AddTool(toolItem.Key);
					FormulaUITypeEditor.AddFunctionMenus(toolItem, designInfo.GetFunctions(category));
				}
			}
		}

		/// <summary>
		/// Each function becomes a bold ButtonTool keyed "Function:n", with the built-in/custom
		/// image chosen by assembly as in AddFunctionNodes. Its Tag holds the UltraCalcFunction.
		/// </summary>
		internal static void AddFunctionMenus(PopupMenuTool categoryMenu, UltraCalcFunction[] functions)
		{
			ButtonTool toolItem;
			string tag;
			foreach(UltraCalcFunction func in functions)
			{
				tag = "Function:"+FormulaUITypeEditor.nextToolKey.ToString();
				FormulaUITypeEditor.nextToolKey++;
				toolItem = new Infragistics.Win.UltraWinToolbars.ButtonTool(tag);
				toolItem.SharedProps.Caption=func.Name;
				toolItem.SharedProps.AppearancesSmall.Appearance.FontData.Bold =  Infragistics.Win.DefaultableBoolean.True;
				if( func.GetType().Assembly == typeof(UltraWebCalcManager).Assembly)
					toolItem.SharedProps.AppearancesSmall.Appearance.Image = (int)DesignerImages.BuiltInFunction;
				else
					toolItem.SharedProps.AppearancesSmall.Appearance.Image=(int)DesignerImages.CustomFunction;
				
				categoryMenu.ToolbarsManager.Tools.Add(toolItem);
				categoryMenu.Tools.AddTool(toolItem.Key);
				toolItem.SharedProps.Tag = func;
			}
		}

		//binds every calc participant without a calc manager to the first calc manager found
		private void RegisterWithGrids(IServiceProvider provider)
		{
			// The manager chosen is the first IUltraCalcManager in the order the reference service
			// returns its components. Nothing happens if the service, the component list, a
			// manager or any participant is missing. EditValue relies on this to bind the edited
			// provider when that provider is one of these components.
			IReferenceService rs = provider.GetService(typeof(IReferenceService)) as IReferenceService;
			if(rs!=null)
			{
				object[] referenceComponents = rs.GetReferences();
				if(referenceComponents!=null)
				{
					ArrayList participantComponents=new ArrayList();
					IUltraCalcManager calcManager=null;

					for(int i=0;i<referenceComponents.Length;i++)
					{
						object obj = referenceComponents[i];
						if(obj is IUltraCalcParticipant)
						{
							participantComponents.Add(obj);
						}

						if(obj is IUltraCalcManager && calcManager == null)
						{
							calcManager = obj as IUltraCalcManager;
						}
					}

					if(participantComponents.Count>0 && calcManager!=null)
					{
						for(int i =0,count = participantComponents.Count;i<count;i++)
						{
							IUltraCalcParticipant obj = participantComponents[i] as IUltraCalcParticipant;
							//Dont set it if its already set, because we dont want to 
							//disturb manual binding
							if(obj.CalcManager==null)
							{
								obj.CalcManager=calcManager;
							}
						}
					}
				}
			}
		}

		/// <summary>Gets an editor style (always Modal)</summary>
		/// <param name="context">ITypeDescriptorContext</param>
		/// <returns>UITypeEditorEditStyle.Modal</returns>
		public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context) 
		{
			return UITypeEditorEditStyle.Modal;
		}

		/// <summary>Edits the Formula stored in a Formula object.</summary>
		/// <param name="context">ITypeDescriptorContext</param>
		/// <param name="provider">IServiceProvider</param>
		/// <param name="value">A value object (type Formula)</param>
		/// <returns>A Value</returns>
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) 
		{
			// A missing context or instance gives null rather than an exception. A non-provider
			// instance, a provider still without a calc manager after RegisterWithGrids, or a
			// manager that does not implement IDesignInfo each throw NotSupportedException.
			if (context == null || context.Instance == null)
				return null;
			
			formulaProvider = context.Instance as IFormulaProvider;
			if(formulaProvider==null)
			{
				throw new NotSupportedException(SR.GetString("LE_Exception_1"));
			}
				
			if(formulaProvider.CalcManager==null)
			{
				//Designer Programming guidelines recommend that we use implicit bindings
				//for an object in designer, the CalcManager object is resolved implicitly by scanning services in design mode at present
				//if user wants to bind it to different CalcManager, he can do so manually from the Calc Manager property
				RegisterWithGrids(provider);
				if(formulaProvider.CalcManager==null)
				{
					throw new NotSupportedException(SR.GetString("LE_Exception_2"));
				}
			}

			designInfo=formulaProvider.CalcManager as IDesignInfo;
			if(designInfo==null)
				throw new NotSupportedException(SR.GetString("LE_Exception_3"));

			// The formula is read before the dialog opens, so a cancelled dialog returns the
			// provider's formula at that moment, not the value argument.
			string formula = formulaProvider.Formula;

			// The dialog is constructed before the editor service is checked. If there is no
			// service, the incoming value is returned unchanged and the dialog is never shown.
			formulaBuilder = new FormulaBuilderDialog(this);
			IWindowsFormsEditorService svc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
			if(svc == null)
				return value;
			
			DialogResult result =svc.ShowDialog(formulaBuilder);
			if( result == DialogResult.OK)
			{
				return formulaBuilder.Formula;
			}
			else
			{
				return formula;
			}
		}
	}
}
