/*
 * Loads a saved web-grid layout from XML into an UltraGridLayout, and also offers a helper that
 * asks the user to pick a layout file with an open-file dialog. LoadLayout walks the whole
 * document with one forward-only reader and passes each recognised element to a Read method, which
 * copies that element's attributes onto the matching grid object. Bands, columns, rows, cells,
 * value lists and validators are read by nested methods that keep calling Read on the same reader.
 * Most of these methods take the reader positioned on their start tag and return once its depth
 * falls back to that tag's depth, so the caller's loop resumes just after the element. A missing
 * attribute usually leaves the target property unchanged, and most enumerated attributes ignore a
 * value that matches none of their expected names. LoadLayout also keeps a current style between
 * elements, so a Style, BorderDetails, Margin or Padding element applies to whichever style-owning
 * element came most recently before it.
 */
using System;
using System.Xml;
using Infragistics.WebUI.UltraWebGrid;

namespace Infragistics.WebUI.UltraWebGrid.Design
{
	/// <summary>
	/// Keeps no reader or layout of its own between calls. Every Read method works on the reader it
	/// is given, and each method's result depends on where it leaves that reader, because the
	/// caller continues from that position.
	/// </summary>
	public class XmlRead
	{

		/// <summary>
		/// Overwritten at the start of every LoadLayout call with that call's style flag, and
		/// likewise the next field with the behavior flag, so both reflect the most recent load.
		/// </summary>
		private bool _readStyles = false;
		private bool _readBehaviors = false;

        public XmlRead()
        {
        }

        /// <summary>
        /// Shows a modal open-file dialog for .xml layouts that starts in a Layouts folder under a
        /// directory read from the registry. Returns the chosen full path, or null when the user
        /// cancels or the registry key cannot be opened even after it is created.
        /// </summary>
        public string GetFilename()
        {
            System.Windows.Forms.OpenFileDialog dlg;
            // Opened read-only under HKEY_CLASSES_ROOT. The key's default value holds the install
            // directory used as the dialog's starting point.
            Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey("Infragistics.UltraWebGrid.NET\\Version3\\InstallDir");
            if (key == null)
            {
                // create the key because it doesn't exist.
                Microsoft.Win32.Registry.ClassesRoot.CreateSubKey("Infragistics.UltraWebGrid.NET\\Version3\\InstallDir");
                // Opened again after CreateSubKey so the rest of the method uses the same
                // read-only access as the first attempt. If it is still null, no dialog is shown.
                key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey("Infragistics.UltraWebGrid.NET\\Version3\\InstallDir");
                if (key == null)
                {
                    return null;
                }
            }

            // GetValue(null) reads the key's unnamed default value. For a newly created key that
            // value is absent, so installDir is null, and the concatenation below then gives just
            // the "\\Layouts" suffix as the initial directory.
            string installDir = (string)key.GetValue(null);
            string openFileName = null;
            // Saved because the file dialog can change the process's current directory while the
            // user browses. The directory is restored after the dialog closes, whatever the
            // dialog's result.
            string currDir = System.IO.Directory.GetCurrentDirectory();

            // change default directory
            dlg = new System.Windows.Forms.OpenFileDialog();

            dlg.DefaultExt = "xml";
            dlg.Filter = "(*.xml)|*.xml";
            dlg.InitialDirectory = installDir + "\\Layouts";

            // Any result other than OK, such as Cancel, leaves openFileName null, and null is what
            // the method returns.
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                openFileName = dlg.FileName;

            System.IO.Directory.SetCurrentDirectory(currDir);

            return openFileName;
        }


