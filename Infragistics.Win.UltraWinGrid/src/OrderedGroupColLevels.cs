using System;
using System.Collections;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// used to specify the position, level and group of a col being dragged/moved
	/// </summary>
	internal class OrderedGroupColLevels 
	{
		private ArrayList levels = null;
		private int levelCount = -1;
		
		/// <summary>
		/// colHeaderList is expected in level order; each level's run of headers becomes its own
		/// list.
		/// </summary>
		internal OrderedGroupColLevels( ArrayList colHeaderList, int levelCount ) 
		{
			this.levelCount = levelCount;
			CreateColLevels( colHeaderList );
		}

		internal void Dispose()
		{
			if( null != this.levels )
			{
				this.Levels.Clear();
			}
		}

		internal ArrayList GetLevelColHeaderList(  int level )
		{
			if ( level < 0 || level >= this.Levels.Count )
				return null;

            return(ArrayList)this.Levels[level];
		}

		internal ArrayList Levels
		{
			get
			{
				if( null == this.levels )
					this.levels = new ArrayList();
			
				return this.levels;
			}
		}

		internal int LevelCount
		{
			get{ return this.levelCount; }
		}

		#region Implementation

		internal ArrayList GetHeaderList()
		{
			ArrayList list = new ArrayList();
			// Headers come back level by level in the order held in each level list.
			for ( int i = 0; i < this.LevelCount; i++ )
			{
				ArrayList unOrderList = this.GetLevelColHeaderList( i );

				if( unOrderList != null )
				{
					for ( int j = 0; j < unOrderList.Count; j++ )
					{
						try
						{
							list.Add( unOrderList[j] );
						}
						catch( Exception )
						{
							list.Clear();
							list = null;
							return null;
						}
					}
				}
			}
			return list;
		}

		internal bool ClearLevels() 
		{
			for( int i =0; i < this.Levels.Count; i++ )
			{
				ArrayList list = this.Levels[i] as ArrayList;

				if( null != list )
				{
					ClearLevel( list );
					list.Clear();
					list = null;
				}
			}
			this.Levels.Clear();
      
			return true;
		}
    
		internal bool ClearLevel( ArrayList columnHeaderList )
		{
			if ( null == columnHeaderList )
				return false;

			columnHeaderList.Clear();
      
			return true;
		}

		internal bool CreateColLevels( ArrayList colHeaderList )
		{
			ClearLevels();
			CreateLevel( colHeaderList, 0, 0 );
			return true;
		}


		/// <summary>
		/// Recurses one level per call, starting each level at the first header whose level differs
		/// from the previous one. Headers of levels 0,0,1 give lists [h0,h1] and [h2].
		/// </summary>
		internal bool CreateLevel( ArrayList colHeaderList, int startCol, int lastLevel ) 
		{
			int level = lastLevel;
			bool retVal = true;

			// create list of level cols that comprises this level
			//
			ArrayList levelColHeaderList = new ArrayList();
      
			// if colHeaderList count is zero then group is empty so
			// add an empty level
			//
			// make sure to adjust loop since we're already in the first level
			//
			if( colHeaderList != null && colHeaderList.Count == 0)
			{
				// add list to children level list
				//
				try
				{
					this.Levels.Add( levelColHeaderList );
				}
				catch( Exception )
				{
					retVal = false;
				}

				// see if there is a next levelw to recurse
				//
				if ( level < (this.LevelCount - 1) )
				{
					CreateLevel( colHeaderList, 0, ++level );
					return true;
				}
			}
            // otherwise add contiguous included columns for this level,
			// we may break out earlier if we hit a column for next level
			//
			else
			{
				try
				{
					// add list to children level list
					//
					this.Levels.Add(levelColHeaderList);

					int j;
					for ( j = startCol; j < ( colHeaderList.Count ); j++ ) 
					{
						ColumnHeader ch = colHeaderList[j] as ColumnHeader;

						if( null != ch )
						{
							// Headers are assumed grouped by level; a header whose level is out of
							// order starts the next level, if any, and all remaining headers go there.
							if ( level != ch.Column.Level && level < (this.levelCount - 1) )
							{
								CreateLevel( colHeaderList, j, ++level );
								return true;
							}

							levelColHeaderList.Add( ch );
						}
					}
      
					// see if there is a next level to recurse
					//
					if ( j >= colHeaderList.Count && level < (this.levelCount - 1) )
					{
						CreateLevel( colHeaderList, j, ++level );
						return true;
					}
				}
				catch( Exception )
				{
					retVal = false;
				}
			}
			return retVal;
		}

		#endregion Implementation
	}


	/// <summary>
	/// used to dummy up a new ordering when dragging and dropping column(s)
	/// </summary>
	internal class OrderedDropColumns 
	{
		private bool valid = false;   
        private DropLocation dropLocation;
		private GroupHeader dropGroupHeader = null;

		private ArrayList dragItems = null;
		private OrderedGroupColLevels groupColLevels = null;
        
		internal OrderedDropColumns( DropLocationInfo dropLocationInfo, ArrayList dragItems ) 
		{
			this.dropLocation = dropLocationInfo.DropLocation;
			this.dragItems = dragItems;
			this.dropGroupHeader = dropLocationInfo.GroupHeader;
            this.groupColLevels = null;
			this.Valid = true;
            
			CreateDropColumnsList( dropLocationInfo );
            
		}

		internal void Dispose()
		{
			if( null != this.groupColLevels )
			{
				this.groupColLevels.Dispose();
				this.groupColLevels = null;
			}
		}

		internal ArrayList GetHeaderList()
		{
			if( null != this.groupColLevels )
				return this.groupColLevels.GetHeaderList();
			else
				return null;
		}

		internal PositionInfo GetPositionInfo( ColumnHeader columnHeader )
		{
			PositionInfo posInfo = new PositionInfo();

			if ( null == this.groupColLevels )
				return null;

			posInfo.Level = -1;
			posInfo.VisiblePos = -1;
			posInfo.Group = null;

			for ( int i = 0; i < this.groupColLevels.LevelCount; i++ )
			{
				ArrayList levelList = this.groupColLevels.GetLevelColHeaderList(i);
				if ( null != levelList )
				{
					int visibilePos = 0;
					for ( int j = 0; j < levelList.Count; j++ )
					{
						if ( columnHeader == levelList[j] )
						{
							posInfo.Level = (short)i;
							posInfo.VisiblePos = (short)visibilePos;
							posInfo.Group = this.dropGroupHeader.Group;

							return posInfo;
						}
						visibilePos++;
					}
				}
			}

			return null;
		}

		internal bool Valid
		{
			get { return this.valid; }
			set { this.valid = value; }
		}

		#region Implementation

		internal bool CreateDropColumnsList( DropLocationInfo dropLocationInfo )
		{
			GroupHeader groupHeader = dropLocationInfo.GroupHeader;
			// We want to use the column header for which we are showing the drag feedback.
			//
			ColumnHeader columnHeader = dropLocationInfo.ColumnHeader;

			bool success = false;

			if ( null != this.groupColLevels )
			{
				this.groupColLevels.ClearLevels();
				this.groupColLevels = null;
			}

			if ( null == this.dragItems || null == groupHeader )
				return false;

			// Clone the levels
			//
			GroupColumnsCollection groupColumns = groupHeader.Group.Columns;
			ArrayList orderedColList = new ArrayList( groupColumns.Count );

			for( int i = 0; i < groupColumns.Count; i++ )
			{
				orderedColList.Add( groupColumns[i].Header );
			}

			// groupColumns is already used above, so this check cannot catch a null collection
			// before that use.
			if ( null == groupColumns )
				return false;

			this.groupColLevels = new OrderedGroupColLevels( orderedColList, groupHeader.Band.LevelCount );

			// Now pull out the column from the current and insert it
			// before or after the target column.
			//

			// Remove all the drag items from the our cloned order
			//
			for ( int i = 0; i < this.dragItems.Count; i++ )
			{
				ColumnHeader colHeader = this.dragItems[i] as ColumnHeader;

				if ( null != colHeader )
					this.Remove( colHeader );
			}

			// get the target position info
			//
			PositionInfo targetPos = new PositionInfo();

			if ( null != columnHeader )
			{
				// Get the target from the col
				//
				targetPos = GetPositionInfo( columnHeader );
				success = !(null == targetPos);
			}
				// If this is after the last col, dropping on groupby cell
			else if ( null != groupHeader )
			{
				// from the group get level and position at end of row
				//
				targetPos.Group = groupHeader.Group;
				targetPos.VisiblePos = 0;

				if ( dropLocationInfo.IsDropTargetGroup )
					targetPos.Level = 0;
				else if ( dropLocationInfo.IsDropTargetEmptyLevel )
					targetPos.Level = (short)dropLocationInfo.Level;

				success = true;
			}
			else
			{
				success = false;
			}

			if ( !success )
			{
				this.Valid = false;
				return false;
			}

			// Dropping after the target moves the insert point one past it.
			if ( DropLocation.After == this.dropLocation )
				targetPos.VisiblePos++;

			// insert the drag item at the new position
			//
			for ( int i = this.dragItems.Count - 1; i >= 0; i-- )
			{					
				ColumnHeader colHeader = this.dragItems[i] as ColumnHeader;

				if ( null != colHeader )
					this.Insert( colHeader, targetPos );
			}

			return success;
		}

		internal bool Insert( ColumnHeader columnHeader, PositionInfo newPosInfo )
		{
			if ( null == this.groupColLevels )
				return false;

			bool returnVal = false;
			ArrayList levelList = this.groupColLevels.GetLevelColHeaderList( newPosInfo.Level );

			try
			{
				if ( null != levelList )
				{
					// The position is capped at the list length, so a position past the end
					// appends.
					levelList.Insert( Math.Min( (int)newPosInfo.VisiblePos, levelList.Count ), columnHeader );
					returnVal = true;
				}
			}
			catch( Exception )
			{
				return false;
			}

			return returnVal;
		}

		internal bool Remove( ColumnHeader columnHeader )
		{
			if ( null == this.groupColLevels )
				return false;

			// Headers from another group are not in the cloned lists, so there is nothing to
			// remove and this counts as success.
			if ( columnHeader.Group.Header != this.dropGroupHeader )
				return true;

			// Get the level and position info first
			bool returnVal = false;
			ArrayList levelList = this.groupColLevels.GetLevelColHeaderList( columnHeader.Column.Level );

			if( null != levelList )
			{				
				try
				{
					if ( levelList.IndexOf( columnHeader ) >= 0 )
						levelList.Remove( columnHeader );

					returnVal = true;
				}
				catch( Exception )
				{
					returnVal = false;
				}
			}
			
			return returnVal;
		}
		#endregion Implementation
	}
}
