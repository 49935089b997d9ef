using System;
using System.ComponentModel;
using System.Web.UI;

namespace Infragistics.WebUI.Shared
{
	/// <summary>
	/// A sub-object of a control that keeps its properties in its own view state, saved and loaded
	/// with the control's.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public abstract class WebComponentBase : IStateManager
	{
		private StateBag viewState;
		private bool isTracking;

		/// <summary>Creates the object; it starts tracking its view state once told to.</summary>
		protected WebComponentBase()
		{
		}

		/// <summary>The property values of the object.</summary>
		protected StateBag ViewState
		{
			get
			{
				if (this.viewState == null)
				{
					this.viewState = new StateBag(false);
					if (this.isTracking)
						((IStateManager)this.viewState).TrackViewState();
				}
				return this.viewState;
			}
		}

		/// <summary>True once the object tracks changes of its view state.</summary>
		protected bool IsTrackingViewState { get { return this.isTracking; } }

		/// <summary>Starts tracking changes, so later values are saved with the control's view state.</summary>
		protected virtual void TrackViewState()
		{
			this.isTracking = true;
			if (this.viewState != null)
				((IStateManager)this.viewState).TrackViewState();
		}

		/// <summary>The values changed since tracking began, or null.</summary>
		protected virtual object SaveViewState()
		{
			return this.viewState == null ? null : ((IStateManager)this.viewState).SaveViewState();
		}

		/// <summary>Restores values saved by <see cref="SaveViewState"/>.</summary>
		protected virtual void LoadViewState(object state)
		{
			if (state != null)
				((IStateManager)this.ViewState).LoadViewState(state);
		}

		bool IStateManager.IsTrackingViewState { get { return this.IsTrackingViewState; } }
		void IStateManager.TrackViewState() { this.TrackViewState(); }
		object IStateManager.SaveViewState() { return this.SaveViewState(); }
		void IStateManager.LoadViewState(object state) { this.LoadViewState(state); }

		/// <summary>Empty, so the designer shows no text for the object.</summary>
		public override string ToString()
		{
			return string.Empty;
		}
	}

	/// <summary>
	/// An always-design-mode site given to objects edited in the designer dialogs without a site of
	/// their own.
	/// </summary>
	public sealed class SiteSurrogate : ISite
	{
		/// <summary>The one instance.</summary>
		public static readonly SiteSurrogate Instance = new SiteSurrogate();

		private SiteSurrogate()
		{
		}

		/// <summary>No component.</summary>
		public IComponent Component { get { return null; } }
		/// <summary>No container.</summary>
		public IContainer Container { get { return null; } }
		/// <summary>Always true.</summary>
		public bool DesignMode { get { return true; } }
		/// <summary>No name.</summary>
		public string Name { get { return null; } set { } }
		/// <summary>Offers no service.</summary>
		public object GetService(Type serviceType) { return null; }
	}

	/// <summary>
	/// A control that the grid can use to edit and show cell values.
	/// </summary>
	public interface IProvidesEmbeddableEditor
	{
		/// <summary>The editor control's ID.</summary>
		string EditorID { get; }
		/// <summary>The editor control's client ID.</summary>
		string EditorClientID { get; }
		/// <summary>True when the editor edits values of the type.</summary>
		bool CanEditType(Type type);
		/// <summary>True when the editor shows values of the type.</summary>
		bool CanRenderType(Type type);
		/// <summary>The HTML that shows the value.</summary>
		string RenderValue(object value);
	}

	/// <summary>
	/// A data-bound control that tells whether it still needs binding.
	/// </summary>
	public interface IDataBindable
	{
		/// <summary>True while the control must still bind to its data.</summary>
		bool RequiresDataBinding { get; set; }
	}

	/// <summary>
	/// A text control whose text the spell checker reads and writes through client-side delegates.
	/// </summary>
	public interface ISupportSpellCheck
	{
		/// <summary>Client script returning the control's client object.</summary>
		string ClientSideObjectDelegate { get; }
		/// <summary>Client script reading the text.</summary>
		string ClientSideGetTextDelegate { get; }
		/// <summary>Client script writing the text.</summary>
		string ClientSideSetTextDelegate { get; }
	}

	/// <summary>
	/// A control that takes its styles from a CSS style sheet.
	/// </summary>
	public interface IProvideStyleSheet
	{
		/// <summary>The style sheet's file name.</summary>
		string StyleSheetFileName { get; set; }
		/// <summary>The style sheet's directory.</summary>
		string StyleSheetDirectory { get; set; }
		/// <summary>The class rules read from the style sheet; null for none.</summary>
		ParsedStyleCollection ParsedStyles { get; set; }
	}
}