        /// <summary>
        /// Reads the whole remaining document from tr into lo. bReadColumns controls whether the
        /// Bands subtree is loaded and bReadData whether the Rows subtree is. bReadStyles gates
        /// every other element, including the DisplayLayout attributes. Behavior attributes on
        /// DisplayLayout are read only when both bReadStyles and bReadBehaviors are true. Bands are
        /// cleared and rebuilt when read, and Rows are cleared and rebuilt when read. Other
        /// properties are only overwritten when their attribute is present.
        /// </summary>
        public void LoadLayout(UltraGridLayout lo, XmlTextReader tr,
								bool bReadStyles, bool bReadBehaviors,
								bool bReadColumns, bool bReadData)
		{
			string value = null;
			// The style most recently bound to an owning element. A later Style, BorderDetails,
			// Margin or Padding element writes into it. It stays null until the first owner is
			// seen, so those elements are ignored if they appear before any owner.
			GridItemStyle currStyle = null;

			_readStyles = bReadStyles;
			_readBehaviors = bReadBehaviors;

			// Unlike the nested readers, this loop has no depth check. It runs until the reader
			// reaches the end of the document.
			while (tr.Read()) 
			{
				System.Xml.XmlNodeType nType = tr.NodeType;

				if ( nType == XmlNodeType.Element ) 
				{
					// ReadBands consumes the whole Bands subtree. When bReadColumns is false the
					// subtree is not skipped: this loop walks into it, and any element name
					// matched below (for example Style or Margin) is handled as if it stood at
					// layout level. The same holds for Rows when bReadData is false.
					if (bReadColumns && tr.Name == "Bands") 
					{
						ReadBands(lo.Bands, tr);
					}

					if (bReadData && tr.Name == "Rows") 
					{
						// Top-level rows belong to band 0, so the band is assigned before any row
						// is read. This relies on lo.Bands already holding at least one band,
						// either from a Bands element earlier in the document or from before the
						// call.
						lo.Rows.Band = lo.Bands[0];
						this.ReadRows(lo.Rows, tr, lo.Bands, 0);
					}

					// The tests below are independent ifs, not an else-if chain, so one element
					// name is compared against every case. The order matters only for updating
					// currStyle.
					if (bReadStyles) 
					{
						// create the styles
						if (tr.Name == "AddNewBox") 
						{
							this.ReadAddNewBox(lo.AddNewBox, tr);
							// AddNewBox attributes are read first; the box's style then becomes
							// the target for a following Style element.
							currStyle = lo.AddNewBox.Style;
						}

						if (tr.Name == "GroupByBox") 
						{
							this.ReadGroupByBox(lo.GroupByBox, tr);
							currStyle = lo.GroupByBox.Style;
						}

						if (tr.Name == "BandLabelStyle") 
						{
							// BandLabelStyle and ButtonStyle are read in place and do not change
							// currStyle, so a Style element after them still targets the previous
							// owner.
							this.ReadStyle(lo.GroupByBox.BandLabelStyle, tr);
						}

						if (tr.Name == "ButtonStyle") 
						{
							this.ReadStyle(lo.AddNewBox.ButtonStyle, tr);
						}

						if (tr.Name == "Pager") 
						{
							this.ReadPager(lo.Pager, tr);
							currStyle = lo.Pager.Style;
						}

						// "Style" always comes after the item we want to format
						// style will be supplied to the particular ReadStyle method above
						if (tr.Name == "Style") 
						{
							// A Style element carries no owner of its own. It formats whatever
							// currStyle points at, for example the Pager's style when it follows a
							// Pager element.
							if (currStyle != null) 
							{ 
								this.ReadStyle(currStyle, tr); 
							}
						}

						if (tr.Name == "ImageUrls") 
						{
							this.ReadImageUrls(lo.ImageUrls, tr); 
						}

						if (tr.Name == "ActivationObject") 
						{
							this.ReadActivationObject(lo.ActivationObject, tr); 
						}

						if (tr.Name == "FrameStyle") 
						{
							// Default styles such as FrameStyle have their attributes read
							// directly and then become currStyle, so nested BorderDetails, Margin
							// and Padding elements apply to them.
							this.ReadStyle(lo.FrameStyle, tr); 
							currStyle = lo.FrameStyle; 

						}
						if (tr.Name == "RowAlternateStyleDefault") 
						{
							this.ReadStyle(lo.RowAlternateStyleDefault, tr); 
							currStyle = lo.RowAlternateStyleDefault;
						}
						if (tr.Name == "RowExpAreaStyleDefault") 
						{
							this.ReadStyle(lo.RowExpAreaStyleDefault, tr); 
							currStyle = lo.RowExpAreaStyleDefault;
						}
						if (tr.Name == "EditCellStyleDefault") 
						{
							this.ReadStyle(lo.EditCellStyleDefault, tr); 
							currStyle = lo.EditCellStyleDefault;
						}
						if (tr.Name == "HeaderStyleDefault") 
						{
							this.ReadStyle(lo.HeaderStyleDefault, tr);
							currStyle = lo.HeaderStyleDefault;
						}
						if (tr.Name == "SelectedHeaderStyleDefault") 
						{
							this.ReadStyle(lo.SelectedHeaderStyleDefault, tr); 
							currStyle = lo.SelectedHeaderStyleDefault;
						}
						if (tr.Name == "SelectedRowStyleDefault") 
						{
							this.ReadStyle(lo.SelectedRowStyleDefault, tr);
							currStyle = lo.SelectedRowStyleDefault;
						}
						if (tr.Name == "FooterStyleDefault") 
						{
							this.ReadStyle(lo.FooterStyleDefault, tr); 
							currStyle = lo.FooterStyleDefault; 
						}
						if (tr.Name == "RowStyleDefault") 
						{
							this.ReadStyle(lo.RowStyleDefault, tr); 
							currStyle = lo.RowStyleDefault; 
						}
						if (tr.Name == "RowSelectorStyleDefault") 
						{
							this.ReadStyle(lo.RowSelectorStyleDefault, tr); 
							currStyle = lo.RowSelectorStyleDefault; 
						}
						if (tr.Name == "GroupByRowStyleDefault") 
						{
							this.ReadStyle(lo.GroupByRowStyleDefault, tr);
							currStyle = lo.GroupByRowStyleDefault;
						}
						if (tr.Name == "SelectedGroupByRowStyleDefault") 
						{
							this.ReadStyle(lo.SelectedGroupByRowStyleDefault, tr);
							currStyle = lo.SelectedGroupByRowStyleDefault;
						}

						// "Style" always comes after the item we want to format
						// style will be supplied to the particular ReadStyle method above
						if (tr.Name == "BorderDetails") 
						{
							// BorderDetails, Margin and Padding are sub-objects of the current
							// style. Without a preceding owner element they are skipped.
							if (currStyle != null) 
							{ 
								this.ReadBorderDetails(currStyle.BorderDetails, tr);
							}
						}
						if (tr.Name == "Margin") 
						{
							if (currStyle != null) 
							{ 
								this.ReadMargin(currStyle.Margin, tr);
							}
						}
						if (tr.Name == "Padding") 
						{
							if (currStyle != null) 
							{ 
								this.ReadPadding(currStyle.Padding, tr);
							}
						}
						if (tr.Name == "Pager") 
						{
							this.ReadPager(lo.Pager, tr);
							currStyle = lo.Pager.Style;
						}

						// "Style" always comes after the item we want to format
						// style will be supplied to the particular ReadStyle method above
						if (tr.Name == "Style") 
						{
							if (currStyle != null) 
							{ 
								this.ReadStyle(currStyle, tr); 
							}
						}


						// DisplayLayout holds the grid-wide defaults as attributes on one element,
						// so nothing here reads child nodes.
						if (tr.Name == "DisplayLayout") 
						{
							value = tr.GetAttribute("TableLayout");
							if (value != null)
							{
								// Comparisons are exact and case-sensitive. A value such as
								// "fixed" matches neither case, and TableLayout keeps its previous
								// setting.
								if (value == "Fixed")
								{
									lo.TableLayout = TableLayout.Fixed;
								}
								if (value == "Auto")
								{
									lo.TableLayout = TableLayout.Auto;
								}
							}
							value = tr.GetAttribute("ColWidthDefault");
							if (value != null)
							{
								// Unit parses strings such as "120px" or "50%". A malformed value
								// throws, which ends the whole load.
								lo.ColWidthDefault = new System.Web.UI.WebControls.Unit(value);
							}
							value = tr.GetAttribute("RowHeightDefault");
							if (value != null)
							{
								lo.RowHeightDefault = new System.Web.UI.WebControls.Unit(value);
							}
							value = tr.GetAttribute("NullTextDefault");
							if (value != null)
							{
								lo.NullTextDefault = value;
							}
							value = tr.GetAttribute("CellPaddingDefault");
							if (value != null)
							{
								// Convert.ToInt32 parses with the current culture and throws on an
								// empty or non-numeric string, for example CellPaddingDefault="".
								// In contrast, the band readers use XmlConvert, which is
								// culture-invariant.
								lo.CellPaddingDefault = System.Convert.ToInt32(value);
							}
							value = tr.GetAttribute("CellSpacingDefault");
							if (value != null)
							{
								lo.CellSpacingDefault = System.Convert.ToInt32(value);
							}
							value = tr.GetAttribute("GridLinesDefault");
							if (value != null)
							{
								// GridLinesDefault accepts None, Horizontal, Both and Vertical.
								// Any other value, including NotSet, leaves the property
								// unchanged.
								if (value == "None")
								{
									lo.GridLinesDefault = UltraGridLines.None;
								}
								else if (value == "Horizontal")
								{
									lo.GridLinesDefault = UltraGridLines.Horizontal;
								}
								else if (value == "Both")
								{
									lo.GridLinesDefault = UltraGridLines.Both;
								}
								else if (value == "Vertical")
								{
									lo.GridLinesDefault = UltraGridLines.Vertical;
								}
							}

							// Behavior defaults are nested inside the styles branch. A caller that
							// asks only for behaviors, with bReadStyles false, gets none of them.
							if ( bReadBehaviors )
							{
								value = tr.GetAttribute("AllowAddNewDefault");
								if (value != null)
								{
									if (value == "Yes")
									{
										// AllowAddNewDefault takes only Yes or No here. Unlike the
										// band-level AllowAdd, NotSet is not recognised.
										lo.AllowAddNewDefault = AllowAddNew.Yes;
									}
									else if (value == "No")
									{
										lo.AllowAddNewDefault = AllowAddNew.No;
									}
								}
								value = tr.GetAttribute("AllowColSizingDefault");
								if (value != null)
								{
									if (value == "Fixed")
									{
										lo.AllowColSizingDefault = AllowSizing.Fixed;
									}
									else if (value == "Free")
									{
										lo.AllowColSizingDefault = AllowSizing.Free;
									}
								}
								value = tr.GetAttribute("AllowColumnMovingDefault");
								if (value != null)
								{
									if (value == "None")
									{
										lo.AllowColumnMovingDefault = AllowColumnMoving.None;
									}
									if (value == "OnServer")
									{
										lo.AllowColumnMovingDefault = AllowColumnMoving.OnServer;
									}
								}
								value = tr.GetAttribute("AllowDeleteDefault");
								if (value != null)
								{
									if (value == "No")
									{
										lo.AllowDeleteDefault = AllowDelete.No;
									}
									if (value == "Yes")
									{
										lo.AllowDeleteDefault = AllowDelete.Yes;
									}
								}
								value = tr.GetAttribute("AllowSortingDefault");
								if (value != null)
								{
									if (value == "No")
									{
										lo.AllowSortingDefault = AllowSorting.No;
									}
									if (value == "OnClient")
									{
										lo.AllowSortingDefault = AllowSorting.OnClient;
									}
									if (value == "Yes")
									{
										lo.AllowSortingDefault = AllowSorting.Yes;
									}
								}
								value = tr.GetAttribute("AllowUpdateDefault");
								if (value != null)
								{
									if (value == "No")
									{
										lo.AllowUpdateDefault = AllowUpdate.No;
									}
									if (value == "RowTemplateOnly")
									{
										lo.AllowUpdateDefault = AllowUpdate.RowTemplateOnly;
									}
									if (value == "Yes")
									{
										lo.AllowUpdateDefault = AllowUpdate.Yes;
									}
								}
								// Only lowercase "true" and "false" are matched. "True" or "1"
								// leaves AutoGenerateColumns unchanged, whereas attributes read
								// with Convert.ToBoolean accept any casing.
								value = tr.GetAttribute("AutoGenerateColumns");
								if (value != null)
								{
									if (value == "true")
									{
										lo.AutoGenerateColumns = true;
									}
									else if (value == "false")
									{
										lo.AutoGenerateColumns = false;
									}
								}
								value = tr.GetAttribute("BorderCollapseDefault");
								if (value != null)
								{
									if (value == "Collapse")
									{
										lo.BorderCollapseDefault = BorderCollapse.Collapse;
									}
									if (value == "NotSet")
									{
										lo.BorderCollapseDefault = BorderCollapse.NotSet;
									}
									if (value == "Separate")
									{
										lo.BorderCollapseDefault = BorderCollapse.Separate;
									}
								}
								value = tr.GetAttribute("CellClickActionDefault");
								if (value != null)
								{
									if (value == "CellSelect")
									{
										lo.CellClickActionDefault = CellClickAction.CellSelect;
									}
									else if (value == "Edit")
									{
										lo.CellClickActionDefault = CellClickAction.Edit;
									}
									else if (value == "RowSelect")
									{
										lo.CellClickActionDefault = CellClickAction.RowSelect;
									}
								}
								value = tr.GetAttribute("ColFootersVisibleDefault");
								if (value != null)
								{
									if (value == "No")
									{
										lo.ColFootersVisibleDefault = ShowMarginInfo.No;
									}
									if (value == "Yes")
									{
										lo.ColFootersVisibleDefault = ShowMarginInfo.Yes;
									}
								}
								value = tr.GetAttribute("ColHeadersVisibleDefault");
								if (value != null)
								{
									if (value == "No")
									{
										lo.ColHeadersVisibleDefault = ShowMarginInfo.No;
									}
									if (value == "Yes")
									{
										lo.ColHeadersVisibleDefault = ShowMarginInfo.Yes;
									}
								}
								value = tr.GetAttribute("CompactRendering");
								if (value != null)
								{
									if (value == "true")
									{
										lo.CompactRendering = true;
									}
									else if (value == "false")
									{
										lo.CompactRendering = false;
									}
								}
								value = tr.GetAttribute("EnableInternalRowsManagement");
								if (value != null)
								{
									if (value == "true")
									{
										lo.EnableInternalRowsManagement = true;
									}
									else if (value == "false")
									{
										lo.EnableInternalRowsManagement = false;
									}
								}
								value = tr.GetAttribute("ExpandableDefault");
								if (value != null)
								{
									if (value == "No")
									{
										lo.ExpandableDefault = Expandable.No;
									}
									if (value == "Yes")
									{
										lo.ExpandableDefault = Expandable.Yes;
									}
								}
								value = tr.GetAttribute("HeaderClickActionDefault");
								if (value != null)
								{
									if (value == "NotSet")
									{
										lo.HeaderClickActionDefault = HeaderClickAction.NotSet;
									}
									if (value == "Select")
									{
										lo.HeaderClickActionDefault = HeaderClickAction.Select;
									}
									if (value == "SortMulti")
									{
										lo.HeaderClickActionDefault = HeaderClickAction.SortMulti;
									}
									if (value == "SortSingle")
									{
										lo.HeaderClickActionDefault = HeaderClickAction.SortSingle;
									}
								}
								// File names are stored as given, with no check that the files
								// exist.
								value = tr.GetAttribute("JavaScriptFileName");
								if (value != null)
								{
									lo.JavaScriptFileName = value;
								}
								value = tr.GetAttribute("JavaScriptFileNameCommon");
								if (value != null)
								{
									lo.JavaScriptFileNameCommon = value;
								}
								value = tr.GetAttribute("LoadOnDemand");
								if (value != null)
								{
									if (value == "NotSet")
									{
										lo.LoadOnDemand = LoadOnDemand.NotSet;
									}
									if (value == "Automatic")
									{
										lo.LoadOnDemand = LoadOnDemand.Automatic;
									}
									if (value == "Manual")
									{
										lo.LoadOnDemand = LoadOnDemand.Manual;
									}
								}
								value = tr.GetAttribute("MergeStyles");
								if (value != null)
								{
									if (value == "true")
									{
										lo.MergeStyles = true;
									}
									else if (value == "false")
									{
										lo.MergeStyles = false;
									}
								}
								value = tr.GetAttribute("ReadOnly");
								if (value != null)
								{
									if (value == "NotSet")
									{
										lo.ReadOnly = ReadOnly.NotSet;
									}
									if (value == "LevelOne")
									{
										lo.ReadOnly = ReadOnly.LevelOne;
									}
									if (value == "LevelZero")
									{
										lo.ReadOnly = ReadOnly.LevelZero;
									}
								}
								value = tr.GetAttribute("RowSelectorsDefault");
								if (value != null)
								{
									if (value == "No")
									{
										lo.RowSelectorsDefault = RowSelectors.No;
									}
									if (value == "NotSet")
									{
										lo.RowSelectorsDefault = RowSelectors.NotSet;
									}
									if (value == "Yes")
									{
										lo.RowSelectorsDefault = RowSelectors.Yes;
									}
								}
								value = tr.GetAttribute("RowSizingDefault");
								if (value != null)
								{
									if (value == "Fixed")
									{
										lo.RowSizingDefault = AllowSizing.Fixed;
									}
									if (value == "Free")
									{
										lo.RowSizingDefault = AllowSizing.Free;
									}
									if (value == "NotSet")
									{
										lo.RowSizingDefault = AllowSizing.NotSet;
									}
								}
								value = tr.GetAttribute("ScrollBar");
								if (value != null)
								{
									if (value == "Auto")
									{
										lo.ScrollBar = ScrollBar.Auto;
									}
									if (value == "Always")
									{
										lo.ScrollBar = ScrollBar.Always;
									}
									if (value == "Never")
									{
										lo.ScrollBar = ScrollBar.Never;
									}
								}
								value = tr.GetAttribute("StationaryMargins");
								if (value != null)
								{
									if (value == "No")
									{
										lo.StationaryMargins = StationaryMargins.No;
									}
									if (value == "Footer")
									{
										lo.StationaryMargins = StationaryMargins.Footer;
									}
									if (value == "Header")
									{
										lo.StationaryMargins = StationaryMargins.Header;
									}
									if (value == "HeaderAndFooter")
									{
										lo.StationaryMargins = StationaryMargins.HeaderAndFooter;
									}
								}
								// Copied as plain text onto the layout; nothing here compares or
								// validates it.
								value = tr.GetAttribute("Version");
								if (value != null)
								{
									lo.Version = value;
								}
								value = tr.GetAttribute("ViewType");
								if (value != null)
								{
									if (value == "Flat")
									{
										lo.ViewType = ViewType.Flat;
									}
									if (value == "OutlookGroupBy")
									{
										lo.ViewType = ViewType.OutlookGroupBy;
									}
									if (value == "Hierarchical")
									{
										lo.ViewType = ViewType.Hierarchical;
									}
								}

								// Cell, row and column selection types share one pattern. Each
								// matches None, Single, Extended and the literal shown for NotSet,
								// and leaves the property alone for anything else.
								value = tr.GetAttribute("SelectTypeCellDefault");

								if (value != null)
								{
									if (value == "None")
									{
										lo.SelectTypeCellDefault = SelectType.None;
									}
									if (value == "Notset")
									{
										lo.SelectTypeCellDefault = SelectType.NotSet;
									}
									if (value == "Single")
									{
										lo.SelectTypeCellDefault = SelectType.Single;
									}
									if (value == "Extended")
									{
										lo.SelectTypeCellDefault = SelectType.Extended;
									}
								}
								value = tr.GetAttribute("SelectTypeRowDefault");
								if (value != null)
								{
									if (value == "None")
									{
										lo.SelectTypeRowDefault = SelectType.None;
									}
									if (value == "Notset")
									{
										lo.SelectTypeRowDefault = SelectType.NotSet;
									}
									if (value == "Single")
									{
										lo.SelectTypeRowDefault = SelectType.Single;
									}
									if (value == "Extended")
									{
										lo.SelectTypeRowDefault = SelectType.Extended;
									}
								}
								value = tr.GetAttribute("SelectTypeColDefault");
								if (value != null)
								{
									if (value == "None")
									{
										lo.SelectTypeColDefault = SelectType.None;
									}
									if (value == "Notset")
									{
										lo.SelectTypeColDefault = SelectType.NotSet;
									}
									if (value == "Single")
									{
										lo.SelectTypeColDefault = SelectType.Single;
									}
									if (value == "Extended")
									{
										lo.SelectTypeColDefault = SelectType.Extended;
									}
								}

							}
						}
					}
				}
			}
		}




