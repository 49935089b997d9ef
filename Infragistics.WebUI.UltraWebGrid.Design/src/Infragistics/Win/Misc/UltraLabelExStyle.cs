/*
 * Defines an internal set of label styles with fixed integer values from zero to two.
 */
using System.Drawing.Design;
using System.Windows.Forms;
using System.Drawing.Text;


namespace Infragistics.Win.Misc
{
    #region UltraLabelExStyle

    /// <summary>
    /// Specifies an <see cref="UltraLabelEx"/> style.
    /// </summary>
    internal enum UltraLabelExStyle
    {
        /// <summary>
        /// Being zero, this is the value an unassigned field of this enum type holds.
        /// </summary>
        Default = 0,
		Office2003OutlookNavPaneCurrentGroupHeader = 1,
		Office2003OutlookNavPaneGroupHeader = 2,
	}

    #endregion UltraLabelExStyle
}
