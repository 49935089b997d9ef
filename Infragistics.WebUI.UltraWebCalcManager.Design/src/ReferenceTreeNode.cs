/*
 * A tree node that carries a calc reference, the relative name that the operand tree drags as
 * text, and a base-reference flag that callers set. All three properties are plain get/set over
 * fields, and the flag starts false.
 */
#region Using directives
using Infragistics.Win.UltraWinTree;
using Infragistics.WebUI.CalcEngine;
#endregion Using directives

namespace Infragistics.WebUI.UltraWebCalcManager.Design
{
	internal class ReferenceTreeNode : UltraTreeNode
	{
		IUltraCalcReference reference;
		string relativeName;
		bool isBaseReference = false;

		/// <summary>
		/// Passes a null key to UltraTreeNode, so only the display text is given to the base node.
		/// </summary>
		public ReferenceTreeNode( string text, IUltraCalcReference reference, string relativeName )
			: base( null, text )
		{
			this.reference = reference;
			this.relativeName = relativeName;
		}

		public IUltraCalcReference Reference
		{
			get
			{
				return this.reference;
			}
			set
			{
				this.reference = value;
			}
		}

		public string RelativeName
		{
			get
			{
				return this.relativeName;
			}
			set
			{
				this.relativeName = value;
			}
		}


		public bool IsBaseReference
		{
			get
			{
				return this.isBaseReference;
			}
			set
			{
				this.isBaseReference = value;
			}
		}
    }
}
