using System;
using System.Collections;
using System.Web.UI;

namespace Infragistics.WebUI.Shared
{
	/// <summary>
	/// The sub-objects of an object or control, by id, saved and loaded with its view state, and
	/// its values by id.
	/// </summary>
	internal sealed class SubObjectTable
	{
		private Hashtable table;

		/// <summary>The value set under the id in the state, or <paramref name="defaultValue"/>.</summary>
		internal static T GetValue<T>(StateBag state, string id, T defaultValue)
		{
			object o = state[id];
			return o == null ? defaultValue : (T)o;
		}

		/// <summary>Sets the value under the id in the state; null removes it.</summary>
		internal static void SetValue(StateBag state, string id, object value)
		{
			if (value == null)
				state.Remove(id);
			else
				state[id] = value;
		}

		/// <summary>The sub-objects, in no order.</summary>
		internal ICollection Values { get { return this.table == null ? (ICollection)new object[0] : this.table.Values; } }

		/// <summary>The sub-object of the id, or null.</summary>
		internal IStateManager Get(string id)
		{
			return this.table == null ? null : this.table[id] as IStateManager;
		}

		/// <summary>Sets the sub-object of the id; null removes it. It tracks state when its holder does.</summary>
		internal void Set(string id, IStateManager subObject, bool isTracking)
		{
			if (this.table == null)
				this.table = new Hashtable();
			if (subObject == null)
			{
				this.table.Remove(id);
				return;
			}
			this.table[id] = subObject;
			if (isTracking && !subObject.IsTrackingViewState)
				subObject.TrackViewState();
		}

		/// <summary>Removes every sub-object.</summary>
		internal void Clear()
		{
			if (this.table != null)
				this.table.Clear();
		}

		/// <summary>Starts tracking the view state of every sub-object.</summary>
		internal void TrackViewState()
		{
			foreach (IStateManager sub in this.Values)
				sub.TrackViewState();
		}

		/// <summary>The (id, state) pairs of the sub-objects that have state, or null.</summary>
		internal object[] SaveViewState()
		{
			if (this.table == null)
				return null;
			ArrayList subs = null;
			foreach (DictionaryEntry entry in this.table)
			{
				object state = ((IStateManager)entry.Value).SaveViewState();
				if (state == null)
					continue;
				if (subs == null)
					subs = new ArrayList();
				subs.Add(new Pair(entry.Key, state));
			}
			return subs == null ? null : subs.ToArray();
		}

		/// <summary>
		/// Loads states saved by <see cref="SaveViewState"/>; a sub-object not held yet is made by
		/// <paramref name="create"/> and kept by <paramref name="set"/>, or its state is skipped when
		/// none is made.
		/// </summary>
		internal void LoadViewState(object savedState, Func<string, IStateManager> create, Action<string, IStateManager> set)
		{
			object[] subs = savedState as object[];
			if (subs == null)
				return;
			foreach (Pair sub in subs)
			{
				string id = (string)sub.First;
				IStateManager subObject = this.Get(id);
				if (subObject == null)
				{
					subObject = create(id);
					if (subObject == null)
						continue;
					set(id, subObject);
				}
				subObject.LoadViewState(sub.Second);
			}
		}
	}
}
