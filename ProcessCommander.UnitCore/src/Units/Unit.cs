/*
 * Wraps one loaded unit. It keeps the file name, the file version read at construction, the id
 * ApplicationObject assigns and the process event flags set through ProcessesEvents, while Name,
 * Code and HelpPath are read from the IUnit instance. Equality and hashing use Code, whereas
 * sorting uses UnitId.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using ProcessCommander.Units.UnitCore;

namespace ProcessCommander.Units
{
	public class Unit : IComparable<Unit>
	{
		private IUnit _iunit;
		private string _fileName;
		private int _unitId;
		private string _version;
		private bool _allowProcessStart;
		private bool _allowProcessExit;
		
		public Unit( string fileName )
		{
			_fileName = fileName;						
			// The file must exist, or GetVersionInfo throws. FileVersion is null when the file has
			// no version resource.
			_version = FileVersionInfo.GetVersionInfo(fileName).FileVersion;			
			// Stays -1 until ApplicationObject assigns an id from CreateUnitId.
			_unitId = -1;
			_allowProcessExit = _allowProcessStart = false;
		}
		
		public IUnit UnitInterface
		{
			get
			{
				return _iunit;
			}
			set
			{
				_iunit = value;
			}
		}		
		
		public bool AllowProcessStart
		{
			get
			{
				return _allowProcessStart;
			}
			set
			{
				_allowProcessStart = value;
			}
		}
		
		public bool AllowProcessExit
		{
			get
			{
				return _allowProcessExit;
			}
			set
			{
				_allowProcessExit = value;
			}
		}

		public string Name
		{
			// Forwards to the unit interface, so it throws until UnitInterface is set. Code and
			// HelpPath behave the same way.
			get{ return _iunit.Name; }
		}
		
		public string FileName
		{
			get{ return _fileName; }
		}

		public string HelpPath
		{
			get{ return _iunit.HelpCommand; }
		}

		public string Version
		{
			get{ return _version; }
		}		
		
		public string Code
		{
			get{ return _iunit.Code; }
		}
		
		public int UnitId
		{
			get{ return _unitId;}
			set{ _unitId = value; }
		}						
		
		public override bool Equals( object obj )
		{
			// obj must be a Unit whose interface is set; otherwise the cast or Code throws.
			Unit unit = (Unit)obj;
			return Code.Equals(unit.Code);
		}
		
		public override string ToString()
		{
			return "ProcessCommander.Units.Unit";
		}
		
		public override int GetHashCode()
		{
			return Code.GetHashCode();
		}

		public int CompareTo( Unit other )
		{
			// Orders by id while Equals uses Code, so two units with equal codes can still sort
			// apart.
			return UnitId.CompareTo(other.UnitId);
		}
	}
}