		/// <summary>
		/// Copies activation settings from attributes on the current element. The reader is not
		/// advanced, so the caller's loop moves on to any child nodes.
		/// </summary>
		private void ReadActivationObject(ActivationObject ao, XmlReader tr)
		{
			string value = null;

			value = tr.GetAttribute("AllowActivation");
			if (value != null)
			{
				// Convert.ToBoolean accepts "true" or "false" in any casing and throws on anything
				// else, including "1" or an empty string.
				ao.AllowActivation = System.Convert.ToBoolean(value);
			}
			value = tr.GetAttribute("BorderColor");
			if (value != null)
			{
				// Colors are stored as a signed 32-bit ARGB integer. For example, "-16777216" is
				// 0xFF000000, which gives opaque black. A non-numeric value throws.
				ao.BorderColor = System.Drawing.Color.FromArgb(System.Convert.ToInt32(value));
			}
			value = tr.GetAttribute("BorderStyle");
			if (value != null)
			{
				// Unknown style names become NotSet through GetBorderStyle rather than leaving the
				// old value.
				ao.BorderStyle = GetBorderStyle(value);
			}
			value = tr.GetAttribute("BorderWidth");
			if (value != null)
			{
				ao.BorderWidth = new System.Web.UI.WebControls.Unit(value);
			}
		}


		/// <summary>
		/// Reads the add-new box's own attributes. Its style is read separately, from the Style
		/// element that follows, through currStyle in LoadLayout.
		/// </summary>
		private void ReadAddNewBox(AddNewBox addNewBox, XmlReader tr)
		{
			string value = null;
			value = tr.GetAttribute("ButtonConnectorColor");
			if (value != null)
			{
				addNewBox.ButtonConnectorColor = System.Drawing.Color.FromArgb(System.Convert.ToInt32(value));
			}
			value = tr.GetAttribute("ButtonConnectorStyle");
			if (value != null)
			{
				addNewBox.ButtonConnectorStyle = GetBorderStyle(value);
			}
			value = tr.GetAttribute("Hidden");
			if (value != null)
			{
				addNewBox.Hidden = System.Convert.ToBoolean(value);
			}
			value = tr.GetAttribute("Location");
			if (value != null)
			{
				// Location accepts Top or Bottom; View accepts Compact or Full. Other text is
				// ignored.
				if (value == "Bottom")
				{
					addNewBox.Location = BoxLocation.Bottom;
				}
				if (value == "Top")
				{
					addNewBox.Location = BoxLocation.Top;
				}
			}
			value = tr.GetAttribute("Prompt");
			if (value != null)
			{
				addNewBox.Prompt = value;
			}
			value = tr.GetAttribute("View");
			if (value != null)
			{
				if (value == "Compact")
				{
					addNewBox.View = AddNewBoxView.Compact;
				}
				if (value == "Full")
				{
					addNewBox.View = AddNewBoxView.Full;
				}
			}
		}


		/// <summary>
		/// Same pattern as ReadAddNewBox, but only connector color and style, location and prompt
		/// are read.
		/// </summary>
		private void ReadGroupByBox(GroupByBox groupByBox, XmlReader tr)
		{
			string value = null;
			value = tr.GetAttribute("ButtonConnectorColor");
			if (value != null)
			{
				groupByBox.ButtonConnectorColor = System.Drawing.Color.FromArgb(System.Convert.ToInt32(value));
			}
			value = tr.GetAttribute("ButtonConnectorStyle");
			if (value != null)
			{
				groupByBox.ButtonConnectorStyle = GetBorderStyle(value);
			}
			value = tr.GetAttribute("Location");
			if (value != null)
			{
				if (value == "Bottom")
				{
					groupByBox.Location = BoxLocation.Bottom;
				}
				if (value == "Top")
				{
					groupByBox.Location = BoxLocation.Top;
				}
			}
			value = tr.GetAttribute("Prompt");
			if (value != null)
			{
				groupByBox.Prompt = value;
			}
		}



		/// <summary>
		/// Reads paging settings from one element's attributes. Integers use Convert.ToInt32, so
		/// values are parsed with the current culture and a bad value throws.
		/// </summary>
		private void ReadPager(Pager pager, XmlReader tr)
		{
			string value = null;
			value = tr.GetAttribute("AllowPaging");
			if (value != null)
			{
				pager.AllowPaging = System.Convert.ToBoolean(value);
			}
			value = tr.GetAttribute("PageSize");
			if (value != null)
			{
				// PageSize, CurrentPageIndex and PageCount are assigned in that order, one after
				// another, with no cross-check between them here.
				pager.PageSize = System.Convert.ToInt32(value);
			}
			value = tr.GetAttribute("CurrentPageIndex");
			if (value != null)
			{
				pager.CurrentPageIndex = System.Convert.ToInt32(value);
			}
			value = tr.GetAttribute("PageCount");
			if (value != null)
			{
				pager.PageCount = System.Convert.ToInt32(value);
			}
			value = tr.GetAttribute("AllowCustomPaging");
			if (value != null)
			{
				pager.AllowCustomPaging = System.Convert.ToBoolean(value);
			}
			value = tr.GetAttribute("StyleMode");
			if (value != null)
			{
				if (value == "CustomLabels")
				{
					pager.StyleMode = PagerStyleMode.CustomLabels;
				}
				if (value == "Numeric")
				{
					pager.StyleMode = PagerStyleMode.Numeric;
				}
				if (value == "PrevNext")
				{
					pager.StyleMode = PagerStyleMode.PrevNext;
				}
			}
			value = tr.GetAttribute("PagerAppearance");
			if (value != null)
			{
				// Equals on a string is an ordinal, case-sensitive comparison, so "both" would not
				// match.
				if (value.Equals("Both"))
				{
					pager.PagerAppearance = PagerAppearance.Both;
				}
				if (value.Equals("Bottom"))
				{
					pager.PagerAppearance = PagerAppearance.Bottom;
				}
				if (value.Equals("Top"))
				{
					pager.PagerAppearance = PagerAppearance.Top;
				}
			}
			value = tr.GetAttribute("Alignment");
			if (value != null)
			{
				if (value.Equals("Center"))
				{
					pager.Alignment = PagerAlignment.Center;
				}
				if (value.Equals("Left"))
				{
					pager.Alignment = PagerAlignment.Left;
				}
				if (value.Equals("Right"))
				{
					pager.Alignment = PagerAlignment.Right;
				}
			}
			value = tr.GetAttribute("PrevText");
			if (value != null)
			{
				pager.PrevText = value;
			}
			value = tr.GetAttribute("NextText");
			if (value != null)
			{
				pager.NextText = value;
			}
		}


