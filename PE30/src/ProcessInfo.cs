/*
 * Shows details of one running process in a dialog. The constructor stores the `Process` and a
 * default icon. On load, the export and library buttons are enabled only when the matching
 * `UnitMain` objects exist, and then the refresh handler runs once. Refresh reloads the `Process`,
 * its icon and every list row, and builds each row through `AddProperty`, so one failing property
 * does not stop the rest. The `icon` field is shared by refresh and the save dialog, so saving
 * writes whatever icon the latest refresh loaded, and export reads the rows exactly as they are
 * displayed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;
using ProcessCommander.Properties;
using ProcessCommander.Design;

namespace ProcessCommander
{
    public class ProcessInfo : Form
    {
        private IContainer components;
        private ListView lwProperties;
        private exButton btnClose;
        private ColumnHeader chPropertie;
        private ColumnHeader chValue;
        private exButton btnUpdate;
        private exButton btnExport;
        private exLabel lbProcessName;
        private exButton btnShowModules;
        private ContextMenuStrip cmContextMenu;
        private ToolStripMenuItem copyToClipboardToolStripMenuItem;
        private PictureBox processIcon;
        private exButton btnHelp;
        private exButton btnSaveIcon;
        private SaveFileDialog saveIconDialog;
        private ToolTip toolTip;
        private exButton btnLibrary;

        /// <summary>
        /// The process being inspected. This form never disposes it, because `Dispose` only
        /// releases `components`.
        /// </summary>
        Process process;
        /// <summary>
        /// Replaced on every refresh. It falls back to the resource default when the executable's
        /// icon cannot be read, so the save dialog always has an icon to write.
        /// </summary>
        Icon icon;

        public ProcessInfo( Process p )
        {
            process = p;
            icon = Resources.ProcessDefaultIcon;
            InitializeComponent();
        }

        // Vypíná komponenty při zavírání.
        protected override void Dispose( bool disposing )
        {
            if ( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            components = new Container();
            lwProperties = new ListView();
            chPropertie = new ColumnHeader();
            chValue = new ColumnHeader();
            cmContextMenu = new ContextMenuStrip( components );
            copyToClipboardToolStripMenuItem = new ToolStripMenuItem();
            btnClose = new exButton();
            btnUpdate = new exButton();
            btnExport = new exButton();
            lbProcessName = new exLabel();
            btnShowModules = new exButton();
            processIcon = new PictureBox();
            btnHelp = new exButton();
            btnSaveIcon = new exButton();
            saveIconDialog = new SaveFileDialog();
            toolTip = new ToolTip( components );
            btnLibrary = new exButton();
            cmContextMenu.SuspendLayout();
            ((ISupportInitialize)processIcon).BeginInit();
            SuspendLayout();
            //
            // lwProperties
            //
            lwProperties.BackColor = Color.FromArgb( 216, 228, 248 );
            lwProperties.Columns.AddRange( new ColumnHeader[] { chPropertie, chValue } );
            lwProperties.ContextMenuStrip = cmContextMenu;
            lwProperties.FullRowSelect = true;
            lwProperties.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            lwProperties.Location = new Point( 15, 46 );
            lwProperties.MultiSelect = false;
            lwProperties.Name = "lwProperties";
            lwProperties.Size = new Size( 551, 287 );
            lwProperties.TabIndex = 1;
            lwProperties.UseCompatibleStateImageBehavior = false;
            lwProperties.View = View.Details;
            //
            // chPropertie
            //
            chPropertie.Text = "Položka";
            chPropertie.Width = 153;
            //
            // chValue
            //
            chValue.Text = "Hodnota";
            chValue.Width = 390;
            //
            // cmContextMenu
            //
            cmContextMenu.Items.AddRange( new ToolStripItem[] { copyToClipboardToolStripMenuItem } );
            cmContextMenu.Name = "cmContextMenu";
            cmContextMenu.Size = new Size( 232, 26 );
            cmContextMenu.Opening += new CancelEventHandler( cmContextMenu_Opening );
            //
            // copyToClipboardToolStripMenuItem
            //
            copyToClipboardToolStripMenuItem.Name = "copyToClipboardToolStripMenuItem";
            copyToClipboardToolStripMenuItem.ShortcutKeys = Keys.Control | Keys.C;
            copyToClipboardToolStripMenuItem.Size = new Size( 231, 22 );
            copyToClipboardToolStripMenuItem.Text = "Kopírovat do schránky";
            copyToClipboardToolStripMenuItem.Click += new EventHandler( copyToClipboardToolStripMenuItem_Click );
            //
            // btnClose
            //
            btnClose.DialogResult = DialogResult.Cancel;
            btnClose.Font = new Font( "Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)) );
            btnClose.ForeColor = Color.FromArgb( 47, 51, 151 );
            btnClose.Location = new Point( 491, 348 );
            btnClose.Name = "btnClose";
            btnClose.Size = new Size( 75, 23 );
            btnClose.TabIndex = 2;
            btnClose.Tag2 = null;
            btnClose.Tag3 = null;
            btnClose.Text = "Zavřít";
            btnClose.UseVisualStyleBackColor = true;
            btnClose.Click += new EventHandler( btnClose_Click );
            //
            // btnUpdate
            //
            btnUpdate.Font = new Font( "Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)) );
            btnUpdate.ForeColor = Color.FromArgb( 47, 51, 151 );
            btnUpdate.Location = new Point( 410, 348 );
            btnUpdate.Name = "btnUpdate";
            btnUpdate.Size = new Size( 75, 23 );
            btnUpdate.TabIndex = 3;
            btnUpdate.Tag2 = null;
            btnUpdate.Tag3 = null;
            btnUpdate.Text = "Aktualizovat";
            btnUpdate.UseVisualStyleBackColor = true;
            btnUpdate.Click += new EventHandler( btnUpdate_Click );
            //
            // btnExport
            //
            btnExport.Font = new Font( "Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)) );
            btnExport.ForeColor = Color.FromArgb( 47, 51, 151 );
            btnExport.Location = new Point( 491, 12 );
            btnExport.Name = "btnExport";
            btnExport.Size = new Size( 75, 23 );
            btnExport.TabIndex = 4;
            btnExport.Tag2 = null;
            btnExport.Tag3 = null;
            btnExport.Text = "Exportovat";
            btnExport.UseVisualStyleBackColor = true;
            btnExport.Click += new EventHandler( btnExport_Click );
            //
            // lbProcessName
            //
            lbProcessName.AutoSize = true;
            lbProcessName.BackColor = Color.FromArgb( 0, 0, 0, 255 );
            lbProcessName.Font = new Font( "Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)) );
            lbProcessName.ForeColor = Color.FromArgb( 47, 51, 151 );
            lbProcessName.Location = new Point( 53, 18 );
            lbProcessName.Name = "lbProcessName";
            lbProcessName.Size = new Size( 19, 13 );
            lbProcessName.TabIndex = 5;
            lbProcessName.Tag2 = null;
            lbProcessName.Tag3 = null;
            lbProcessName.Text = "ffff";
            //
            // btnShowModules
            //
            btnShowModules.Font = new Font( "Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)) );
            btnShowModules.ForeColor = Color.FromArgb( 47, 51, 151 );
            btnShowModules.Location = new Point( 391, 12 );
            btnShowModules.Name = "btnShowModules";
            btnShowModules.Size = new Size( 94, 23 );
            btnShowModules.TabIndex = 6;
            btnShowModules.Tag2 = null;
            btnShowModules.Tag3 = null;
            btnShowModules.Text = "Zobrazit moduly";
            btnShowModules.UseVisualStyleBackColor = true;
            btnShowModules.Click += new EventHandler( btnShowModules_Click );
            //
            // processIcon
            //
            processIcon.Location = new Point( 15, 8 );
            processIcon.Name = "processIcon";
            processIcon.Size = new Size( 32, 32 );
            processIcon.SizeMode = PictureBoxSizeMode.AutoSize;
            processIcon.TabIndex = 7;
            processIcon.TabStop = false;
            //
            // btnHelp
            //
            btnHelp.Font = new Font( "Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)) );
            btnHelp.ForeColor = Color.FromArgb( 47, 51, 151 );
            btnHelp.Location = new Point( 15, 348 );
            btnHelp.Name = "btnHelp";
            btnHelp.Size = new Size( 75, 23 );
            btnHelp.TabIndex = 8;
            btnHelp.Tag2 = null;
            btnHelp.Tag3 = null;
            btnHelp.Text = "Nápověda";
            btnHelp.UseVisualStyleBackColor = true;
            btnHelp.Click += new EventHandler( btnHelp_Click );
            //
            // btnSaveIcon
            //
            btnSaveIcon.Font = new Font( "Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)) );
            btnSaveIcon.ForeColor = Color.FromArgb( 47, 51, 151 );
            btnSaveIcon.Location = new Point( 183, 12 );
            btnSaveIcon.Name = "btnSaveIcon";
            btnSaveIcon.Size = new Size( 106, 23 );
            btnSaveIcon.TabIndex = 9;
            btnSaveIcon.Tag2 = null;
            btnSaveIcon.Tag3 = null;
            btnSaveIcon.Text = "Uložit ikonu jako...";
            btnSaveIcon.UseVisualStyleBackColor = true;
            btnSaveIcon.Click += new EventHandler( btnSaveIcon_Click );
            //
            // saveIconDialog
            //
            saveIconDialog.Filter = "Ikony|*.ico";
            saveIconDialog.Title = "Uložit ikonu jako";
            saveIconDialog.FileOk += new CancelEventHandler( saveIconDialog_FileOk );
            //
            // toolTip
            //
            toolTip.AutoPopDelay = 5000;
            toolTip.InitialDelay = 500;
            toolTip.ReshowDelay = 100;
            //
            // btnLibrary
            //
            btnLibrary.Font = new Font( "Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)) );
            btnLibrary.ForeColor = Color.FromArgb( 47, 51, 151 );
            btnLibrary.Location = new Point( 295, 12 );
            btnLibrary.Name = "btnLibrary";
            btnLibrary.Size = new Size( 90, 23 );
            btnLibrary.TabIndex = 10;
            btnLibrary.Tag2 = null;
            btnLibrary.Tag3 = null;
            btnLibrary.Text = "Další informace";
            btnLibrary.UseVisualStyleBackColor = true;
            btnLibrary.Click += new EventHandler( btnLibrary_Click );
            //
            // ProcessInfo
            //
            AutoScaleDimensions = new SizeF( 6F, 13F );
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnClose;
            ClientSize = new Size( 574, 378 );
            Controls.Add( btnLibrary );
            Controls.Add( btnHelp );
            Controls.Add( btnSaveIcon );
            Controls.Add( processIcon );
            Controls.Add( btnShowModules );
            Controls.Add( btnExport );
            Controls.Add( btnUpdate );
            Controls.Add( lbProcessName );
            Controls.Add( btnClose );
            Controls.Add( lwProperties );
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            Name = "ProcessInfo";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Informace o procesu";
            Load += new EventHandler( ProcessInfo_Load );
            cmContextMenu.ResumeLayout( false );
            ((ISupportInitialize)processIcon).EndInit();
            ResumeLayout( false );
            PerformLayout();
        }

        protected override void OnPaint( PaintEventArgs e )
        {
            base.OnPaint( e );
            // The fixed 580x410 rectangle is larger than the 574x378 client area, so the gradient
            // covers the whole form behind the child controls.
            Rectangle rect = new Rectangle( 0, 0, 580, 410 );
            LinearGradientBrush brush = new LinearGradientBrush( rect, Color.FromArgb( 100, Color.LightBlue ), Color.FromArgb( 150, Color.Blue ), LinearGradientMode.ForwardDiagonal );
            e.Graphics.FillRectangle( brush, rect );
            // Disposed on every paint so the GDI brush does not linger until finalization.
            brush.Dispose();
        }

        private void btnClose_Click( object sender, EventArgs e )
        {
            Close();
        }

        // Přidá řádek s hodnotou, případně s textem výjimky.
        private void AddProperty( string name, Func<string> getValue )
        {
            string value;
            // Any exception becomes the row's text, so a property that cannot be read (for example
            // when access is denied or the process has exited) shows its message instead of
            // stopping the rest of the list.
            try
            {
                value = getValue();
            }
            catch ( Exception ex )
            {
                value = ex.Message;
            }
            lwProperties.Items.Add( new ListViewItem( new string[] { name, value } ) );
        }

        private void btnUpdate_Click( object sender, EventArgs e )
        {
            // Without `Refresh`, the `Process` object would keep returning its cached values.
            // Clearing the list keeps repeated clicks from appending duplicate rows.
            process.Refresh();
            lwProperties.Items.Clear();
            lbProcessName.Text = process.ProcessName;
            try
            {
                // If the main module cannot be read, the catch uses the default icon for both the
                // picture box and the saved file.
                icon = UnitMain.GetIcon( process.MainModule.FileName );
                processIcon.Image = icon.ToBitmap();
            }
            catch
            {
                processIcon.Image = Resources.ProcessDefaultIcon.ToBitmap();
                icon = Resources.ProcessDefaultIcon;
            }

            AddProperty( "Soubor:", () => process.MainModule.FileName );
            AddProperty( "Text hlavního okna:", () => process.MainWindowTitle );
            AddProperty( "Priorita:", () => process.PriorityClass.ToString() );
            // The cast to `long` truncates rather than rounds, so 1234.7 ms shows as "1234
            // milisekund".
            AddProperty( "Privilegovaný čas procesoru:", () => ((long)process.PrivilegedProcessorTime.TotalMilliseconds).ToString() + " milisekund" );
            AddProperty( "Čas spuštění:", () => process.StartTime.ToShortDateString() + " " + process.StartTime.ToLongTimeString() );
            // Uptime is measured against the local clock at refresh time, so it only advances when
            // the user refreshes again.
            AddProperty( "Čas běhu:", () => UnitMain.TimeSpanToString( DateTime.Now - process.StartTime ) );
            AddProperty( "Název počítače:", () => process.MachineName );
            AddProperty( "Id procesu:", () => process.Id.ToString() );
            AddProperty( "Počet vláken:", () => process.Threads.Count.ToString() );
            AddProperty( "Handle procesu:", () => process.Handle.ToString() );
            AddProperty( "Počet handlů celkem:", () => process.HandleCount.ToString() );
            AddProperty( "Handle hlavního okna:", () => process.MainWindowHandle.ToString() );
            AddProperty( "Počet modulů:", () => process.Modules.Count.ToString() );
            // Both memory rows use the 64-bit counters, so sizes over 4 GB are not cut off before
            // conversion.
            AddProperty( "Velikost virtuální paměti:", () => Bytes.FormatValue( new Bytes( process.VirtualMemorySize64 ).kB ) + " kB" );
            AddProperty( "Velikost fyzcké paměti:", () => Bytes.FormatValue( new Bytes( process.WorkingSet64 ).kB ) + " kB" );
        }

        private void btnShowModules_Click( object sender, EventArgs e )
        {
            ModulesExplorer explorer = new ModulesExplorer( process );
            explorer.ShowDialog();
        }

        private void cmContextMenu_Opening( object sender, CancelEventArgs e )
        {
            // Copy is enabled only when a row is selected. Its Ctrl+C shortcut does not pass
            // here, so the copy handler skips an empty text itself.
            if ( lwProperties.SelectedItems.Count > 0 )
            {
                copyToClipboardToolStripMenuItem.Enabled = true;
                return;
            }
            copyToClipboardToolStripMenuItem.Enabled = false;
        }

        private void copyToClipboardToolStripMenuItem_Click( object sender, EventArgs e )
        {
            string text = "";
            // `MultiSelect` is off, so at most one row is copied, as the property name and value
            // joined by a single space.
            foreach ( ListViewItem item in lwProperties.SelectedItems )
            {
                text = text + item.SubItems[0].Text + " " + item.SubItems[1].Text;
            }
            // `Clipboard.SetText` throws on an empty string, which is what this text is when
            // Ctrl+C arrives with nothing selected.
            if ( text.Length > 0 )
                Clipboard.SetText( text, TextDataFormat.UnicodeText );
        }

        private void ProcessInfo_Load( object sender, EventArgs e )
        {
            processIcon.BackColor = Color.FromArgb( 0, Color.Blue );
            // Disabling these buttons here is what lets their click handlers use `Exporter` and
            // `Library` without null checks.
            if ( UnitMain.Exporter == null )
            {
                btnExport.Enabled = false;
            }
            if ( UnitMain.Library == null )
            {
                btnLibrary.Enabled = false;
            }
            else if ( UnitMain.Library.PublicMethod_1( process.ProcessName ) == null )
            {
                btnLibrary.Enabled = false;
            }
            toolTip.SetToolTip( processIcon, "Ikona tohoto procesu." );
            toolTip.SetToolTip( btnClose, "Zavře tento dialog." );
            toolTip.SetToolTip( btnExport, "Exportuje zobrazená data." );
            toolTip.SetToolTip( btnHelp, "Zobrazí nápovědu." );
            toolTip.SetToolTip( btnSaveIcon, "Uloží ikonu tohoto procesu do .ico souboru." );
            toolTip.SetToolTip( btnShowModules, "Zobrazí seznam a informace o všech načtených \ndynamických ( DLL ) knihovnách vybraného procesu." );
            toolTip.SetToolTip( btnUpdate, "Aktualizuje zobrazená data." );
            // Fills the list on open through the same path as the update button, so the first view
            // already holds live data.
            btnUpdate_Click( this, new EventArgs() );
        }

        private void saveIconDialog_FileOk( object sender, CancelEventArgs e )
        {
            // `FileOk` fires only after the user confirms a name. `File.Create` overwrites any
            // existing file, and the icon written is the one held from the last refresh.
            FileStream stream = File.Create( saveIconDialog.FileName );
            icon.Save( stream );
            stream.Close();
        }

        private void btnSaveIcon_Click( object sender, EventArgs e )
        {
            // Only the process name is suggested; the dialog's `.ico` filter supplies the
            // extension.
            saveIconDialog.FileName = process.ProcessName;
            saveIconDialog.ShowDialog();
        }

        private void btnExport_Click( object sender, EventArgs e )
        {
            // Builds a command list for the exporter: a title, `startTable` with a column count of
            // 2, a header, one `tr` per displayed row, then `endTable` with a null value. Cells
            // are separated by ";" and each cell is followed by "*left", so the row "Id procesu:"
            // / "1234" becomes "Id procesu:*left;1234*left".
            List<KeyValuePair<string, string>> data = new List<KeyValuePair<string, string>>();
            data.Add( new KeyValuePair<string, string>( "title", "Informace o procesu " + process.ProcessName ) );
            data.Add( new KeyValuePair<string, string>( "startTable", "2" ) );
            data.Add( new KeyValuePair<string, string>( "th", "Položka*left;Hodnota*left" ) );
            foreach ( ListViewItem item in lwProperties.Items )
            {
                data.Add( new KeyValuePair<string, string>( "tr", item.Text + "*left;" + item.SubItems[1].Text + "*left" ) );
            }
            data.Add( new KeyValuePair<string, string>( "endTable", null ) );
            UnitMain.Exporter.PublicMethod_1( data );
        }

        private void btnHelp_Click( object sender, EventArgs e )
        {
            UnitMain.OpeHelp();
        }

        private void btnLibrary_Click( object sender, EventArgs e )
        {
            // Only reachable when load found `Library` set and `PublicMethod_1` non-null for this
            // name. Because the check ran at load time, it is not repeated here.
            UnitMain.Library.PublicMethod_2( process.ProcessName );
        }
    }
}
