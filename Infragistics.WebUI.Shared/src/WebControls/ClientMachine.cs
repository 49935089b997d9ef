using System;
using System.Globalization;
using System.Web;
using System.Web.UI;

namespace Infragistics.WebUI.WebControls
{
	/// <summary>
	/// The browser that sent the current request, read from its user agent.
	/// </summary>
	public class ClientMachine
	{
		private bool isReady;
		private bool isIE;
		private bool isFirefox;
		private bool isNetscape;
		private bool isUpLevel;

		/// <summary>Creates an empty description; <see cref="FillValues"/> fills it.</summary>
		public ClientMachine()
		{
		}

		/// <summary>True once <see cref="FillValues"/> has read the request.</summary>
		public bool IsReady { get { return this.isReady; } }
		/// <summary>Internet Explorer.</summary>
		public bool IsIE { get { return this.isIE; } }
		/// <summary>Firefox.</summary>
		public bool IsFirefox { get { return this.isFirefox; } }
		/// <summary>Netscape.</summary>
		public bool IsNetscape { get { return this.isNetscape; } }
		/// <summary>A browser that runs the controls' client script (IE 5 and later, Mozilla 5 browsers, Opera 7 and later).</summary>
		public bool IsUpLevel { get { return this.isUpLevel; } }

		/// <summary>The control's browser description, made and filled on first use.</summary>
		internal static ClientMachine Of(Control control, ref ClientMachine client)
		{
			if (client == null)
				client = new ClientMachine();
			if (!client.IsReady)
				client.FillValues(control);
			return client;
		}

		/// <summary>Reads the user agent of the request the control answers.</summary>
		public void FillValues(Control control)
		{
			HttpContext context = HttpContext.Current;
			string agent = null;
			try
			{
				if (control != null && control.Page != null)
					agent = control.Page.Request.UserAgent;
			}
			catch (HttpException)
			{
			}
			if (agent == null && context != null)
				agent = context.Request.UserAgent;
			FillValues(agent);
		}

		/// <summary>Reads a user agent string.</summary>
		internal void FillValues(string userAgent)
		{
			string agent = userAgent ?? string.Empty;
			this.isFirefox = agent.IndexOf("Firefox", StringComparison.OrdinalIgnoreCase) >= 0;
			this.isNetscape = agent.IndexOf("Netscape", StringComparison.OrdinalIgnoreCase) >= 0;
			this.isIE = !this.isFirefox && (agent.IndexOf("MSIE", StringComparison.Ordinal) >= 0 || agent.IndexOf("Trident/", StringComparison.Ordinal) >= 0);
			bool opera = agent.IndexOf("Opera", StringComparison.Ordinal) >= 0;

			if (opera)
				this.isUpLevel = VersionAfter(agent, "Opera") >= 7 || VersionAfter(agent, "Version/") >= 7;
			else if (this.isIE && agent.IndexOf("MSIE", StringComparison.Ordinal) >= 0)
				this.isUpLevel = VersionAfter(agent, "MSIE") >= 5;
			else
				this.isUpLevel = VersionAfter(agent, "Mozilla/") >= 5;
			this.isReady = true;
		}

		// The major version number that follows the token, or 0.
		private static int VersionAfter(string agent, string token)
		{
			int i = agent.IndexOf(token, StringComparison.Ordinal);
			if (i < 0)
				return 0;
			i += token.Length;
			while (i < agent.Length && (agent[i] == ' ' || agent[i] == '/'))
				i++;
			int start = i;
			while (i < agent.Length && char.IsDigit(agent[i]))
				i++;
			int version;
			return int.TryParse(agent.Substring(start, i - start), NumberStyles.None, CultureInfo.InvariantCulture, out version) ? version : 0;
		}
	}
}
