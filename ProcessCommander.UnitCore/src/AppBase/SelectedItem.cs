/*
 * Pairs a list view selection with the id of the unit it came from, where -1 with a null
 * collection means nothing is selected. ApplicationObject keeps one, and GetSelectedItems returns
 * its collection only for a matching unit id.
 */
using System;
using System.Windows.Forms;

namespace ProcessCommander.AppBase
{
	public class SelectedItem : IDisposable
	{		
		public ListView.SelectedListViewItemCollection listViewItems;
		public int unitId;
		
		public SelectedItem()
		{
			listViewItems = null;
			unitId = -1;
		}
		
		public SelectedItem( ListView.SelectedListViewItemCollection listViewItems, int unitId )
		{
			this.listViewItems = listViewItems;
			this.unitId = unitId;
		}
		
		public override bool Equals( object obj )
		{
			// obj must be a SelectedItem: another type throws InvalidCastException, and null
			// throws NullReferenceException.
			SelectedItem item = (SelectedItem)obj;
			
			if( item.unitId.Equals(unitId) && Object.Equals(item.listViewItems, listViewItems) )
				return true;
			
			return false;
		}
		
		public override int GetHashCode()
		{
			// Uses the same fields as Equals, with a null collection counting as 0, so equal items
			// hash alike.
			return unitId.GetHashCode() ^ ( listViewItems == null ? 0 : listViewItems.GetHashCode() );
    	}
		
		public override string ToString()
		{
			return "ProcessCommander.AppBase.SelectedItem";
		}
		
		public void Dispose()
		{
			// Clear acts on the referenced selection collection itself, which deselects those
			// items in their list view.
			if( listViewItems != null )
				listViewItems.Clear();
		}
	}
}