		/// <summary>
		/// Each image URL is copied as plain text when present. Absent attributes keep the grid's
		/// existing image paths.
		/// </summary>
		private void ReadImageUrls(ImageUrls imageUrls, XmlReader tr)
		{
			string value = null;
			value = tr.GetAttribute("BlankImage");
			if (value != null)
			{
				imageUrls.BlankImage = value;
			}
			value = tr.GetAttribute("CurrentEditRowImage");
			if (value != null)
			{
				imageUrls.CurrentEditRowImage = value;
			}
			value = tr.GetAttribute("CurrentRowImage");
			if (value != null)
			{
				imageUrls.CurrentRowImage = value;
			}
			value = tr.GetAttribute("CollapseImage");
			if (value != null)
			{
				imageUrls.CollapseImage = value;
			}
			value = tr.GetAttribute("CurrentRowImage");
			if (value != null)
			{
				imageUrls.CurrentRowImage = value;
			}
			value = tr.GetAttribute("ExpandImage");
			if (value != null)
			{
				imageUrls.ExpandImage = value;
			}
			value = tr.GetAttribute("GridCornerImage");
			if (value != null)
			{
				imageUrls.GridCornerImage = value;
			}
			value = tr.GetAttribute("GroupByImage");
			if (value != null)
			{
				imageUrls.GroupByImage = value;
			}
			value = tr.GetAttribute("GroupDownArrow");
			if (value != null)
			{
				imageUrls.GroupDownArrow = value;
			}
			value = tr.GetAttribute("GroupUpArrow");
			if (value != null)
			{
				imageUrls.GroupUpArrow = value;
			}
			value = tr.GetAttribute("ImageDirectory");
			if (value != null)
			{
				imageUrls.ImageDirectory = value;
			}
			value = tr.GetAttribute("NewRowImage");
			if (value != null)
			{
				imageUrls.NewRowImage = value;
			}
			value = tr.GetAttribute("RowLabelBlankImage");
			if (value != null)
			{
				imageUrls.RowLabelBlankImage = value;
			}
			value = tr.GetAttribute("SortAscending");
			if (value != null)
			{
				imageUrls.SortAscending = value;
			}
			value = tr.GetAttribute("SortDescending");
			if (value != null)
			{
				imageUrls.SortDescending = value;
			}
			value = tr.GetAttribute("UnGroupByImage");
			if (value != null)
			{
				imageUrls.UnGroupByImage = value;
			}
		}




		/// <summary>
		/// Maps a border-style name onto the ASP.NET BorderStyle enum with exact, case-sensitive
		/// matching. Null, "NotSet" and any unknown value all give NotSet, so "dashed" in lowercase
		/// yields NotSet, not Dashed.
		/// </summary>
		private System.Web.UI.WebControls.BorderStyle GetBorderStyle(string value)
		{
			if (value == null || value.Equals("NotSet"))
			{
				return System.Web.UI.WebControls.BorderStyle.NotSet;
			}
			if (value.Equals("None"))
			{
				return System.Web.UI.WebControls.BorderStyle.None;
			}
			if (value.Equals("Solid"))
			{
				return System.Web.UI.WebControls.BorderStyle.Solid;
			}
			if (value.Equals("Dashed"))
			{
				return System.Web.UI.WebControls.BorderStyle.Dashed;
			}
			if (value.Equals("Dotted"))
			{
				return System.Web.UI.WebControls.BorderStyle.Dotted;
			}
			if (value.Equals("Double"))
			{
				return System.Web.UI.WebControls.BorderStyle.Double;
			}
			if (value.Equals("Groove"))
			{
				return System.Web.UI.WebControls.BorderStyle.Groove;
			}
			if (value.Equals("Inset"))
			{
				return System.Web.UI.WebControls.BorderStyle.Inset;
			}
			if (value.Equals("Outset"))
			{
				return System.Web.UI.WebControls.BorderStyle.Outset;
			}
			if (value.Equals("Ridge"))
			{
				return System.Web.UI.WebControls.BorderStyle.Ridge;
			}
			// default value
			return System.Web.UI.WebControls.BorderStyle.NotSet;
		}



		/// <summary>
		/// Reads four optional Unit attributes from the current element without moving the reader.
		/// LoadLayout calls it with currStyle.Margin.
		/// </summary>
		public void ReadMargin(Infragistics.WebUI.Shared.Margin margin, XmlReader tr)
		{
			string value = null;

			value = tr.GetAttribute("Top");
			if (value != null)
			{
				margin.Top = new System.Web.UI.WebControls.Unit(value);
			}

			value = tr.GetAttribute("Left");
			if (value != null)
			{
				margin.Left = new System.Web.UI.WebControls.Unit(value);
			}

			value = tr.GetAttribute("Right");
			if (value != null)
			{
				margin.Right = new System.Web.UI.WebControls.Unit(value);
			}

			value = tr.GetAttribute("Bottom");
			if (value != null)
			{
				margin.Bottom = new System.Web.UI.WebControls.Unit(value);
			}
		}



		/// <summary>
		/// Same layout as ReadMargin, applied to a style's Padding.
		/// </summary>
		public void ReadPadding(Infragistics.WebUI.Shared.Padding padding, XmlReader tr)
		{
			string value = null;

			value = tr.GetAttribute("Top");
			if (value != null)
			{
				padding.Top = new System.Web.UI.WebControls.Unit(value);
			}

			value = tr.GetAttribute("Left");
			if (value != null)
			{
				padding.Left = new System.Web.UI.WebControls.Unit(value);
			}

			value = tr.GetAttribute("Right");
			if (value != null)
			{
				padding.Right = new System.Web.UI.WebControls.Unit(value);
			}

			value = tr.GetAttribute("Bottom");
			if (value != null)
			{
				padding.Bottom = new System.Web.UI.WebControls.Unit(value);
			}
		}



		/// <summary>
		/// Reads per-side border colors as ARGB integers and per-side widths as Units. Sides whose
		/// attribute is absent keep their current values.
		/// </summary>
		public void ReadBorderDetails(Infragistics.WebUI.Shared.BorderDetails borderDetails, XmlReader tr)
		{
			string value = null;
			// border colors
			value = tr.GetAttribute("ColorTop");
			if (value != null)
			{
				borderDetails.ColorTop = System.Drawing.Color.FromArgb(System.Convert.ToInt32(value));
			}
			value = tr.GetAttribute("ColorLeft");
			if (value != null)
			{
				borderDetails.ColorLeft = System.Drawing.Color.FromArgb(System.Convert.ToInt32(value));
			}
			value = tr.GetAttribute("ColorRight");
			if (value != null)
			{
				borderDetails.ColorRight = System.Drawing.Color.FromArgb(System.Convert.ToInt32(value));
			}
			value = tr.GetAttribute("ColorBottom");
			if (value != null)
			{
				borderDetails.ColorBottom = System.Drawing.Color.FromArgb(System.Convert.ToInt32(value));
			}
			// border widths
			value = tr.GetAttribute("WidthTop");
			if (value != null)
			{
				borderDetails.WidthTop = new System.Web.UI.WebControls.Unit(value);
			}
			value = tr.GetAttribute("WidthLeft");
			if (value != null)
			{
				borderDetails.WidthLeft = new System.Web.UI.WebControls.Unit(value);
			}
			value = tr.GetAttribute("WidthRight");
			if (value != null)
			{
				borderDetails.WidthRight = new System.Web.UI.WebControls.Unit(value);
			}
			value = tr.GetAttribute("WidthBottom");
			if (value != null)
			{
				borderDetails.WidthBottom = new System.Web.UI.WebControls.Unit(value);
			}
		}



		/// <summary>
		/// Reads the Font-* attributes from the same element as the style that owns the font, so no
		/// separate font element is needed.
		/// </summary>
		public void ReadFont(System.Web.UI.WebControls.FontInfo font, XmlReader tr)
		{
			string value = null;

			value = tr.GetAttribute("Font-Name");
			if (value != null)
			{
				font.Name = value;
			}

			// Names is read after Name. On an ASP.NET FontInfo, setting Names also sets the
			// primary name, so a Font-Names attribute decides the final font list when both
			// attributes are present.
			value = tr.GetAttribute("Font-Names");
			if (value != null)
			{
				// Split on commas without trimming. For example, "Arial, Verdana" yields "Arial"
				// and " Verdana", the second with a leading space.
				font.Names = value.Split(new Char[] {','});
			}

			value = tr.GetAttribute("Font-Size");
			if (value != null)
			{
				// FontUnit accepts sizes such as "10pt" or named sizes such as "Large".
				font.Size = new System.Web.UI.WebControls.FontUnit(value);
			}

			value = tr.GetAttribute("Font-Bold");
			if (value != null)
			{
				font.Bold = System.Convert.ToBoolean(value);
			}

			value = tr.GetAttribute("Font-Italic");
			if (value != null)
			{
				font.Italic = System.Convert.ToBoolean(value);
			}

			value = tr.GetAttribute("Font-Overline");
			if (value != null)
			{
				font.Overline = System.Convert.ToBoolean(value);
			}

			value = tr.GetAttribute("Font-Underline");
			if (value != null)
			{
				font.Underline = System.Convert.ToBoolean(value);
			}
		}



