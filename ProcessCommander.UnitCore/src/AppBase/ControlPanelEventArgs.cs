/*
 * Carries the id of the unit whose control panel an event concerns.
 */
using System;

namespace ProcessCommander.AppBase
{
	public class ControlPanelEventArgs : EventArgs
	{
		private int _id;
		
		public ControlPanelEventArgs( int id )
		{
			_id = id;
		}
		
		public int Id
		{
			get{ return _id; }
		}
	}
}
