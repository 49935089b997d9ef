/*
 * Smart-tag action list whose Quick Design entry calls back into the handler the owning designer
 * passed to the constructor.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace Infragistics.WebUI.Design
{
	/// <summary>
	/// DesignerBase with alist of actions on the properties.
	/// </summary>
	public  class DesignerBaseDesignerActionList : DesignerActionListBase
	{
        private EventHandler _OnQuickDesignClick;


		#region DesignerBaseDesignerActionList Constructor
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="component"></param>
		public DesignerBaseDesignerActionList( IComponent component, EventHandler onQuickDesignClick) : base(component)
		{
            this.OnQuickDesignClick = onQuickDesignClick;
		}


        private EventHandler OnQuickDesignClick
        {
            get { return this._OnQuickDesignClick; }
            set { _OnQuickDesignClick = value; }
        }
		
		#endregion //DesignerBaseDesignerActionList Constructor

		public override void QuickDesign()
		{
            // With a null handler Quick Design does nothing; otherwise the handler receives this
            // list as sender and EventArgs.Empty.
            if (OnQuickDesignClick != null)
                OnQuickDesignClick(this, EventArgs.Empty);
		}
	}
}
