/*
 * Host services a unit receives in Load: choosing which process events it gets, building and
 * filling its list-view control panel by unit id, reading selected or all items, and creating
 * named settings stores.
 */
using System;
using System.Windows.Forms;

namespace ProcessCommander.Units.UnitCore
{
	/// <summary>
	/// Rozhrani hostitele, ktere dostava jednotka v metode Load.
	/// </summary>
	public interface IApplication
	{
		bool Activated { get; }
		
		void ProcessesEvents( int unitId, bool allowStart, bool allowExit );
		void CreateControlPanel( int unitId, string tittle, Button[] buttons, ColumnHeader[] columnHeaders, ContextMenuStrip contextMenu, bool multiselect, bool sort, bool settingsButton );
		void SetImageList( int unitId, ImageList images );
		void AddItems( int unitId, ListViewItem[] items );
		void ClearItems( int unitId );
		ListView.SelectedListViewItemCollection GetSelectedItems( int unitId );
		ListViewItem[] GetAllItems( int unitId );
		ISettings CreateSettings( string name );
	}
}
