/*
 * Holds the groove border style and the padding of 5 that the group box renderers use for their
 * default CSS classes.
 */
using System.Web.UI.WebControls;
namespace Infragistics.WebUI.Misc
{
	internal class DefaultConstants
	{
		internal	const	BorderStyle	DefaultBorderStyle	= BorderStyle.Groove;
		internal	const	int			DefaultPadding		= 5;

		public DefaultConstants()
		{
		}
	}
}
