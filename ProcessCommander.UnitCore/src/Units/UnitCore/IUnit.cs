/*
 * Contract every unit implements. Code, Name and HelpCommand identify it, Load hands it the host
 * services and menus, and the remaining methods are callbacks. PublicMethod_1 and PublicMethod_2
 * take and return plain objects so that units can call one another.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace ProcessCommander.Units.UnitCore
{
	/// <summary>
	/// Rozhrani jednotky, kterou hostitel nacita ze souboru Units\KOD.dll.
	/// </summary>
	public interface IUnit
	{
		string Code { get; }
		string Name { get; }
		string HelpCommand { get; }
		
		bool Load( int unitId, int listViewWidth, IApplication app, IMsg msg, ref MenuStrip mainMenu, ref ContextMenuStrip contextMenu );
		void AllUnitsLoaded( IUnit[] units );
		void Close();
		
		void ProcessStarted( Process process );
		void ProcessExited( Process process );
		void ItemsUpdated();
		void DoubleClickItem();
		void ShowSettings();
		void BaloonClicked();
		
		object PublicMethod_1( object param );
		object PublicMethod_2( object param );
	}
}