		/// <summary>
		/// Copies every recognised style attribute from the current element, then finishes by
		/// reading the font attributes from that same element through ReadFont. The reader is never
		/// advanced, so child elements of a style element are left for the caller's loop.
		/// </summary>
		public void ReadStyle(GridItemStyle style, XmlReader tr)
		{
			string value = null;

			// Background Color
			value = tr.GetAttribute("BackColor");
			if (value != null)
			{
				style.BackColor = System.Drawing.Color.FromArgb(System.Convert.ToInt32(value));
			}

			// Foreground Color
			value = tr.GetAttribute("ForeColor");
			if (value != null)
			{
				style.ForeColor = System.Drawing.Color.FromArgb(System.Convert.ToInt32(value));
			}

			// Border Color
			value = tr.GetAttribute("BorderColor");
			if (value != null)
			{
				style.BorderColor = System.Drawing.Color.FromArgb(System.Convert.ToInt32(value));
			}

			// Border Style
			value = tr.GetAttribute("BorderStyle");
			if (value != null)
			{
				style.BorderStyle = GetBorderStyle(value);
			}

			// Background Image
			value = tr.GetAttribute("BackgroundImage");
			if (value != null)
			{
				style.BackgroundImage = value;
			}

			// Custom Rules
			value = tr.GetAttribute("CustomRules");
			if (value != null)
			{
				style.CustomRules = value;
			}

			// Css Class
			value = tr.GetAttribute("CssClass");
			if (value != null)
			{
				style.CssClass = value;
			}

			// Height
			value = tr.GetAttribute("Height");
			if (value != null)
			{
				style.Height = new System.Web.UI.WebControls.Unit(value);
			}

			// Width
			value = tr.GetAttribute("Width");
			if (value != null)
			{
				style.Width = new System.Web.UI.WebControls.Unit(value);
			}

			// border width
			value = tr.GetAttribute("BorderWidth");
			if (value != null)
			{
				style.BorderWidth = new System.Web.UI.WebControls.Unit(value);
			}

			// Wrap
			value = tr.GetAttribute("Wrap");
			if (value != null)
			{
				style.Wrap = System.Convert.ToBoolean(value);
			}

			// Horizontal Alignment
			value = tr.GetAttribute("HorizontalAlign");
			if (value != null)
			{
				// These are separate ifs rather than else-ifs, but the values are distinct, so at
				// most one assignment happens.
				if (value.Equals("NotSet"))
				{
					style.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.NotSet;
				}
				if (value.Equals("Center"))
				{
					style.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
				}
				if (value.Equals("Justify"))
				{
					style.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Justify;
				}
				if (value.Equals("Left"))
				{
					style.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
				}
				if (value.Equals("Right"))
				{
					style.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Right;
				}
			}

			// Vertical Alignment
			value = tr.GetAttribute("VerticalAlign");
			if (value != null)
			{
				if (value.Equals("NotSet"))
				{
					style.VerticalAlign = System.Web.UI.WebControls.VerticalAlign.NotSet;
				}
				if (value.Equals("Bottom"))
				{
					style.VerticalAlign = System.Web.UI.WebControls.VerticalAlign.Bottom;
				}
				if (value.Equals("Middle"))
				{
					style.VerticalAlign = System.Web.UI.WebControls.VerticalAlign.Middle;
				}
				if (value.Equals("Top"))
				{
					style.VerticalAlign = System.Web.UI.WebControls.VerticalAlign.Top;
				}
			}

			// Cursor
			value = tr.GetAttribute("Cursor");
			if (value != null)
			{
				if (value.Equals("Auto"))
				{
					style.Cursor = Infragistics.WebUI.Shared.Cursors.Auto;
				}
				if (value.Equals("Crosshair"))
				{
					style.Cursor = Infragistics.WebUI.Shared.Cursors.Crosshair;
				}
				if (value.Equals("Default"))
				{
					style.Cursor = Infragistics.WebUI.Shared.Cursors.Default;
				}
				if (value.Equals("Hand"))
				{
					style.Cursor = Infragistics.WebUI.Shared.Cursors.Hand;
				}
				if (value.Equals("Help"))
				{
					style.Cursor = Infragistics.WebUI.Shared.Cursors.Help;
				}
				if (value.Equals("Move"))
				{
					style.Cursor = Infragistics.WebUI.Shared.Cursors.Move;
				}
				if (value.Equals("NotSet"))
				{
					style.Cursor = Infragistics.WebUI.Shared.Cursors.NotSet;
				}
				if (value.Equals("Text"))
				{
					style.Cursor = Infragistics.WebUI.Shared.Cursors.Text;
				}
				if (value.Equals("Wait"))
				{
					style.Cursor = Infragistics.WebUI.Shared.Cursors.Wait;
				}
			}

			// Only "Ellipsis" is recognised; any other value leaves TextOverflow as it was.
			value = tr.GetAttribute("TextOverflow");
			if (value != null)
			{
				if (value.Equals("Ellipsis"))
				{
					style.TextOverflow = TextOverflow.Ellipsis;
				}
			}

			// Font
			ReadFont(style.Font, tr);
		}


		/// <summary>
		/// Replaces the collection's contents with the Band children of the current Bands element.
		/// Example: Bands sits at depth 2, so each Band is at depth 3. ReadBand returns on
		/// &lt;/Band&gt; at depth 3, which is greater than 2, so the loop continues; &lt;/Bands&gt;
		/// at depth 2 then ends it.
		/// </summary>
		public void ReadBands(BandsCollection bands, XmlReader tr)
		{
			UltraGridBand currentBand = null;
			// Cleared before reading, so a Bands element with no Band children leaves the layout
			// with no bands. LoadLayout's Rows handling then relies on bands being present.
			bands.Clear();

			int startDepth = tr.Depth;

			while (tr.Read()) 
			{
				System.Xml.XmlNodeType nType = tr.NodeType;
				if (nType == XmlNodeType.Element && tr.Name == "Band")  
				{
					// View-state tracking starts before any property is set, so the values read
					// below are recorded as changes to be persisted.
					currentBand = new UltraGridBand();
					((System.Web.UI.IStateManager)currentBand).TrackViewState();
					bands.Add(currentBand);
					// ReadBand consumes the band's whole subtree, including columns and styles,
					// and leaves the reader on the band's end tag.
					this.ReadBand(currentBand, tr);
				}

				// Reaching depth at or above the Bands element means its end tag has been read;
				// returning leaves the reader there for LoadLayout's loop.
				if (tr.Depth <= startDepth)
				{
					return;
				}
			}
		}


