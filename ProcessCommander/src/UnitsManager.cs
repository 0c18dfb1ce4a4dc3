/*
 * Shows the installed units in a list and lets the user inspect, install or uninstall them, check
 * for updates and open help. On load, the unit list from MainForm.App becomes UnitDescriptor
 * objects that fill the list view. Each row's Tag holds the unit's CodeName, which links the row
 * back to its descriptor and to its entry in the installed-units map. Buttons and context-menu
 * items share the same click handlers, so both paths run the same code.
 */
namespace ProcessCommander {
    using ProcessCommander.Design;
    using ProcessCommander.Properties;
    using ProcessCommander.Units;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    public class UnitsManager : Form {
        /// <summary>
        /// Created in UnitsManager_Load before Update runs, so it must not be used before the form
        /// loads; the description lookup searches it by CodeName.
        /// </summary>
        private List<UnitDescriptor> installedUnits;
        private exLabel status;
        private exButton btnClose;
        private exButton btnHelp;
        private exButton btnInstallUnit;
        private exButton btnUinstallUnit;
        private OpenFileDialog openFileDialog;
        private exButton btnCheckForUpdates;
        private ListView lvUnits;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private TextBox tbDescription;
        private exLabel exLabel5;
        private exLabel lName;
        private exLabel lVersion;
        private exLabel lCopywrite;
        private exLabel lFileName;
        private ColumnHeader columnHeader3;
        private ToolTip toolTip;
        private ContextMenuStrip cmMenu;
        private ToolStripMenuItem itmUinstall;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem itmInstallNew;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem itmUpdates;
        private ToolStripMenuItem itmHelp;
        private IContainer components;

        public UnitsManager() {
            InitializeComponent();
        }

        /// <summary>
        /// components owns the context menu and tooltip, so disposing it releases both with the
        /// form.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Paints a semi-transparent diagonal gradient (alpha 100 to 150) over the normal
        /// background, using a fixed 520x336 rectangle rather than the client size; the brush is
        /// disposed after each paint.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e) {
            base.OnPaint(e);
            Rectangle rect = new Rectangle(0, 0, 520, 336);
            LinearGradientBrush brush = new LinearGradientBrush(rect, Color.FromArgb(100, Color.LightBlue), Color.FromArgb(150, Color.Blue), LinearGradientMode.ForwardDiagonal);
            e.Graphics.FillRectangle(brush, rect);
            brush.Dispose();
        }

