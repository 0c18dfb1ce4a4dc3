using System;

namespace ProcessCommander.Units.UnitCore
{
	/// <summary>
	/// Rozhrani nastaveni jednotky.
	/// </summary>
	public interface ISettings
	{
		string GetValue( string key );
		void SetValue( string key, string value );
		bool Save();
		bool Load();
	}
}