		/// <summary>
		/// Copies band-level attributes, then reads the band's child elements (styles and Columns)
		/// until its end tag. Expects the reader on the Band start tag and leaves it on the
		/// matching end tag.
		/// </summary>
		public void ReadBand(UltraGridBand band, XmlReader tr)
		{
			string value = null;

			value = tr.GetAttribute("AddButtonCaption");
			if (value != null)
			{
				band.AddButtonCaption = value;
			}
			
			value = tr.GetAttribute("AddButtonToolTipText");
			if (value != null)
			{
				band.AddButtonToolTipText = value;
			}

			value = tr.GetAttribute("AllowAdd");
			if (value != null)
			{
				if (value == "NotSet")
				{
					band.AllowAdd = AllowAddNew.NotSet;
				}
				if (value == "No")
				{
					band.AllowAdd = AllowAddNew.No;
				}
				if (value == "Yes")
				{
					band.AllowAdd = AllowAddNew.Yes;
				}
			}

			value = tr.GetAttribute("AllowColSizing");
			if (value != null)
			{
				if (value == "Fixed")
				{
					band.AllowColSizing = AllowSizing.Fixed;
				}
				if (value == "Free")
				{
					band.AllowColSizing = AllowSizing.Free;
				}
				if (value == "NotSet")
				{
					band.AllowColSizing = AllowSizing.NotSet;
				}
			}

			value = tr.GetAttribute("AllowColumnMoving");
			if (value != null)
			{
				if (value == "None")
				{
					band.AllowColumnMoving = AllowColumnMoving.None;
				}
				if (value == "NotSet")
				{
					band.AllowColumnMoving = AllowColumnMoving.NotSet;
				}
				if (value == "OnServer")
				{
					band.AllowColumnMoving = AllowColumnMoving.OnServer;
				}
			}

			value = tr.GetAttribute("AllowAdd");
			if (value != null)
			{
				if (value == "No")
				{
					band.AllowAdd = AllowAddNew.No;
				}
				if (value == "NotSet")
				{
					band.AllowAdd = AllowAddNew.NotSet;
				}
				if (value == "Yes")
				{
					band.AllowAdd = AllowAddNew.Yes;
				}
			}

			value = tr.GetAttribute("AllowDelete");
			if (value != null)
			{
				if (value == "No")
				{
					band.AllowDelete = AllowDelete.No;
				}
				if (value == "NotSet")
				{
					band.AllowDelete = AllowDelete.NotSet;
				}
				if (value == "Yes")
				{
					band.AllowDelete = AllowDelete.Yes;
				}
			}

			value = tr.GetAttribute("AllowSorting");
			if (value != null)
			{
				if (value == "No")
				{
					band.AllowSorting = AllowSorting.No;
				}
				if (value == "NotSet")
				{
					band.AllowSorting = AllowSorting.NotSet;
				}
				if (value == "OnClient")
				{
					band.AllowSorting = AllowSorting.OnClient;
				}
				if (value == "Yes")
				{
					band.AllowSorting = AllowSorting.Yes;
				}
			}

			value = tr.GetAttribute("AllowUpdate");
			if (value != null)
			{
				if (value == "No")
				{
					band.AllowUpdate = AllowUpdate.No;
				}
				if (value == "NotSet")
				{
					band.AllowUpdate = AllowUpdate.NotSet;
				}
				if (value == "RowTemplateOnly")
				{
					band.AllowUpdate = AllowUpdate.RowTemplateOnly;
				}
				if (value == "Yes")
				{
					band.AllowUpdate = AllowUpdate.Yes;
				}
			}

			value = tr.GetAttribute("BaseTableName");
			if (value != null)
			{
				band.BaseTableName = value;
			}

			value = tr.GetAttribute("BorderCollapse");
			if (value != null)
			{
				if (value == "Collapse")
				{
					band.BorderCollapse = BorderCollapse.Collapse;
				}
				if (value == "NotSet")
				{
					band.BorderCollapse = BorderCollapse.NotSet;
				}
				if (value == "Separate")
				{
					band.BorderCollapse = BorderCollapse.Separate;
				}
			}

			value = tr.GetAttribute("CellClickAction");
			if (value != null)
			{
				if (value == "CellSelect")
				{
					band.CellClickAction = CellClickAction.CellSelect;
				}
				if (value == "Edit")
				{
					band.CellClickAction = CellClickAction.Edit;
				}
				if (value == "NotSet")
				{
					band.CellClickAction = CellClickAction.NotSet;
				}
				if (value == "RowSelect")
				{
					band.CellClickAction = CellClickAction.RowSelect;
				}
			}
			value = tr.GetAttribute("CellPadding");
			// Empty strings and "NotSet" are skipped, so they leave the band's padding unchanged.
			// Other values go through XmlConvert.ToInt32, which is culture-invariant and throws on
			// non-numeric text.
			if (value != null && value.Length > 0 && value != "NotSet")
			{
				band.CellPadding = System.Xml.XmlConvert.ToInt32(value);
			}
			
			value = tr.GetAttribute("CellSpacing");
			if (value != null && value.Length > 0 && value != "NotSet")
			{
				band.CellSpacing = System.Xml.XmlConvert.ToInt32(value);
			}
			
			value = tr.GetAttribute("ChildBandColumn");
			if (value != null)
			{
				band.ChildBandColumn = value;
			}
			
			value = tr.GetAttribute("ColFootersVisible");
			if (value != null)
			{
				if (value == "No")
				{
					band.ColFootersVisible = ShowMarginInfo.No;
				}
				if (value == "NotSet")
				{
					band.ColFootersVisible = ShowMarginInfo.NotSet;
				}
				if (value == "Yes")
				{
					band.ColFootersVisible = ShowMarginInfo.Yes;
				}
			}

			value = tr.GetAttribute("ColHeadersVisible");
			if (value != null)
			{
				if (value == "No")
				{
					band.ColHeadersVisible = ShowMarginInfo.No;
				}
				if (value == "NotSet")
				{
					band.ColHeadersVisible = ShowMarginInfo.NotSet;
				}
				if (value == "Yes")
				{
					band.ColHeadersVisible = ShowMarginInfo.Yes;
				}
			}

			value = tr.GetAttribute("CollapseImage");
			if (value != null)
			{
				band.CollapseImage = value;
			}

			value = tr.GetAttribute("CurrentEditRowImage");
			if (value != null)
			{
				band.CurrentEditRowImage = value;
			}

			value = tr.GetAttribute("CurrentRowImage");
			if (value != null)
			{
				band.CurrentRowImage = value;
			}

			value = tr.GetAttribute("DataKeyField");
			if (value != null)
			{
				band.DataKeyField = value;
			}

			value = tr.GetAttribute("DefaultColWidth");
			// "NotSet" is skipped here because Unit cannot parse it; any other text must be a
			// valid unit string.
			if (value != null && value != "NotSet")
			{
				band.DefaultColWidth = new System.Web.UI.WebControls.Unit(value);
			}

			value = tr.GetAttribute("DefaultRowHeight");
			if (value != null && value != "NotSet")
			{
				band.DefaultRowHeight = new System.Web.UI.WebControls.Unit(value);
			}

			value = tr.GetAttribute("Expandable");
			if (value != null)
			{
				if (value == "No")
				{
					band.Expandable = Expandable.No;
				}
				if (value == "NotSet")
				{
					band.Expandable = Expandable.NotSet;
				}
				if (value == "Yes")
				{
					band.Expandable = Expandable.Yes;
				}
			}

			value = tr.GetAttribute("ExpandImage");
			if (value != null)
			{
				band.ExpandImage = value;
			}

			value = tr.GetAttribute("GridLines");
			if (value != null)
			{
				if (value == "Both")
				{
					band.GridLines = UltraGridLines.Both;
				}
				if (value == "Horizontal")
				{
					band.GridLines = UltraGridLines.Horizontal;
				}
				if (value == "None")
				{
					band.GridLines = UltraGridLines.None;
				}
				if (value == "NotSet")
				{
					band.GridLines = UltraGridLines.NotSet;
				}
				if (value == "Vertical")
				{
					band.GridLines = UltraGridLines.Vertical;
				}
			}

			value = tr.GetAttribute("HeaderClickAction");
			if (value != null)
			{
				if (value == "NotSet")
				{
					band.HeaderClickAction = HeaderClickAction.NotSet;
				}
				if (value == "Select")
				{
					band.HeaderClickAction = HeaderClickAction.Select;
				}
				if (value == "SortMulti")
				{
					band.HeaderClickAction = HeaderClickAction.SortMulti;
				}
				if (value == "SortSingle")
				{
					band.HeaderClickAction = HeaderClickAction.SortSingle;
				}
			}

			value = tr.GetAttribute("Hidden");
			if (value != null)
			{
				// XmlConvert.ToBoolean accepts only "true", "false", "1" and "0" (lowercase).
				// "True" throws.
				band.Hidden = System.Xml.XmlConvert.ToBoolean(value);
			}
			
			value = tr.GetAttribute("Indentation");
			if (value != null)
			{
				band.Indentation = System.Xml.XmlConvert.ToInt32(value);
			}
			
			value = tr.GetAttribute("Key");
			if (value != null)
			{
				band.Key = value;
			}
			
			value = tr.GetAttribute("NullText");
			if (value != null)
			{
				band.NullText = value;
			}

			// Taken while the reader is still on the Band start tag, since GetAttribute does not
			// move it. The loop below compares against this depth to find the band's end tag.
			int startDepth = tr.Depth;

			while (tr.Read()) 
			{
				System.Xml.XmlNodeType nType = tr.NodeType;

				if (nType == XmlNodeType.Element) 
				{

					if (tr.Name == "RowExpAreaStyle")
					{
						// Each named child style is read from its own element's attributes. These
						// are separate ifs, so only the element name decides which band style is
						// filled.
						ReadStyle(band.RowExpAreaStyle, tr);
					}
					if (tr.Name == "EditCellStyle")
					{
						ReadStyle(band.EditCellStyle, tr);
					}
					if (tr.Name == "FooterStyle")
					{
						ReadStyle(band.FooterStyle, tr);
					}
					if (tr.Name == "HeaderStyle")
					{
						ReadStyle(band.HeaderStyle, tr);
					}
					if (tr.Name == "RowAlternateStyle")
					{
						ReadStyle(band.RowAlternateStyle, tr);
					}
					if (tr.Name == "RowExpAreaStyle")
					{
						ReadStyle(band.RowExpAreaStyle, tr);
					}
					if (tr.Name == "SelectedRowStyle")
					{
						ReadStyle(band.SelectedRowStyle, tr);
					}
					if (tr.Name == "SelectedGroupByRowStyle")
					{
						ReadStyle(band.SelectedGroupByRowStyle, tr);
					}
					if (tr.Name == "SelectedHeaderStyle")
					{
						ReadStyle(band.SelectedHeaderStyle, tr);
					}
					if (tr.Name == "RowTemplateStyle")
					{
						ReadStyle(band.RowTemplateStyle, tr);
					}
					if (tr.Name == "RowSelectorStyle")
					{
						ReadStyle(band.RowSelectorStyle, tr);
					}
					if (tr.Name == "Columns") 
					{
						// ReadColumns reads Column elements until the reader rises above its fixed
						// depth threshold, and leaves the reader for this loop's depth check.
						this.ReadColumns(band.Columns, tr);
					}
				}

				// When the reader reaches </Band> at the band's own depth the method returns,
				// leaving ReadBands to continue with the next sibling.
				if (tr.Depth <= startDepth)
				{
					return;
				}
			}
		}


		/// <summary>
		/// Appends each Column element to columns. Unlike ReadBands it does not clear the
		/// collection first, and it ends on an absolute reader depth rather than one recorded at
		/// entry, so the nesting of Columns in the document must match that threshold.
		/// </summary>
		public void ReadColumns(ColumnsCollection columns, XmlReader tr)
		{
			UltraGridColumn currColumn = null;

			while (tr.Read()) 
			{
				System.Xml.XmlNodeType nType = tr.NodeType;

				if ( nType == XmlNodeType.Element && tr.Name == "Column" ) 
				{
					// The new column follows whatever view-state tracking mode the owning
					// collection is in, instead of calling TrackViewState itself.
					currColumn = new UltraGridColumn(((System.Web.UI.IStateManager)columns).IsTrackingViewState);
						
					columns.Add(currColumn);
					// ReadColumn consumes the column's subtree and leaves the reader on its end
					// tag, or on the element itself when it is empty.
					ReadColumn(currColumn, tr);
				}

				// once we are back above the Columns element, we can quit looking at the columns
				if (tr.Depth < 5)
				{
					return;
				}
			}
		}