        private void InitializeComponent() {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UnitsManager));
            this.status = new exLabel();
            this.btnClose = new exButton();
            this.btnHelp = new exButton();
            this.btnInstallUnit = new exButton();
            this.btnUinstallUnit = new exButton();
            this.openFileDialog = new OpenFileDialog();
            this.btnCheckForUpdates = new exButton();
            this.lvUnits = new ListView();
            this.columnHeader1 = new ColumnHeader();
            this.columnHeader2 = new ColumnHeader();
            this.columnHeader3 = new ColumnHeader();
            this.cmMenu = new ContextMenuStrip(this.components);
            this.itmUinstall = new ToolStripMenuItem();
            this.toolStripMenuItem1 = new ToolStripSeparator();
            this.itmInstallNew = new ToolStripMenuItem();
            this.toolStripMenuItem2 = new ToolStripSeparator();
            this.itmUpdates = new ToolStripMenuItem();
            this.itmHelp = new ToolStripMenuItem();
            this.tbDescription = new TextBox();
            this.exLabel5 = new exLabel();
            this.lName = new exLabel();
            this.lVersion = new exLabel();
            this.lCopywrite = new exLabel();
            this.lFileName = new exLabel();
            this.toolTip = new ToolTip(this.components);
            this.cmMenu.SuspendLayout();
            base.SuspendLayout();
            this.status.BackColor = Color.FromArgb(0, 0, 0, 0xff);
            this.status.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0xee);
            this.status.ForeColor = Color.FromArgb(0x2f, 0x33, 0x97);
            this.status.Location = new Point(12, 0x10);
            this.status.Name = "status";
            this.status.Size = new Size(0xe8, 0x10);
            this.status.TabIndex = 1;
            this.status.Tag2 = null;
            this.status.Tag3 = null;
            this.status.Text = "Seznam nainstalovaných jednotek:";
            this.btnClose.DialogResult = DialogResult.Cancel;
            this.btnClose.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0xee);
            this.btnClose.ForeColor = Color.FromArgb(0x2f, 0x33, 0x97);
            this.btnClose.Location = new Point(0x1b0, 0x117);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(0x4b, 0x17);
            this.btnClose.TabIndex = 3;
            this.btnClose.Tag2 = null;
            this.btnClose.Tag3 = null;
            this.btnClose.Text = "Zavřít";
            this.btnClose.Click += new EventHandler(this.cancel_Click);
            this.btnHelp.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0xee);
            this.btnHelp.ForeColor = Color.FromArgb(0x2f, 0x33, 0x97);
            this.btnHelp.Location = new Point(11, 0x117);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new Size(0x4b, 0x17);
            this.btnHelp.TabIndex = 4;
            this.btnHelp.Tag2 = null;
            this.btnHelp.Tag3 = null;
            this.btnHelp.Text = "Nápověda";
            this.btnHelp.Click += new EventHandler(this.btnHelp_Click);
            this.btnInstallUnit.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0xee);
            this.btnInstallUnit.ForeColor = Color.FromArgb(0x2f, 0x33, 0x97);
            this.btnInstallUnit.Location = new Point(0x16e, 0x84);
            this.btnInstallUnit.Name = "btnInstallUnit";
            this.btnInstallUnit.Size = new Size(0x8d, 0x17);
            this.btnInstallUnit.TabIndex = 5;
            this.btnInstallUnit.Tag2 = null;
            this.btnInstallUnit.Tag3 = null;
            this.btnInstallUnit.Text = "Instalovat novou jednotku";
            this.btnInstallUnit.Click += new EventHandler(this.install_Click);
            this.btnUinstallUnit.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0xee);
            this.btnUinstallUnit.ForeColor = Color.FromArgb(0x2f, 0x33, 0x97);
            this.btnUinstallUnit.Location = new Point(0x16e, 0x67);
            this.btnUinstallUnit.Name = "btnUinstallUnit";
            this.btnUinstallUnit.Size = new Size(0x8a, 0x17);
            this.btnUinstallUnit.TabIndex = 6;
            this.btnUinstallUnit.Tag2 = null;
            this.btnUinstallUnit.Tag3 = null;
            this.btnUinstallUnit.Text = "Odinstalovat jednotku";
            this.btnUinstallUnit.Click += new EventHandler(this.uinstall_Click);
            this.openFileDialog.Filter = "Deskriptory (*.pcdr)|*.pcdr";
            this.openFileDialog.Title = "Otevřít soubor";
            this.openFileDialog.FileOk += new CancelEventHandler(this.openFileDialog_FileOk);
            this.btnCheckForUpdates.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0xee);
            this.btnCheckForUpdates.ForeColor = Color.FromArgb(0x2f, 0x33, 0x97);
            this.btnCheckForUpdates.Location = new Point(400, 0x23);
            this.btnCheckForUpdates.Name = "btnCheckForUpdates";
            this.btnCheckForUpdates.Size = new Size(0x6b, 0x17);
            this.btnCheckForUpdates.TabIndex = 10;
            this.btnCheckForUpdates.Tag2 = null;
            this.btnCheckForUpdates.Tag3 = null;
            this.btnCheckForUpdates.Text = "Zjistit aktualizace";
            this.btnCheckForUpdates.UseVisualStyleBackColor = true;
            this.btnCheckForUpdates.Click += new EventHandler(this.btnCheckForUpdates_Click);
            this.lvUnits.BackColor = Color.FromArgb(0xd8, 0xe4, 0xf8);
            this.lvUnits.Columns.AddRange(new ColumnHeader[] { this.columnHeader1, this.columnHeader2, this.columnHeader3 });
            this.lvUnits.ContextMenuStrip = this.cmMenu;
            this.lvUnits.FullRowSelect = true;
            this.lvUnits.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this.lvUnits.Location = new Point(11, 0x23);
            this.lvUnits.MultiSelect = false;
            this.lvUnits.Name = "lvUnits";
            this.lvUnits.Size = new Size(0x15d, 120);
            this.lvUnits.TabIndex = 12;
            this.lvUnits.UseCompatibleStateImageBehavior = false;
            this.lvUnits.View = View.Details;
            this.lvUnits.SelectedIndexChanged += new EventHandler(this.lvUnits_SelectedIndexChanged);
            this.columnHeader1.Text = "Název";
            this.columnHeader1.Width = 0x88;
            this.columnHeader2.Text = "Verze";
            this.columnHeader2.TextAlign = HorizontalAlignment.Center;
            this.columnHeader2.Width = 0x5e;
            this.columnHeader3.Text = "Autor";
            this.columnHeader3.TextAlign = HorizontalAlignment.Center;
            this.columnHeader3.Width = 100;
            this.cmMenu.Items.AddRange(new ToolStripItem[] { this.itmUinstall, this.toolStripMenuItem1, this.itmInstallNew, this.toolStripMenuItem2, this.itmUpdates, this.itmHelp });
            this.cmMenu.Name = "cmMenu";
            this.cmMenu.Size = new Size(0xfc, 0x68);
            this.cmMenu.Opening += new CancelEventHandler(this.cmMenu_Opening);
            this.itmUinstall.Image = Resources.iconRemove;
            this.itmUinstall.Name = "itmUinstall";
            this.itmUinstall.ShortcutKeys = Keys.Delete;
            this.itmUinstall.Size = new Size(0xfb, 0x16);
            this.itmUinstall.Text = "Odinstalovat jednotku";
            this.itmUinstall.Click += new EventHandler(this.uinstall_Click);
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new Size(0xf8, 6);
            this.itmInstallNew.Name = "itmInstallNew";
            this.itmInstallNew.ShortcutKeys = Keys.Control | Keys.N;
            this.itmInstallNew.Size = new Size(0xfb, 0x16);
            this.itmInstallNew.Text = "Instalovat novou jednotku";
            this.itmInstallNew.Click += new EventHandler(this.install_Click);
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new Size(0xf8, 6);
            this.itmUpdates.Image = Resources.iconUpdates;
            this.itmUpdates.Name = "itmUpdates";
            this.itmUpdates.ShortcutKeys = Keys.F2;
            this.itmUpdates.Size = new Size(0xfb, 0x16);
            this.itmUpdates.Text = "Zjistit aktualizace";
            this.itmUpdates.Click += new EventHandler(this.btnCheckForUpdates_Click);
            this.itmHelp.Image = Resources.iconHelp;
            this.itmHelp.Name = "itmHelp";
            this.itmHelp.ShortcutKeys = Keys.F1;
            this.itmHelp.Size = new Size(0xfb, 0x16);
            this.itmHelp.Text = "Nápověda";
            this.itmHelp.Click += new EventHandler(this.btnHelp_Click);
            this.tbDescription.BackColor = Color.FromArgb(0xd8, 0xe4, 0xf8);
            this.tbDescription.Location = new Point(12, 0xae);
            this.tbDescription.Multiline = true;
            this.tbDescription.Name = "tbDescription";
            this.tbDescription.ReadOnly = true;
            this.tbDescription.ScrollBars = ScrollBars.Vertical;
            this.tbDescription.Size = new Size(0x1ec, 0x63);
            this.tbDescription.TabIndex = 0x12;
            this.exLabel5.AutoSize = true;
            this.exLabel5.BackColor = Color.FromArgb(0, 0, 0, 0xff);
            this.exLabel5.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0xee);
            this.exLabel5.ForeColor = Color.FromArgb(0x2f, 0x33, 0x97);
            this.exLabel5.Location = new Point(12, 0x9e);
            this.exLabel5.Name = "exLabel5";
            this.exLabel5.Size = new Size(0x4f, 13);
            this.exLabel5.TabIndex = 0x11;
            this.exLabel5.Tag2 = null;
            this.exLabel5.Tag3 = null;
            this.exLabel5.Text = "Popis jednotky:";
            this.lName.AutoSize = true;
            this.lName.BackColor = Color.FromArgb(0, 0, 0, 0xff);
            this.lName.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0xee);
            this.lName.ForeColor = Color.FromArgb(0x2f, 0x33, 0x97);
            this.lName.Location = new Point(0x4a, 0x9e);
            this.lName.Name = "lName";
            this.lName.Size = new Size(0, 13);
            this.lName.TabIndex = 0x10;
            this.lName.Tag2 = null;
            this.lName.Tag3 = null;
            this.lVersion.AutoSize = true;
            this.lVersion.BackColor = Color.FromArgb(0, 0, 0, 0xff);
            this.lVersion.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0xee);
            this.lVersion.ForeColor = Color.FromArgb(0x2f, 0x33, 0x97);
            this.lVersion.Location = new Point(0x4a, 0xb3);
            this.lVersion.Name = "lVersion";
            this.lVersion.Size = new Size(0, 13);
            this.lVersion.TabIndex = 15;
            this.lVersion.Tag2 = null;
            this.lVersion.Tag3 = null;
            this.lCopywrite.AutoSize = true;
            this.lCopywrite.BackColor = Color.FromArgb(0, 0, 0, 0xff);
            this.lCopywrite.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0xee);
            this.lCopywrite.ForeColor = Color.FromArgb(0x2f, 0x33, 0x97);
            this.lCopywrite.Location = new Point(0x4a, 0xc7);
            this.lCopywrite.Name = "lCopywrite";
            this.lCopywrite.Size = new Size(0, 13);
            this.lCopywrite.TabIndex = 14;
            this.lCopywrite.Tag2 = null;
            this.lCopywrite.Tag3 = null;
            this.lFileName.AutoSize = true;
            this.lFileName.BackColor = Color.FromArgb(0, 0, 0, 0xff);
            this.lFileName.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0xee);
            this.lFileName.ForeColor = Color.FromArgb(0x2f, 0x33, 0x97);
            this.lFileName.Location = new Point(0x4a, 220);
            this.lFileName.Name = "lFileName";
            this.lFileName.Size = new Size(0, 13);
            this.lFileName.TabIndex = 13;
            this.lFileName.Tag2 = null;
            this.lFileName.Tag3 = null;
            this.toolTip.AutoPopDelay = 0x1388;
            this.toolTip.InitialDelay = 0x3e8;
            this.toolTip.ReshowDelay = 100;
            base.AutoScaleBaseSize = new Size(5, 13);
            base.CancelButton = this.btnClose;
            base.ClientSize = new Size(0x204, 0x137);
            base.Controls.Add(this.tbDescription);
            base.Controls.Add(this.exLabel5);
            base.Controls.Add(this.lName);
            base.Controls.Add(this.lVersion);
            base.Controls.Add(this.lCopywrite);
            base.Controls.Add(this.lFileName);
            base.Controls.Add(this.lvUnits);
            base.Controls.Add(this.btnCheckForUpdates);
            base.Controls.Add(this.btnHelp);
            base.Controls.Add(this.status);
            base.Controls.Add(this.btnClose);
            base.Controls.Add(this.btnUinstallUnit);
            base.Controls.Add(this.btnInstallUnit);
            base.DoubleBuffered = true;
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.Icon = (Icon)resources.GetObject("$this.Icon");
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "UnitsManager";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Správce jednotek";
            base.Shown += new EventHandler(this.UnitsManager_Shown);
            base.Load += new EventHandler(this.UnitsManager_Load);
            this.cmMenu.ResumeLayout(false);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private void cancel_Click(object sender, EventArgs e) {
            base.Close();
        }

        /// <summary>
        /// Fills installedUnits from the values of the installed-units map and adds one row per
        /// unit with name, version and author. It clears only the list view, so installedUnits
        /// keeps whatever it already held.
        /// </summary>
        private void Update() {
            this.lvUnits.Items.Clear();
            foreach (KeyValuePair<string, string> info in MainForm.App.LoadInstalledUnits()) {
                this.installedUnits.Add(new UnitDescriptor(info.Value));
            }
            foreach (UnitDescriptor unit in this.installedUnits) {
                ListViewItem item = new ListViewItem();
                item.Text = unit.Name;
                item.SubItems.Add(unit.CurrentVersion.ToString());
                item.SubItems.Add(unit.Author);
                // The CodeName stored here is what uninstall_Click compares with the map keys and
                // what lvUnits_SelectedIndexChanged uses to find the description.
                item.Tag = unit.CodeName;
                this.lvUnits.Items.Add(item);
            }
        }

        private void UnitsManager_Load(object sender, EventArgs e) {
            // Update checking is offered only when the application reports itself as activated.
            this.btnCheckForUpdates.Enabled = MainForm.App.Activated;
            this.installedUnits = new List<UnitDescriptor>();
            this.Update();
            if (this.lvUnits.Items.Count > 0) {
                // Selecting the first row raises SelectedIndexChanged, which fills the description
                // box for it.
                this.lvUnits.Items[0].Selected = true;
            }
            this.toolTip.SetToolTip(this.lvUnits, "Seznam nainstalovaných jednotek.");
            this.toolTip.SetToolTip(this.tbDescription, "Popis vybrané jednotky.");
            this.toolTip.SetToolTip(this.btnCheckForUpdates, "Ověří, zda-li jsou dostupné aktualizace.");
            this.toolTip.SetToolTip(this.btnClose, "Zavře tento dialog.");
            this.toolTip.SetToolTip(this.btnHelp, "Zobrazí nápovědu.");
            this.toolTip.SetToolTip(this.btnInstallUnit, "Spustí proces instalace nové jednotky.");
            this.toolTip.SetToolTip(this.btnUinstallUnit, "Odinstaluje vybranou jednotku.");
            // The menu items reuse the button tooltips, so these lines only work after the
            // SetToolTip calls above.
            this.itmHelp.ToolTipText = this.toolTip.GetToolTip(this.btnHelp);
            this.itmInstallNew.ToolTipText = this.toolTip.GetToolTip(this.btnInstallUnit);
            this.itmUinstall.ToolTipText = this.toolTip.GetToolTip(this.btnUinstallUnit);
            this.itmUpdates.ToolTipText = this.toolTip.GetToolTip(this.btnCheckForUpdates);
            this.lvUnits.Focus();
        }

        /// <summary>
        /// MultiSelect is off, so at most one row is selected; returns null when none is.
        /// </summary>
        private ListViewItem GetSelectedItem() {
            if (this.lvUnits.SelectedItems.Count > 0) {
                return this.lvUnits.SelectedItems[0];
            }
            return null;
        }

        /// <summary>
        /// Finds the map entry whose key equals the row's CodeName, asks for confirmation and
        /// passes that entry's value to UinstallUnit. The loop stops at the first match whether or
        /// not the user confirmed.
        /// </summary>
        private void uinstall_Click(object sender, EventArgs e) {
            ListViewItem selectedItem = this.GetSelectedItem();
            if (selectedItem != null) {
                foreach (KeyValuePair<string, string> unit in MainForm.App.LoadInstalledUnits()) {
                    if (unit.Key == selectedItem.Tag.ToString()) {
                        if (Msg.ShowQuestion("Opravdu chcete tuto jednotku odinstalovat ?") == DialogResult.Yes) {
                            MainForm.App.UinstallUnit(unit.Value);
                        }
                        break;
                    }
                }
            }
        }

        private void install_Click(object sender, EventArgs e) {
            this.openFileDialog.ShowDialog();
        }

        /// <summary>
        /// Runs only when the user accepts a .pcdr file, and installs it with the "off-line" marker
        /// as the second argument.
        /// </summary>
        private void openFileDialog_FileOk(object sender, CancelEventArgs e) {
            MainForm.App.InstallUnit(this.openFileDialog.FileName, "off-line");
        }

        /// <summary>
        /// When the selection is cleared, the description box keeps its previous text.
        /// </summary>
        private void lvUnits_SelectedIndexChanged(object sender, EventArgs e) {
            ListViewItem selectedItem = this.GetSelectedItem();
            if (selectedItem != null) {
                foreach (UnitDescriptor unit in this.installedUnits) {
                    if (unit.CodeName == selectedItem.Tag.ToString()) {
                        this.tbDescription.Text = unit.Description;
                        break;
                    }
                }
            }
        }

        private void btnCheckForUpdates_Click(object sender, EventArgs e) {
            using (UpdatesForm updatesForm = new UpdatesForm()) {
                updatesForm.ShowDialog();
            }
        }

        private void btnHelp_Click(object sender, EventArgs e) {
            MainForm.App.OpenBrowser(Application.StartupPath + @"\Help\Process Commander 2006.pdf");
        }

        /// <summary>
        /// Enables the Delete-shortcut uninstall item only when a row is selected.
        /// </summary>
        private void cmMenu_Opening(object sender, CancelEventArgs e) {
            if (this.GetSelectedItem() != null) {
                this.itmUinstall.Enabled = true;
            }
            else {
                this.itmUinstall.Enabled = false;
            }
        }

        /// <summary>
        /// Focuses the list again once the form is visible, since the Focus call in Load runs
        /// before the form is shown.
        /// </summary>
        private void UnitsManager_Shown(object sender, EventArgs e) {
            this.lvUnits.Focus();
        }
    }
}
