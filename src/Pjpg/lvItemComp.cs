/*
 * Compares two ListView items by the selected column: 0 as text, 1 as a KB size with commas
 * removed, and 2 as a parsed date. Descending order negates the result, and None makes every pair
 * equal.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace Pjpg
{
	public class lvItemComp : IComparer
	{
		private int clmn;
		private SortOrder ordr;
		
		public int Column
		{
			set
			{
				// Setting the same column again flips the order, while a new column keeps the
				// current order; None is never flipped.
				if(clmn == value)
				{
					if(ordr == SortOrder.Ascending)
					{
						ordr = SortOrder.Descending;
					}
					else if(ordr == SortOrder.Descending)
					{
						ordr = SortOrder.Ascending;
					}
				}
				clmn = value;
			}
			get
			{
				return clmn;
			}
		}
		
		public lvItemComp(int col, SortOrder ord)
		{
			clmn = col;
			ordr = ord;
		}
		public lvItemComp()
		{
			clmn = 0;
			ordr = SortOrder.Ascending;
		}
		
		public int Compare(Object x, Object y)
		{
			int r = 0;
			ListViewItem item1 = (ListViewItem)x;
			ListViewItem item2 = (ListViewItem)y;
			
			switch(clmn)
			{
				case 0:
					r = String.Compare(item1.SubItems[clmn].Text,item2.SubItems[clmn].Text);
					break;
				case 1:
					// "1,024KB" parses to 1024. Text that is not an integer makes int.Parse throw.
					r = int.Parse(item1.SubItems[clmn].Text.Replace("KB","").Replace(",","")) - int.Parse(item2.SubItems[clmn].Text.Replace("KB","").Replace(",",""));
					break;
				case 2:
					r = DateTime.Compare(DateTime.Parse(item1.SubItems[clmn].Text), DateTime.Parse(item2.SubItems[clmn].Text));
					break;
			}
			
			if(ordr == SortOrder.Descending)
			{
				r = ( -1 ) * r;
			}
			else if(ordr == SortOrder.None)
			{
				r = 0;
			}
			
			return r;
		}
	}
}
