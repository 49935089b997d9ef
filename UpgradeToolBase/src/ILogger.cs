/*
 * Declares a logger contract: text writes, old-versus-new value writes flagged as assembly or not,
 * plus Open and Close.
 */
namespace UpgradeToolBase
{
	public interface ILogger
	{
		void Write(string str);
		void Write(string oldValue, string newValue, bool isAssembly);
		void WriteLine(string str);
		void WriteLine(string oldValue, string newValue, bool isAssembly);
		void Open();
		void Close();
	}
}
