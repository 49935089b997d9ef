namespace Legacy
{
	public class Default : System.Web.UI.Page
	{
	}
}
