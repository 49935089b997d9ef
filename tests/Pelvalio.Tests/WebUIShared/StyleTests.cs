/*
 * Checks that the shared Style keeps its added properties (padding, border details, cursor, custom
 * rules) through view state, CopyFrom, MergeWith and Reset, and that GetStyleAttributes writes
 * them next to the base properties. Every test starts from the same Sample style.
 */
using System.Drawing;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.WebUI.Shared;
using Xunit;
using Style = Infragistics.WebUI.Shared.Style;

namespace Pelvalio.Tests.WebUIShared
{
	/// <summary>The shared Style as the controls use it: copied, merged, reset, kept in view state and written as CSS.</summary>
	public class StyleTests
	{
		private static Style Sample()
		{
			// The true argument starts view-state tracking, so the values set below are part of
			// the saved state.
			Style style = new Style(true);
			style.BackColor = Color.Red;
			style.Padding.Top = Unit.Pixel(5);
			style.BorderDetails.ColorLeft = Color.Blue;
			style.Cursor = Cursors.Hand;
			style.CustomRules = "overflow:auto;";
			return style;
		}

		[Fact]
		public void View_state_carries_the_added_properties()
		{
			object state = ((IStateManager)Sample()).SaveViewState();

			Style loaded = new Style();
			((IStateManager)loaded).LoadViewState(state);
			Assert.Equal(Color.Red, loaded.BackColor);
			Assert.Equal(Unit.Pixel(5), loaded.Padding.Top);
			Assert.Equal(Color.Blue, loaded.BorderDetails.ColorLeft);
			Assert.Equal(Cursors.Hand, loaded.Cursor);
			Assert.Equal("overflow:auto;", loaded.CustomRules);
		}

		[Fact]
		public void Copy_merge_and_reset_cover_the_added_properties()
		{
			Style copy = new Style();
			copy.CopyFrom(Sample());
			Assert.Equal(Unit.Pixel(5), copy.Padding.Top);
			Assert.Equal(Cursors.Hand, copy.Cursor);

			Style merged = new Style();
			merged.Cursor = Cursors.Wait;
			// MergeWith fills only unset properties: the Wait cursor stays, and the padding comes
			// from the sample.
			merged.MergeWith(Sample());
			Assert.Equal(Cursors.Wait, merged.Cursor);
			Assert.Equal(Unit.Pixel(5), merged.Padding.Top);

			Assert.True(Style.HasData(copy));
			// After Reset, HasData is false and the string properties read as empty strings, not
			// null.
			copy.Reset();
			Assert.False(Style.HasData(copy));
			Assert.Equal(string.Empty, copy.CustomRules);
			Assert.Equal(string.Empty, copy.BackgroundImage);

			Style onlyPadding = new Style();
			// A margin alone counts as data.
			onlyPadding.Margin.Left = Unit.Pixel(1);
			Assert.True(Style.HasData(onlyPadding));
		}

		[Fact]
		public void The_css_holds_base_and_added_properties()
		{
			// The Hand cursor is written as cursor:pointer, and CustomRules is added to the CSS
			// text.
			string css = Sample().GetStyleAttributes(null).Value;
			Assert.Contains("background-color:Red", css);
			Assert.Contains("padding-top:5px", css);
			Assert.Contains("border-left-color:Blue", css);
			Assert.Contains("cursor:pointer", css);
			Assert.Contains("overflow:auto", css);
		}
	}
}