		/// <summary>
		/// Copies column attributes, then reads nested styles, the value list and validators.
		/// Unlike most attributes, AllowNull and AllowUpdate are forced to a default when absent,
		/// so a reused column does not keep older settings.
		/// </summary>
		public void ReadColumn(UltraGridColumn column, XmlReader tr)
		{
			string value = null;

			value = tr.GetAttribute("AllowGroupBy");
			if (value != null)
			{
				if (value == "No")
				{
					column.AllowGroupBy = AllowGroupBy.No;
				}
				if (value == "NotSet")
				{
					column.AllowGroupBy = AllowGroupBy.NotSet;
				}
				if (value == "Yes")
				{
					column.AllowGroupBy = AllowGroupBy.Yes;
				}
			}

			// Only the exact text "False" turns AllowNull off. Any other present value, including
			// "false", leaves it unchanged, while an absent attribute forces it back to true.
			value = tr.GetAttribute("AllowNull");
			if (value != null)
			{
				if (value == "False")
				{
					column.AllowNull = false;
				}
			}
			else
			{
				// default value is always true
				if (! column.AllowNull)
				{
					column.AllowNull = true;
				}
			}

			value = tr.GetAttribute("AllowResize");
			if (value != null)
			{
				if (value == "Fixed")
				{
					column.AllowResize = AllowSizing.Fixed;
				}
				if (value == "Free")
				{
					column.AllowResize = AllowSizing.Free;
				}
				if (value == "NotSet")
				{
					column.AllowResize = AllowSizing.NotSet;
				}
			}

			// Recognises No, Yes and RowTemplateOnly. A present but unknown value leaves
			// AllowUpdate untouched, while a missing attribute resets it to NotSet below.
			value = tr.GetAttribute("AllowUpdate");
			if (value != null) 
			{
				if (value == "No")
				{
					column.AllowUpdate = AllowUpdate.No;
				}
				else if (value == "Yes")
				{
					column.AllowUpdate = AllowUpdate.Yes;
				}
				else if (value == "RowTemplateOnly")
				{
					column.AllowUpdate = AllowUpdate.RowTemplateOnly;
				}
			}
			else
			{
				// default value is always NotSet (if it is not written out)
				if (column.AllowUpdate != AllowUpdate.NotSet)
				{
					column.AllowUpdate = AllowUpdate.NotSet;
				}
			}

			value = tr.GetAttribute("BaseColumnName");
			if (value != null)
			{
				column.BaseColumnName = value;
			}

			value = tr.GetAttribute("Case");
			if (value != null)
			{
				if (value == "Lower")
				{
					column.Case = Case.Lower;
				}
				if (value == "Unchanged")
				{
					column.Case = Case.Unchanged;
				}
				if (value == "Upper")
				{
					column.Case = Case.Upper;
				}
			}

			value = tr.GetAttribute("CellButtonDisplay");
			if (value != null)
			{
				if (value == "Always")
				{
					column.CellButtonDisplay = CellButtonDisplay.Always;
				}
				if (value == "OnMouseEnter")
				{
					column.CellButtonDisplay = CellButtonDisplay.OnMouseEnter;
				}
			}

			value = tr.GetAttribute("CellMultiline");
			if (value != null)
			{
				if (value == "No")
				{
					column.CellMultiline = CellMultiline.No;
				}
				if (value == "NotSet")
				{
					column.CellMultiline = CellMultiline.NotSet;
				}
				if (value == "Yes")
				{
					column.CellMultiline = CellMultiline.Yes;
				}
			}

			value = tr.GetAttribute("DataType");
			if (value != null)
			{
				// DataType is stored as the raw type-name string from the file.
				column.DataType = value;
			}

			value = tr.GetAttribute("DefaultValue");
			if (value != null)
			{
				column.DefaultValue = value;
			}

			value = tr.GetAttribute("FieldLen");
			if (value != null)
			{
				// FieldLen uses XmlConvert, so "50" works but "50.0" or an empty string throws.
				column.FieldLen = System.Xml.XmlConvert.ToInt32(value);
			}
			
			value = tr.GetAttribute("FooterText");
			if (value != null)
			{
				column.FooterText = value;
			}

			value = tr.GetAttribute("FooterTotal");
			if (value != null)
			{
				if (value == "Avg")
				{
					column.FooterTotal = SummaryInfo.Avg;
				}
				if (value == "Count")
				{
					column.FooterTotal = SummaryInfo.Count;
				}
				if (value == "Max")
				{
					column.FooterTotal = SummaryInfo.Max;
				}
				if (value == "Min")
				{
					column.FooterTotal = SummaryInfo.Min;
				}
				if (value == "Sum")
				{
					column.FooterTotal = SummaryInfo.Sum;
				}
				if (value == "Text")
				{
					column.FooterTotal = SummaryInfo.Text;
				}
			}

			value = tr.GetAttribute("Format");
			if (value != null)
			{
				column.Format = value;
			}

			value = tr.GetAttribute("HeaderClickAction");
			if (value != null)
			{
				if (value == "NotSet")
				{
					column.HeaderClickAction = HeaderClickAction.NotSet;
				}
				if (value == "Select")
				{
					column.HeaderClickAction = HeaderClickAction.Select;
				}
				if (value == "SortMulti")
				{
					column.HeaderClickAction = HeaderClickAction.SortMulti;
				}
				if (value == "SortSingle")
				{
					column.HeaderClickAction = HeaderClickAction.SortSingle;
				}
			}

			value = tr.GetAttribute("HeaderText");
			if (value != null)
			{
				column.HeaderText = value;
			}

			value = tr.GetAttribute("Hidden");
			if (value != null)
			{
				column.Hidden = System.Xml.XmlConvert.ToBoolean(value);
			}
			
			value = tr.GetAttribute("IsBound");
			if (value != null)
			{
				column.IsBound = System.Xml.XmlConvert.ToBoolean(value);
			}
			
			value = tr.GetAttribute("Key");
			if (value != null)
			{
				column.Key = value;
			}

			value = tr.GetAttribute("MergeCells");
			if (value != null)
			{
				column.MergeCells = System.Xml.XmlConvert.ToBoolean(value);
			}
			
			value = tr.GetAttribute("NullText");
			if (value != null)
			{
				column.NullText = value;
			}
			
			value = tr.GetAttribute("Selected");
			if (value != null)
			{
				column.Selected = System.Xml.XmlConvert.ToBoolean(value);
			}
			
			value = tr.GetAttribute("ServerOnly");
			if (value != null)
			{
				column.ServerOnly = System.Xml.XmlConvert.ToBoolean(value);
			}
			
			value = tr.GetAttribute("Type");
			if (value != null)
			{
				if (value == "Button")
				{
					column.Type = ColumnType.Button;
				}
				if (value == "CheckBox")
				{
					column.Type = ColumnType.CheckBox;
				}
				if (value == "DropDownList")
				{
					column.Type = ColumnType.DropDownList;
				}
				if (value == "HyperLink")
				{
					column.Type = ColumnType.HyperLink;
				}
				// The Type values are tested independently; only these five names are recognised.
				if (value == "NotSet")
				{
					column.Type = ColumnType.NotSet;
				}
			}

			value = tr.GetAttribute("Width");
			if (value != null)
			{
				// Width accepts Unit strings such as "100px"; there is no NotSet guard here,
				// unlike the band defaults.
				column.Width = new System.Web.UI.WebControls.Unit(value);
			}

			int startDepth = tr.Depth;

			// A self-closing Column has no end tag. Without this check the loop would read past it
			// into the next sibling. For an empty column the method returns with the reader still
			// on the element itself.
			if (! tr.IsEmptyElement)
			{
				while (tr.Read()) 
				{
					System.Xml.XmlNodeType nType = tr.NodeType;

					if (nType == XmlNodeType.Element) 
					{
						// The else-if chain hands each child to exactly one reader. ValueList and
						// Validators consume their own subtrees; style elements are read in place.
						if (tr.Name == "CellButtonStyle") 
						{
							this.ReadStyle(column.CellButtonStyle, tr);
						}
						else if (tr.Name == "CellStyle")
						{
							this.ReadStyle(column.CellStyle, tr);
						}
						else if (tr.Name == "FooterStyle")
						{
							this.ReadStyle(column.FooterStyle, tr); 
						}
						else if (tr.Name == "HeaderStyle")
						{
							this.ReadStyle(column.HeaderStyle, tr); 
						}
						else if (tr.Name == "SelectedCellStyle")
						{
							this.ReadStyle(column.SelectedCellStyle, tr); 
						}
						else if (tr.Name == "SelectedHeaderStyle")
						{
							this.ReadStyle(column.SelectedHeaderStyle, tr); 
						}
						else if (tr.Name == "ValueList") 
						{
							this.ReadValueList(column.ValueList, tr); 
						}
						else if (tr.Name == "Validators") 
						{
							this.ReadValidators(column.Validators, tr); 
						}
					}

					// once we are back above the Column element, we can quit looking at the column
					if (tr.Depth <= startDepth)
					{
						// The reader is now on </Column>; ReadColumns continues from there.
						return;
					}
				}
			}
		}


		/// <summary>
		/// Rebuilds rows from the Row, GroupByRow and FooterText children of the current Rows
		/// element. bandLevel is the index in bands that these rows belong to, and ReadRow calls
		/// back into this method for nested Rows.
		/// </summary>
		public void ReadRows(RowsCollection rows, XmlReader tr, BandsCollection bands, int bandLevel)
		{
			UltraGridRow currRow = null;
			// Cleared before the empty-element check, so a self-closing <Rows/> empties the
			// collection and returns at once.
			rows.Clear();

			int startDepth = tr.Depth;

			if (tr.IsEmptyElement)
			{
				return;
			}

			while (tr.Read()) 
			{
				System.Xml.XmlNodeType nType = tr.NodeType;

				if (nType == XmlNodeType.Element) 
				{
					if (tr.Name == "FooterText") 
					{
						// ColumnNo is required. int.Parse throws if it is missing or non-numeric,
						// and the footer text is keyed by that column index.
						int fColIndex = int.Parse(tr.GetAttribute("ColumnNo"));
						string footerText = tr.GetAttribute("Text");

						rows.SetFooterText(fColIndex, footerText);
					}
					if (tr.Name == "Row") 
					{
						currRow = new UltraGridRow();
						((System.Web.UI.IStateManager)currRow).TrackViewState();

						// The row is added before its attributes and children are read, so it is
						// already in the collection while ReadRow fills it.
						rows.Add( currRow, true, false );
						this.ReadRow(currRow, tr, bands, bandLevel);
					}

					if (tr.Name == "GroupByRow") 
					{
						GroupByRow currGBRow = new GroupByRow();
						((System.Web.UI.IStateManager)currGBRow).TrackViewState();

						// The group-by column is given as an index into the current band's
						// columns. For example, Column="2" at bandLevel 0 selects
						// bands[0].Columns[2], so columns must be loaded before data.
						string colNo = tr.GetAttribute("Column");
						if (colNo != null)
						{
							int colNoInt = System.Xml.XmlConvert.ToInt32(colNo);

							// Added only when a Column attribute is present. Without it, ReadRow
							// below still reads the element's subtree, which moves the reader past
							// it, but the row is not put into the collection.
							rows.Add( currGBRow, true, false );

							currGBRow.Column = bands[bandLevel].Columns[colNoInt];
						}
						this.ReadRow(currGBRow, tr, bands, bandLevel);
					}
				}

				// once we are back above the Rows element, we can quit looking at the rows
				if (tr.Depth <= startDepth)
				{
					return;
				}
			}
		}


