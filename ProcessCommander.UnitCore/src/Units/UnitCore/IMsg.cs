/*
 * Host message boxes that return the user's DialogResult, plus a balloon tip tied to a unit id.
 */
using System;
using System.Windows.Forms;

namespace ProcessCommander.Units.UnitCore
{
	/// <summary>
	/// Rozhrani pro zpravy hostitele.
	/// </summary>
	public interface IMsg
	{
		DialogResult ShowWarning( string text );
		DialogResult ShowStop( string text );
		DialogResult ShowQuestion( string text );
		void ShowBaloonTip( int unitId, string title, string text, ToolTipIcon style );
	}
}
