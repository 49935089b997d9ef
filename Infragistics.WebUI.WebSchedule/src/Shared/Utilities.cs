/*
 * Provides a merge sort over object arrays and ArrayLists, ordered by an IComparer. Every public
 * overload funnels into the range overload, which fills a scratch array with the same elements and
 * passes both arrays to a recursive helper. The helper swaps the roles of the two arrays at each
 * level and uses insertion sort for ranges of six or fewer elements. Equal elements keep their
 * relative order.
 */
using System;                  
using System.Collections;      
using System.Web;              

namespace Infragistics.WebUI.Shared            
{
	/// <summary>
	/// This class contains various utility methods that are used throughout the scheduling code.
	/// </summary>
	public class Utilities
	{  
		public static void SortMerge(ArrayList arrayList, IComparer comparer)
		{
			if(arrayList == null) throw new ArgumentNullException("arrayList");
			if(comparer == null) throw new ArgumentNullException("comparer");

			// The list is sorted through an array copy, then cleared and refilled in sorted order.
			object[] arr = arrayList.ToArray();
			Utilities.SortMerge(arr, null, comparer);
			arrayList.Clear();
			arrayList.AddRange(arr);
		}

		public static void SortMerge(object[] arr, IComparer comparer)
		{
			Utilities.SortMerge(arr, null, comparer);
		}

		public static void SortMerge(object[] arr, object[] tmpArr, IComparer comparer)
		{
			// An empty array gives ei = -1, so the helper's loop never runs.
			Utilities.SortMerge(arr, tmpArr, comparer, 0, arr.Length-1);
		}

		public static void SortMerge(object[] arr, object[] tmpArr, 
									IComparer comparer, int si, int ei)
		{
			if(arr == null) throw new ArgumentNullException("arr");
			if(comparer == null) throw new ArgumentNullException("comparer");

			// A supplied tmpArr must be at least arr.Length long. Both arrays must start with
			// identical contents, because deeper levels read from either one.
			if(tmpArr == null)
				tmpArr = (object[]) arr.Clone();
			else
				Array.Copy(arr, tmpArr, arr.Length);

			Utilities.SortMergeHelper(arr, tmpArr, comparer, si, ei);
		}

		private static void SortMergeHelper(object[] arr, object[] tmpArr, 
									IComparer comparer, int si, int ei)
		{
			int i,j,k,m;
			if (ei-si < 6) // use insertion sort for small number of elements.
			{
				for (j=1+si; j<=ei; j++) 
				{
					object current = arr[j];
					// Shifts larger items right until current's slot is found. The strict < leaves
					// equal items ahead of current.
					for( k=j; k>si && comparer.Compare(current, arr[k-1])< 0; k--)
						arr[k] = arr[k-1];

					if (j != k)
						arr[k] = current;
				}
				return;
			}  // end of insertion sort.

			m = (si+ei)/2;
			// Each half is sorted into tmpArr, with arr as scratch, before being merged back into
			// arr.
			Utilities.SortMergeHelper(tmpArr, arr, comparer, si, m);
			Utilities.SortMergeHelper(tmpArr, arr, comparer, 1+m, ei);

			// Merge sorted halves into sorted list.
			object[] list1 = tmpArr;
			object[] list2 = tmpArr;
			object current1 = null;
			object current2 = null;

			i = si;
			j = 1 + m;

			for (k=si; k<=ei; k++)
			{
				if (i <= m) 
					current1 = list1[i];
				if (j <= ei) 
					current2 = list2[j];

				// Takes from the left half while it has items and its head is not greater than the
				// right head. For example, left [1,3] and right [2,3] yield 1, 2, left 3, right 3.
				if (j>ei || (i<=m && comparer.Compare(current1, current2)<=0)) 
				{
					arr[k] = current1;
					i++;
				} 
				else 
				{
					arr[k] = current2;
					j++;
				}
			}
		}
	}
}
