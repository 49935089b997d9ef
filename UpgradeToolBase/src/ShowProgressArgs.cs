/*
 * Progress event payload: total projects, projects processed so far, and whether the latest one
 * was upgraded.
 */
using System;

namespace UpgradeToolBase
{
	public class ShowProgressArgs : System.EventArgs
	{
		public int TotalProjects;
		public int ProjectsSoFar;
		public bool ProjectUpgraded;

		public ShowProgressArgs(int totalItems, int itemsSoFar, bool projUpgraded)
		{
			TotalProjects = totalItems;
			ProjectsSoFar = itemsSoFar;
			ProjectUpgraded = projUpgraded;
		}
	}
}