		/// <summary>
		/// Copies row attributes, then reads nested Rows, Cells and style elements until the row's
		/// end tag. Nested rows recurse through ReadRows with the band level chosen below.
		/// </summary>
		public void ReadRow(UltraGridRow row, XmlReader tr, BandsCollection bands, int bandLevel)
		{
			string value = null;
			// GetAttribute does not move the reader, so the depth taken here is the Row element's
			// own depth, used to detect its end tag.
			int rowStartDepth = tr.Depth;

			value = tr.GetAttribute("Expanded");
			if (value != null)
			{
				row.Expanded = System.Xml.XmlConvert.ToBoolean(value);
			}

			value = tr.GetAttribute("Height");
			if (value != null)
			{
				row.Height = new System.Web.UI.WebControls.Unit(value);
			}

			value = tr.GetAttribute("Hidden");
			if (value != null)
			{
				row.Hidden = System.Xml.XmlConvert.ToBoolean(value);
			}

			value = tr.GetAttribute("Key");
			if (value != null)
			{
				row.Key = value;
			}

			value = tr.GetAttribute("Selected");
			if (value != null)
			{
				row.Selected = System.Xml.XmlConvert.ToBoolean(value);
			}

			value = tr.GetAttribute("ShowExpand");
			if (value != null)
			{
				row.ShowExpand = System.Xml.XmlConvert.ToBoolean(value);
			}

			value = tr.GetAttribute("CellMultiline");
			if (value != null)
			{
				if (value == "Fixed")
				{
					row.Sizing = AllowSizing.Fixed;
				}
				if (value == "Free")
				{
					row.Sizing = AllowSizing.Free;
				}
				if (value == "NotSet")
				{
					row.Sizing = AllowSizing.NotSet;
				}
			}

			value = tr.GetAttribute("Tag");
			if (value != null)
			{
				row.Tag = value;
			}

			while (tr.Read()) 
			{
				// stop once we are back to the Row element and not its children
				System.Xml.XmlNodeType nType = tr.NodeType;
				if (nType == XmlNodeType.Element) 
				{
					if (tr.Name == "Rows")
					{
						// see if this row is a GroupByRow -- if it is, we do not go to the next level of depth
						if (!( row is GroupByRow))
						{
							// A normal row's children belong to the next band, while a group-by
							// row's children stay in the same band. Example: a Row at level 0
							// containing Rows gives children at level 1; a GroupByRow at level 0
							// gives children at level 0.
							bandLevel++;
						}

						// The child collection is bound to its band before ReadRows runs, so the
						// band must exist at that index; a nested level deeper than the loaded
						// bands fails here.
						row.Rows.Band = bands[bandLevel];
						ReadRows(row.Rows, tr, bands, bandLevel);
					}
					else if (tr.Name == "Cells")
					{
						// ReadCells consumes the Cells subtree and returns on its end tag.
						ReadCells(row.Cells, tr);
					}
					else if (tr.Name == "RowSelectorStyle") 
					{  
						this.ReadStyle(row.RowSelectorStyle, tr); 
					}
					else if (tr.Name == "Style") 
					{  
						this.ReadStyle(row.Style, tr); 
					}
				}

				// Reaching the row's own depth means its end tag has been read; ReadRows then
				// continues with the next sibling row.
				if ( tr.Depth <= rowStartDepth )
				{
					return;
				}
			}
		}


		/// <summary>
		/// Appends a new cell for each Cell child of the current Cells element, without clearing
		/// the collection first, and stops on the Cells end tag.
		/// </summary>
		public void ReadCells(CellsCollection cells, XmlReader tr)
		{
			UltraGridCell currCell;

			int startDepth = tr.Depth;

			while (tr.Read()) 
			{
				System.Xml.XmlNodeType nType = tr.NodeType;

				if (nType == XmlNodeType.Element && tr.Name == "Cell") 
				{
					// Tracking starts before the cell is added and filled, so the values read
					// below are kept in view state.
					currCell = new UltraGridCell();
					((System.Web.UI.IStateManager)currCell).TrackViewState();
					cells.Add(currCell);
					ReadCell(currCell, tr);
				}

				// once we are back above the Cells element, we can quit looking at the cells
				if (tr.Depth <= startDepth)
				{
					return;
				}
			}
		}



		/// <summary>
		/// Copies cell attributes, then reads an optional nested Style. Expects the reader on the
		/// Cell start tag.
		/// </summary>
		public void ReadCell(UltraGridCell cell, XmlReader tr)
		{
			string value = null;

			value = tr.GetAttribute("AllowEditing");
			if (value != null)
			{
				if (value == "No")
				{
					cell.AllowEditing = AllowEditing.No;
				}
				if (value == "NotSet")
				{
					cell.AllowEditing = AllowEditing.NotSet;
				}
				if (value == "Yes")
				{
					cell.AllowEditing = AllowEditing.Yes;
				}
			}
			value = tr.GetAttribute("ColSpan");
			if (value != null)
			{
				// ColSpan and RowSpan are read with XmlConvert. For example, "2" spans two
				// columns; a non-integer throws.
				cell.ColSpan = System.Xml.XmlConvert.ToInt32(value);
			}
			value = tr.GetAttribute("Key");
			if (value != null)
			{
				cell.Key = value;
			}
			value = tr.GetAttribute("RowSpan");
			if (value != null)
			{
				cell.RowSpan = System.Xml.XmlConvert.ToInt32(value);
			}
			value = tr.GetAttribute("Tag");
			if (value != null)
			{
				cell.Tag = value;
			}
			value = tr.GetAttribute("Text");
			if (value != null)
			{
				cell.Text = value;
			}

			int startDepth = tr.Depth;

			// A self-closing Cell has no children or end tag, so the method returns with the
			// reader still on it rather than reading into the next cell.
			if (tr.IsEmptyElement)
			{
				return;
			}

			while (tr.Read()) 
			{
				System.Xml.XmlNodeType nType = tr.NodeType;

				if (nType == XmlNodeType.Element) 
				{
					if (tr.Name == "Style") 
					{  
						this.ReadStyle(cell.Style, tr); 
					}
				}

				// once we are back above the Cell element, we can quit looking at the cell
				if (tr.Depth <= startDepth)
				{
					return;
				}
			}
		}


		/// <summary>
		/// Copies value-list attributes, then reads its Style and ValueListItems children. Items
		/// are appended to the existing list.
		/// </summary>
		private void ReadValueList(ValueList valueList, XmlReader tr)
		{
			string value = null;

			value = tr.GetAttribute("DataMember");
			if (value != null)
			{
				valueList.DataMember = value;
			}

			value = tr.GetAttribute("DisplayMember");
			if (value != null)
			{
				valueList.DisplayMember = value;
			}

			value = tr.GetAttribute("DisplayStyle");
			if (value != null)
			{
				// Only DataValue and DisplayText are matched; a present but unknown value keeps
				// the current style.
				switch (value)
				{
					case "DataValue" :
						valueList.DisplayStyle = ValueListDisplayStyle.DataValue;
						break;
					case "DisplayText" :
						valueList.DisplayStyle = ValueListDisplayStyle.DisplayText;
						break;
				}
			}
			else
			{
				// A missing DisplayStyle attribute resets the style to Default, so values from an
				// earlier load do not remain.
				if (valueList.DisplayStyle != ValueListDisplayStyle.Default)
				{
					valueList.DisplayStyle = ValueListDisplayStyle.Default;
				}
			}

			value = tr.GetAttribute("Key");
			if (value != null)
			{
				valueList.Key = value;
			}

			value = tr.GetAttribute("Prompt");
			if (value != null)
			{
				valueList.Prompt = value;
			}

			value = tr.GetAttribute("ValueMember");
			if (value != null)
			{
				valueList.ValueMember = value;
			}

			// Depth of the ValueList element, used by the outer loop to find its end tag.
			int vlStartDepth = tr.Depth;

			while (tr.Read()) 
			{
				System.Xml.XmlNodeType nType = tr.NodeType;

				if (nType == XmlNodeType.Element) 
				{
					if (tr.Name == "Style") 
					{  
						ReadStyle(valueList.Style, tr); 
					}
					else if (tr.Name == "ValueListItems") 
					{
						ValueListItem currValueListItem;

						int startDepth = tr.Depth;

						// Reads ValueListItem elements directly instead of through a helper,
						// creating one item per element and copying its four optional attributes.
						while (tr.Read()) 
						{
							System.Xml.XmlNodeType vlItemsNType = tr.NodeType;

							if (vlItemsNType == XmlNodeType.Element && tr.Name == "ValueListItem") 
							{
								currValueListItem = new ValueListItem();
								((System.Web.UI.IStateManager)currValueListItem).TrackViewState();
								// The item is added before its attributes are set; tracking was
								// started first, so these values are kept in view state.
								valueList.ValueListItems.Add(currValueListItem);

								value = tr.GetAttribute("DataValue");
								if (value != null)
								{
									currValueListItem.DataValue = value;
								}
								value = tr.GetAttribute("DisplayText");
								if (value != null)
								{
									currValueListItem.DisplayText = value;
								}
								value = tr.GetAttribute("Key");
								if (value != null)
								{
									currValueListItem.Key = value;
								}

								value = tr.GetAttribute("Tag");
								if (value != null)
								{
									currValueListItem.Tag = value;
								}
							}

							// once we are back above the ValueListItems element, we can quit looking at the item
							if (tr.Depth <= startDepth)
							{
								// This returns from ReadValueList itself, not just from the inner
								// loop. The reader is left on the ValueListItems end tag, and
								// ReadColumn's loop continues from there.
								return;
							}
						}
					}
				}

				// Reached when ValueList has no ValueListItems child; the reader is then on the
				// ValueList end tag.
				if (tr.Depth <= vlStartDepth)
				{
					return;
				}
			}
		}


		/// <summary>
		/// Appends a ValidatorItem for each child of that name, with its Value attribute. It
		/// returns on the Validators end tag, leaving ReadColumn's loop to continue.
		/// </summary>
		private void ReadValidators(ValidatorItemsCollection validators, XmlReader tr)
		{
			string value = null;

			ValidatorItem currValidator;

			int startDepth = tr.Depth;

			while (tr.Read()) 
			{
				System.Xml.XmlNodeType nType = tr.NodeType;

				if (nType == XmlNodeType.Element && tr.Name == "ValidatorItem") 
				{
					currValidator = new ValidatorItem();
					((System.Web.UI.IStateManager)currValidator).TrackViewState();
					// Each validator is tracked and added before its value is set, matching how
					// cells and value-list items are created.
					validators.Add(currValidator);

					value = tr.GetAttribute("Value");
					if (value != null)
					{
						currValidator.Value = value;
					}
				}

				// once we are back above the Validators element, we can quit looking at the item
				if (tr.Depth <= startDepth)
				{
					return;
				}
			}
		}



	}

}
