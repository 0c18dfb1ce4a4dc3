/*
 * Shows one row of the process library table (UnitMain.Library) at a time: name, part-of, author,
 * description, security risk and six yes/no flags. A name search runs on the BackgroundWorker,
 * which scans the rows for an exact name match and reports each checked index to the progress bar.
 * Its completion handler then loads the found row through SetProcessInfo. SetProcessInfo fills all
 * the detail controls and records _currentIndex, which Previous and Next step from. Export builds
 * a key/value list from the displayed values and passes it to UnitMain.Exporter.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Security.Permissions;
using System.Windows.Forms;
using ProcessCommander.Design;
using ProcessCommander;


namespace ProcessLibrary
{
	public partial class LibraryForm : Form
	{
		/// <summary>
		/// Name to search for when the form is first shown; empty means the first table row is
		/// shown instead.
		/// </summary>
		private string _processName = string.Empty;
		
		/// <summary>
		/// Table row currently displayed; stays -1 until a row loads fully, and while it is -1
		/// Previous and Next do nothing.
		/// </summary>
		private int _currentIndex = -1;
		
		public LibraryForm()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
			
		}
		
		/// <summary>
		/// Chains to the parameterless constructor so the controls exist before the name is stored.
		/// </summary>
		public LibraryForm( string processName ) : this()
		{
			_processName = processName;
			
		}
		
		protected override void OnPaint( PaintEventArgs e )
		{
			base.OnPaint( e );
			
			// Fixed 530x400 area covers the whole 524x368 client area, with a diagonal gradient
			// from translucent light blue to a more opaque blue.
			Rectangle r = new Rectangle( 0, 0, 530, 400 );
			System.Drawing.Drawing2D.LinearGradientBrush gBrush = new System.Drawing.Drawing2D.LinearGradientBrush( r, Color.FromArgb( 100, Color.LightBlue ), Color.FromArgb( 150, Color.Blue ), System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal );
			e.Graphics.FillRectangle( gBrush, r );
			gBrush.Dispose();
			
			
		}
		
		#region events
		private void LibraryForm_Load(object sender, EventArgs e)
		{
			toolTip.SetToolTip( btnClose, "Uzavře tento dialog." );
			toolTip.SetToolTip( btnExport, "Exportuje zobrazená data." );
			toolTip.SetToolTip( btnHelp, "Zobrazí nápovědu." );
			
		}
		
		private void SelectProcess( string processName )
		{
			lStatus.Text = "Hledám proces " + processName + " v knihovně...";
			progressBar.Visible = true;
			// Maximum equals the row count, so every index the worker reports (0 to Count-1) fits
			// the bar. RunWorkerAsync throws if the worker is still running, so callers must not
			// start a second search.
			progressBar.Maximum = UnitMain.Library.Rows.Count;
			backgroundWorker.RunWorkerAsync( processName );
		}
		
		private void lSecurityRisk_TextChanged(object sender, EventArgs e)
		{
			// Exact string test: only "0" turns green, and any other text, such as "3" or "",
			// turns red.
			if( lSecurityRisk.Text == "0" )
				lSecurityRisk.ForeColor = Color.Green;
			else
				lSecurityRisk.ForeColor = Color.Red;
		}

		
		// výběr procesu
		private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			// Runs on a worker thread, so it touches no controls and sends progress only through
			// ReportProgress. The name match is exact and case-sensitive, and the first matching
			// row wins.
			string name = e.Argument.ToString();
			
			for ( int i = 0; i < UnitMain.Library.Rows.Count; i++ ) {
				if( UnitMain.Library.Rows[i]["Name"].ToString() == name )
				{
					e.Result = i;
					return;
				}
				
				// Example: with 10 rows and no match, indexes 0 through 9 are reported, and
				// ProgressChanged copies each one into progressBar.Value.
				backgroundWorker.ReportProgress( 0, i ); // hlášení aktuální pozice
			}
			
			e.Result = -1; //nenalezen
		}

		private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// Result is the matched row index, or -1 when the loop ended without a match.
			int index = Convert.ToInt32( e.Result );
			
			if( index != -1 ) {
				SetProcessInfo( index );
				lStatus.Text = "Process nalezen.";
			} else {
				lStatus.Text = "Process nebyl v knihovně nalezen.";
			}
			// Bar is reset and hidden so the next search starts from zero.
			progressBar.Value = 0;
			progressBar.Visible = false;
		}

		private void backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			progressBar.Value = Convert.ToInt32( e.UserState );
		}

		private void btnSearch_Click(object sender, EventArgs e)
		{
			// Empty text is ignored, and so is a click while a search is still running.
			if( tbSearch.Text.Length > 0 && !backgroundWorker.IsBusy ) {
				SelectProcess( tbSearch.Text );
			}
			
		}
		
		private void SetProcessInfo( int index )
		{
			// Row lookup sits outside the try, so an out-of-range index throws here instead of
			// producing the status message.
			System.Data.DataRow dr = UnitMain.Library.Rows[index];
			
			try {
				lName.Text = dr["Name"].ToString();
				lPartOf.Text = dr["PartOf"].ToString();
				lAuthor.Text = dr["Author"].ToString();
				tbDescription.Text = dr["Description"].ToString();
				lSecurityRisk.Text = dr["SecurityRisk"].ToString();
				// These casts throw on DBNull or non-bool values; the catch then shows the error,
				// and the fields set earlier keep the new row's values.
				ciBackgroundProcess.Checked = (bool)dr["BackgroundProcess"];
				ciSpyware.Checked = (bool)dr["Spyware"];
				ciSystemProcess.Checked = (bool)dr["SystemProcess"];
				ciTrojan.Checked = (bool)dr["Trojan"];
				ciUsesNetwork.Checked = (bool)dr["UsesNetwork"];
				ciVirus.Checked = (bool)dr["Virus"];
				
				// Set only after every field has loaded, so a row that fails partway never becomes
				// the current row.
				_currentIndex = index;
				
			} catch ( Exception ex ) {
				lStatus.Text = "Chyba při načítání informací o procesu: " + ex.Message;
			}
		}


		private void btnClose_Click(object sender, EventArgs e)
		{
			this.Close();			
		}
		
		private void btnPrevious_Click(object sender, EventArgs e)
		{
			if( _currentIndex != -1 ) {
				int index = _currentIndex;
				index--;
				
				if( index >= 0 ) {
					SetProcessInfo( index );
				}
			}
			
		}

		private void btnNext_Click(object sender, EventArgs e)
		{
			if( _currentIndex != -1 ) {
				int index = _currentIndex;
				index++;
				
				// Bounds check keeps the index at most Count-1; Previous applies the same rule at
				// the lower bound of 0.
				if( index < UnitMain.Library.Rows.Count ) {
					SetProcessInfo( index );
				}
			}
			
		}
		
		private void LibraryForm_Shown(object sender, EventArgs e)
		{
			tbSearch.Focus();
			// Named start runs the asynchronous search; otherwise the first row loads at once, but
			// only if the table has rows.
			if( _processName != string.Empty ) {
				SelectProcess( _processName );
			} else { // první prvek v tabulce
				if( UnitMain.Library.Rows.Count > 0 ) {
					SetProcessInfo( 0 );
				}
			}
			
			if( UnitMain.Exporter == null ) {
				// Without an exporter, the button is disabled so btnExport_Click is never reached.
				btnExport.Enabled = false;
			}
		}
		
		private void btnExport_Click(object sender, EventArgs e)
		{
			List<KeyValuePair<string, string>> list = new List<KeyValuePair<string, string>>();
			
			// Every value comes from the displayed control text, not from the table, and the
			// entries go to the exporter in list order.
			list.Add( new KeyValuePair<string, string>( "title", string.Format( "Informace o procesu {0}", lName.Text ) ) );
			list.Add( new KeyValuePair<string, string>( "startTable", "2" ) );
			list.Add( new KeyValuePair<string, string>( "tr", string.Format( "Název procesu:*left;{0}*left", lName.Text ) ) );
			list.Add( new KeyValuePair<string, string>( "tr", string.Format( "Je součástí:*left;{0}*left", lPartOf.Text ) ) );
			list.Add( new KeyValuePair<string, string>( "tr", string.Format( "Autor:*left;{0}*left", lAuthor.Text ) ) );
			list.Add( new KeyValuePair<string, string>( "tr", string.Format( "Systémový proces:*left;{0}*left", TranslateBool(ciSystemProcess.Checked) ) ) );
			list.Add( new KeyValuePair<string, string>( "tr", string.Format( "Komunikuje po síti:*left;{0}*left", TranslateBool(ciUsesNetwork.Checked) ) ) );
			list.Add( new KeyValuePair<string, string>( "tr", string.Format( "Pracuje na pozadí:*left;{0}*left", TranslateBool(ciBackgroundProcess.Checked) ) ) );
			list.Add( new KeyValuePair<string, string>( "tr", string.Format( "Je to spyware:*left;{0}*left", TranslateBool(ciSpyware.Checked) ) ) );
			list.Add( new KeyValuePair<string, string>( "tr", string.Format( "Je to virus:*left;{0}*left", TranslateBool(ciVirus.Checked) ) ) );
			list.Add( new KeyValuePair<string, string>( "tr", string.Format( "Je to trojský kůň:*left;{0}*left", TranslateBool(ciTrojan.Checked) ) ) );
			list.Add( new KeyValuePair<string, string>( "endTable", null ) );
			list.Add( new KeyValuePair<string, string>( "emptyLine", "1" ) );
			list.Add( new KeyValuePair<string, string>( "text", string.Format( "{0} {1};left", exLabel6.Text, lSecurityRisk.Text ) ) );
			list.Add( new KeyValuePair<string, string>( "text", string.Format( "Popis: {0};left", tbDescription.Text ) ) );
			
			UnitMain.Exporter.PublicMethod_1( list );
			
		}
		
		private string TranslateBool( bool param )
		{
		  	// Gives the Czech yes/no text used in the export rows.
		  	if( param )
		  		return "Ano";
		  	else
		  		return "Ne";
		  	
		}
		
		private void btnSendRequest_Click(object sender, EventArgs e)
		{
			SendRequestForm sendRequest = null;
			
			// All three menu items share this handler; the item's Name picks the RequestType, and
			// an unmatched name leaves sendRequest null so no form opens.
			switch( ( (ToolStripDropDownItem)sender).Name ) {
				case "btnTranslateRequest":
					sendRequest = new SendRequestForm( lName.Text, RequestType.Translation );
					break;
				case "btnModifyRequest":
					sendRequest = new SendRequestForm( lName.Text, RequestType.Modification );
					break;
				case "btnNewRequest":
					sendRequest = new SendRequestForm( lName.Text, RequestType.NewProcess );
					break;
			}
			
			if( sendRequest != null ) {
				// Non-modal window, built with the process name currently displayed.
				sendRequest.Show();
			}
			
		}
	
		
		#endregion
		
		private void btnHelp_Click(object sender, EventArgs e)
		{
            ProcessCommander.UnitMain.OpeHelp();
		}
	}
}
