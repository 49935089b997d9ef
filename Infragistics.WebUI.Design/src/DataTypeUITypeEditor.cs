/*
 * Lets a designer property grid pick a System.Type from a fixed list in a drop-down. Because
 * GetEditStyle asks for drop-down style, the grid calls EditValue, which fills a ListBox from
 * Types, preselects the current value and shows it through the editor service. The service is kept
 * in a field so the click handler can close the drop-down before the chosen type is returned.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Infragistics.WebUI.Design
{
    public class DataTypeUITypeEditor : UITypeEditor
    {
        /// <summary>
        /// Set during EditValue and read by OnListClick; null until a service is found.
        /// </summary>
        IWindowsFormsEditorService edSvc = null;

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {			
            return UITypeEditorEditStyle.DropDown;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // Without a context instance or provider no drop-down can be shown, so the incoming
            // value is returned unchanged.
            if ( context != null && context.Instance != null && provider != null)
            {
                edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService) );
                if (edSvc != null)
                {
                    object[] items = new object[ this.Types.Length ];
                    this.Types.CopyTo( items, 0 );

                    ListBox listBox = new ListBox();
                    listBox.Items.AddRange( items );
                 
                    // Preselects the current type; if value is not in the list, nothing is
                    // selected.
                    listBox.SelectedItem = value;

                    // Add an event handler to capture the user selction.
                    listBox.Click += new EventHandler( this.OnListClick );

                    // if the preferred height is less then the height then just use the preferred height
                    if ( listBox.PreferredHeight < listBox.Height )
                       listBox.Height = listBox.PreferredHeight;

                    // Show the dropdown below the editor.            
                    edSvc.DropDownControl( listBox );

                    // Null when the current value was not listed and the user closed without
                    // choosing, so the old value is kept.
                    if (listBox.SelectedItem != null)
                        value = listBox.SelectedItem as Type;
                }
            }
            return value;
        }

        /// <summary>
        /// A single click both picks the item and ends the drop-down, letting DropDownControl
        /// return to EditValue.
        /// </summary>
        private void OnListClick(object sender, EventArgs e)
        {
            if ( edSvc != null)
            {
                // Close the dropdown.                
                edSvc.CloseDropDown();
            }
        }
		
        /// <summary>
        /// Each read builds a new array, in the order the list shows.
        /// </summary>
        protected virtual Type[] Types
        {
            get{
                return new Type[]{typeof(string),
                                     typeof(bool),
                                     typeof(int),
                                     typeof(double),
                                     typeof(float),
                                     typeof(DateTime),
                                     typeof(uint),
                                     typeof(long),
                                     typeof(short),
                                     typeof(ulong),
                                     typeof(ushort),
                                     typeof(decimal),
                                     typeof(byte),
                                     typeof(sbyte),
                                     typeof(Guid),
                                     typeof(System.Drawing.Color),
                                     typeof(object),
                                     typeof(System.Drawing.Bitmap)
                };
            }
        }

    }
}
