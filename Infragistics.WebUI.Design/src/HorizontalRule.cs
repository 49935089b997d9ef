/*
 * Supplies a designer-only control, hidden from the toolbox, that draws a two-pixel etched
 * horizontal line in system colours, sized by default to 150 by 2 pixels.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Infragistics.WebUI.Design
{
	[ToolboxItem(false)]
	public class HorizontalRule : System.Windows.Forms.UserControl
	{

		private System.ComponentModel.Container components = null;
        
		public HorizontalRule()
		{
			InitializeComponent();
		}

        #region Event Handlers

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Pen p;
            Rectangle r = e.ClipRectangle;

            // Both rows of the rule need at least two pixels of height in the area being
            // repainted, so a shorter clip skips drawing.
            if (r.Height < 2)//nothing to paint
                return;

            p = SystemPens.ControlDark;
            e.Graphics.DrawLine(p, e.ClipRectangle.Left, e.ClipRectangle.Top, e.ClipRectangle.Right, e.ClipRectangle.Top);

            // The light line one pixel below the dark one gives the sunken, etched look.
            p = SystemPens.ControlLight;
            e.Graphics.DrawLine(p, e.ClipRectangle.Left, e.ClipRectangle.Top + 1, e.ClipRectangle.Right, e.ClipRectangle.Top + 1);
        }
        #endregion

        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
        
        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.Name = "HorizontalRule";
            this.Size = new System.Drawing.Size(150, 2);
        }
        #endregion

	}
}
