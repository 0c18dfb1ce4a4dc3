/*
 * Main window of a process-watching host that loads plug-in units, each supplying control panels
 * shown as a button column and a shared list view. The constructor builds the controls, then
 * InitializeApp loads settings and units, subscribes to process start and exit events from the
 * monitor and forwards them to units, and builds per-unit menu entries. Panels are switched by id:
 * SwicthControlPanel swaps the columns, panel buttons and items and records the id in
 * app.SelectedUnitId, which later commands use. Two timers drive background work: an hourly update
 * check through a web service, and a short one-shot timer that applies pending ".new" files. A
 * tray icon keeps the app reachable while hidden, and a saved "appStatus" value detects a run that
 * did not close normally.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Data;
using System.Windows.Forms;
using ProcessCommander.Units;
using ProcessCommander.AppBase;
using ProcessCommander.Design;
using System.Diagnostics;
using ProcessCommander.ProcessMonitor;
using Microsoft.Win32;
using ProcessCommanderWS = ProcessCommander.ProcessCommanderWS;
using System.Threading;
using System.Net.NetworkInformation;
using System.IO;

namespace ProcessCommander  {
    public class MainForm : Form {

        #region Stále
        /// <summary>
        /// Layout constants for the left column of panel buttons. Buttons start at y = 64 and each
        /// takes CONTROL_BUTTON_HEIGHT plus the vertical space.
        /// </summary>
        static int CONTROL_BUTTON_WIDTH = 168;
        static int CONTROL_BUTTON_VERTICAL_SPACE = 4;
        static int CONTROL_BUTTON_HORIZONTAL_SPACE = 8;
        /// <summary>
        /// CheckControlButtonsSize measures this limit against the list view's Y offset to decide
        /// how tall buttons may be.
        /// </summary>
        static int MAX_Y_FOR_CONTROL_BUTTONS = 330;
        /// <summary>
        /// Instance field and not a constant, because CheckControlButtonsSize shrinks it as buttons
        /// are added. Newly created buttons use the current, possibly reduced, value.
        /// </summary>
        int CONTROL_BUTTON_HEIGHT = 36;

        /// <summary>
        /// Marker put in Tag of each button a panel contributes to pMainPanel, so the previous
        /// panel's buttons can be found and removed on a switch. Other controls there have a null
        /// Tag, which Convert.ToByte turns into 0, so they are never removed.
        /// </summary>
        static byte CPB_TAG = 1;
        #endregion

        #region Proměnné
        /// <summary>
        /// Static so that other code can reach the application object and process monitor through
        /// the App and Monitor properties without a form reference.
        /// </summary>
        private static ApplicationObject app;
        private static ProcessMonitor.ProcessMonitor monitor;

        /// <summary>
        /// Number of panel buttons placed so far. It is also the next button's slot index, stored
        /// in its Tag2.
        /// </summary>
        private int controlButtonsCount;

        /// <summary>
        /// Web service proxy created once in the constructor. CheckForUpdates calls it
        /// asynchronously and answers arrive in pcServices_CheckUnitsCompleted.
        /// </summary>
        private ProcessCommanderWS.ProcessCommanderServices pcServices;

        #endregion

        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MenuStrip msMainMenu;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem hideToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem itmTools;
        private System.Windows.Forms.ToolStripMenuItem unitsManagerToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem mainSettingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem itmUnitSettings;
        private System.Windows.Forms.ToolStripMenuItem itmHelp;
        private System.Windows.Forms.ToolStripMenuItem itmUnitHelp;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.Timer tUpdatesTimer;
        private System.Windows.Forms.NotifyIcon niNotifyIcon;
        private System.Windows.Forms.ContextMenuStrip cmsNotifyIconMenu;
        private System.Windows.Forms.ToolStripMenuItem itmShow;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem1;
        private ProcessCommander.Design.exPanel pMainPanel;
        private System.Windows.Forms.PictureBox pbAppExit;
        private System.Windows.Forms.PictureBox pbAppHide;
        private System.Windows.Forms.ListView lvMainListView;
        private System.Windows.Forms.PictureBox pbMainLogo;
        private ProcessCommander.Design.exButton btnUnitSettings;
        private ProcessCommander.Design.exLabel lItemsCount;
        private ProcessCommander.Design.exButton btnSettings;
        private ProcessCommander.Design.exButton btnCheckForUpdates;
        private ProcessCommander.Design.exButton btnHelp;
        private ProcessCommander.Design.exLabel exLabel1;
        private ProcessCommander.Design.exLabel lMainLabel;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem menuCheckForUpdates;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.ToolStripMenuItem tsmiActivate;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem tsmiOrder;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem itmNextPanel;
        private System.Windows.Forms.ToolStripMenuItem itmUpdate;
        private System.Windows.Forms.ToolStripMenuItem itmSettingsOfSelectedUnit;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem7;
        private System.Windows.Forms.ToolStripMenuItem itmMainSettings;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.Timer doUpdatesTimer;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Several menu items reuse button handlers: hide, exit, main settings, help and update
        /// checks have both a button or picture and a menu entry. tUpdatesTimer starts disabled,
        /// and InitializeApp enables it only for an activated copy. doUpdatesTimer is enabled from
        /// the start with a 2 second interval.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.msMainMenu = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hideToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.itmNextPanel = new System.Windows.Forms.ToolStripMenuItem();
            this.itmUpdate = new System.Windows.Forms.ToolStripMenuItem();
            this.itmTools = new System.Windows.Forms.ToolStripMenuItem();
            this.unitsManagerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.mainSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.itmUnitSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.itmSettingsOfSelectedUnit = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
            this.itmHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.itmUnitHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.menuCheckForUpdates = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiOrder = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiActivate = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tUpdatesTimer = new System.Windows.Forms.Timer(this.components);
            this.niNotifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.cmsNotifyIconMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.itmMainSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.itmShow = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.pMainPanel = new ProcessCommander.Design.exPanel();
            this.lMainLabel = new ProcessCommander.Design.exLabel();
            this.lItemsCount = new ProcessCommander.Design.exLabel();
            this.btnUnitSettings = new ProcessCommander.Design.exButton();
            this.lvMainListView = new System.Windows.Forms.ListView();
            this.exLabel1 = new ProcessCommander.Design.exLabel();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.btnHelp = new ProcessCommander.Design.exButton();
            this.btnCheckForUpdates = new ProcessCommander.Design.exButton();
            this.btnSettings = new ProcessCommander.Design.exButton();
            this.pbAppHide = new System.Windows.Forms.PictureBox();
            this.pbMainLogo = new System.Windows.Forms.PictureBox();
            this.pbAppExit = new System.Windows.Forms.PictureBox();
            this.doUpdatesTimer = new System.Windows.Forms.Timer(this.components);
            this.msMainMenu.SuspendLayout();
            this.cmsNotifyIconMenu.SuspendLayout();
            this.pMainPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbAppHide)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbMainLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbAppExit)).BeginInit();
            this.SuspendLayout();
            // 
            // msMainMenu
            // 
            this.msMainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.toolStripMenuItem1,
            this.itmTools,
            this.itmHelp});
            this.msMainMenu.Location = new System.Drawing.Point(0, 0);
            this.msMainMenu.Name = "msMainMenu";
            this.msMainMenu.Size = new System.Drawing.Size(958, 24);
            this.msMainMenu.TabIndex = 0;
            this.msMainMenu.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.hideToolStripMenuItem,
            this.toolStripMenuItem2,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(53, 20);
            this.fileToolStripMenuItem.Text = "Soubor";
            // 
            // hideToolStripMenuItem
            // 
            this.hideToolStripMenuItem.Image = global::ProcessCommander.Properties.Resources.hide;
            this.hideToolStripMenuItem.Name = "hideToolStripMenuItem";
            this.hideToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.H)));
            this.hideToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.hideToolStripMenuItem.Text = "Skrýt";
            this.hideToolStripMenuItem.ToolTipText = "Skryje aplikaci";
            this.hideToolStripMenuItem.Click += new System.EventHandler(this.pbAppHide_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(157, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Image = global::ProcessCommander.Properties.Resources.appExit;
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.F4)));
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.exitToolStripMenuItem.Text = "Ukončit";
            this.exitToolStripMenuItem.ToolTipText = "Ukončí aplikaci.";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.pbAppExit_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.itmNextPanel,
            this.itmUpdate});
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(63, 20);
            this.toolStripMenuItem1.Text = "Navigace";
            // 
            // itmNextPanel
            // 
            this.itmNextPanel.Image = global::ProcessCommander.Properties.Resources.iconNextPanel;
            this.itmNextPanel.Name = "itmNextPanel";
            this.itmNextPanel.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Tab)));
            this.itmNextPanel.Size = new System.Drawing.Size(186, 22);
            this.itmNextPanel.Text = "Další panel";
            this.itmNextPanel.Click += new System.EventHandler(this.itmNextPanel_Click);
            // 
            // itmUpdate
            // 
            this.itmUpdate.Image = global::ProcessCommander.Properties.Resources.iconRefresh;
            this.itmUpdate.Name = "itmUpdate";
            this.itmUpdate.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.itmUpdate.Size = new System.Drawing.Size(186, 22);
            this.itmUpdate.Text = "Aktualizovat";
            this.itmUpdate.Click += new System.EventHandler(this.itmUpdate_Click);
            // 
            // itmTools
            // 
            this.itmTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.unitsManagerToolStripMenuItem,
            this.toolStripMenuItem3,
            this.mainSettingsToolStripMenuItem,
            this.itmUnitSettings});
            this.itmTools.Name = "itmTools";
            this.itmTools.Size = new System.Drawing.Size(60, 20);
            this.itmTools.Text = "Nástroje";
            // 
            // unitsManagerToolStripMenuItem
            // 
            this.unitsManagerToolStripMenuItem.Image = global::ProcessCommander.Properties.Resources.iconUnits;
            this.unitsManagerToolStripMenuItem.Name = "unitsManagerToolStripMenuItem";
            this.unitsManagerToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F3;
            this.unitsManagerToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.unitsManagerToolStripMenuItem.Text = "Správce jednotek";
            this.unitsManagerToolStripMenuItem.ToolTipText = "Instalace, odinstalce jednotek.";
            this.unitsManagerToolStripMenuItem.Click += new System.EventHandler(this.unitsManagertoolStripMenuItem_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(185, 6);
            // 
            // mainSettingsToolStripMenuItem
            // 
            this.mainSettingsToolStripMenuItem.Image = global::ProcessCommander.Properties.Resources.iconSettings;
            this.mainSettingsToolStripMenuItem.Name = "mainSettingsToolStripMenuItem";
            this.mainSettingsToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F4;
            this.mainSettingsToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.mainSettingsToolStripMenuItem.Text = "Hlavní nastavení";
            this.mainSettingsToolStripMenuItem.ToolTipText = "Nastavení aplikace.";
            this.mainSettingsToolStripMenuItem.Click += new System.EventHandler(this.btnSettings_Click);
            // 
            // itmUnitSettings
            // 
            this.itmUnitSettings.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.itmSettingsOfSelectedUnit,
            this.toolStripMenuItem7});
            this.itmUnitSettings.Enabled = false;
            this.itmUnitSettings.Name = "itmUnitSettings";
            this.itmUnitSettings.Size = new System.Drawing.Size(188, 22);
            this.itmUnitSettings.Text = "Nastavení jednotek";
            this.itmUnitSettings.ToolTipText = "Nastavení jednotlivých jednotek.";
            // 
            // itmSettingsOfSelectedUnit
            // 
            this.itmSettingsOfSelectedUnit.Name = "itmSettingsOfSelectedUnit";
            this.itmSettingsOfSelectedUnit.ShortcutKeys = System.Windows.Forms.Keys.F6;
            this.itmSettingsOfSelectedUnit.Size = new System.Drawing.Size(271, 22);
            this.itmSettingsOfSelectedUnit.Text = "Nastavení právě vybrané jednotky";
            this.itmSettingsOfSelectedUnit.Click += new System.EventHandler(this.itmSettingsOfSelectedUnit_Click);
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.toolStripMenuItem7.Size = new System.Drawing.Size(268, 6);
            // 
            // itmHelp
            // 
            this.itmHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.itmUnitHelp,
            this.toolStripMenuItem6,
            this.toolStripMenuItem4,
            this.menuCheckForUpdates,
            this.toolStripSeparator2,
            this.tsmiOrder,
            this.tsmiActivate,
            this.toolStripSeparator1,
            this.aboutToolStripMenuItem});
            this.itmHelp.Name = "itmHelp";
            this.itmHelp.Size = new System.Drawing.Size(68, 20);
            this.itmHelp.Text = "Nápověda";
            // 
            // itmUnitHelp
            // 
            this.itmUnitHelp.Name = "itmUnitHelp";
            this.itmUnitHelp.Size = new System.Drawing.Size(179, 22);
            this.itmUnitHelp.Text = "Nápověda jednotek";
            this.itmUnitHelp.ToolTipText = "Nápovědy jednotlivých jednotek.";
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Image = global::ProcessCommander.Properties.Resources.iconHelp;
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.toolStripMenuItem6.Size = new System.Drawing.Size(179, 22);
            this.toolStripMenuItem6.Text = "Nápověda";
            this.toolStripMenuItem6.ToolTipText = "Nápověda aplikace.";
            this.toolStripMenuItem6.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(176, 6);
            // 
            // menuCheckForUpdates
            // 
            this.menuCheckForUpdates.Image = global::ProcessCommander.Properties.Resources.iconUpdates;
            this.menuCheckForUpdates.Name = "menuCheckForUpdates";
            this.menuCheckForUpdates.ShortcutKeys = System.Windows.Forms.Keys.F2;
            this.menuCheckForUpdates.Size = new System.Drawing.Size(179, 22);
            this.menuCheckForUpdates.Text = "Aktualizace";
            this.menuCheckForUpdates.ToolTipText = "Ověří, zda-li jsou dostupné aktualizace.";
            this.menuCheckForUpdates.Click += new System.EventHandler(this.btnCheckForUpdates_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(176, 6);
            // 
            // tsmiOrder
            // 
            this.tsmiOrder.Image = global::ProcessCommander.Properties.Resources.iconOrder;
            this.tsmiOrder.Name = "tsmiOrder";
            this.tsmiOrder.Size = new System.Drawing.Size(179, 22);
            this.tsmiOrder.Text = "Koupit";
            this.tsmiOrder.Click += new System.EventHandler(this.tsmiOrder_Click);
            // 
            // tsmiActivate
            // 
            this.tsmiActivate.Image = global::ProcessCommander.Properties.Resources.iconActivate;
            this.tsmiActivate.Name = "tsmiActivate";
            this.tsmiActivate.Size = new System.Drawing.Size(179, 22);
            this.tsmiActivate.Text = "Aktivovat software";
            this.tsmiActivate.ToolTipText = "Otevře dialog pro aktivaci této aplikace.";
            this.tsmiActivate.Click += new System.EventHandler(this.btnActivate_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(176, 6);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(179, 22);
            this.aboutToolStripMenuItem.Text = "O aplikaci";
            this.aboutToolStripMenuItem.ToolTipText = "O aplikaci";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // tUpdatesTimer
            // 
            this.tUpdatesTimer.Interval = 3600000;
            this.tUpdatesTimer.Tick += new System.EventHandler(this.UpdatesTimer_Tick);
            // 
            // niNotifyIcon
            // 
            this.niNotifyIcon.ContextMenuStrip = this.cmsNotifyIconMenu;
            this.niNotifyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("niNotifyIcon.Icon")));
            this.niNotifyIcon.Text = "Process Commander 2006";
            this.niNotifyIcon.Visible = true;
            this.niNotifyIcon.DoubleClick += new System.EventHandler(this.notifyIcon_DoubleClick);
            this.niNotifyIcon.BalloonTipClicked += new System.EventHandler(this.niNotifyIcon_BalloonTipClicked);
            // 
            // cmsNotifyIconMenu
            // 
            this.cmsNotifyIconMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.itmMainSettings,
            this.toolStripSeparator3,
            this.itmShow,
            this.toolStripMenuItem5,
            this.exitToolStripMenuItem1});
            this.cmsNotifyIconMenu.Name = "cmsNotifyIconMenu";
            this.cmsNotifyIconMenu.Size = new System.Drawing.Size(165, 82);
            // 
            // itmMainSettings
            // 
            this.itmMainSettings.Image = global::ProcessCommander.Properties.Resources.iconSettings;
            this.itmMainSettings.Name = "itmMainSettings";
            this.itmMainSettings.Size = new System.Drawing.Size(164, 22);
            this.itmMainSettings.Text = "Hlavní nastavení";
            this.itmMainSettings.Click += new System.EventHandler(this.btnSettings_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(161, 6);
            // 
            // itmShow
            // 
            this.itmShow.Name = "itmShow";
            this.itmShow.Size = new System.Drawing.Size(164, 22);
            this.itmShow.Text = "Zobrazit";
            this.itmShow.Click += new System.EventHandler(this.showToolStripMenuItem_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(161, 6);
            // 
            // exitToolStripMenuItem1
            // 
            this.exitToolStripMenuItem1.Image = global::ProcessCommander.Properties.Resources.appExit;
            this.exitToolStripMenuItem1.Name = "exitToolStripMenuItem1";
            this.exitToolStripMenuItem1.Size = new System.Drawing.Size(164, 22);
            this.exitToolStripMenuItem1.Text = "Ukončit";
            this.exitToolStripMenuItem1.Click += new System.EventHandler(this.pbAppExit_Click);
            // 
            // pMainPanel
            // 
            this.pMainPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pMainPanel.Controls.Add(this.lMainLabel);
            this.pMainPanel.Controls.Add(this.lItemsCount);
            this.pMainPanel.Controls.Add(this.btnUnitSettings);
            this.pMainPanel.Controls.Add(this.lvMainListView);
            this.pMainPanel.Location = new System.Drawing.Point(185, 66);
            this.pMainPanel.Name = "pMainPanel";
            this.pMainPanel.Size = new System.Drawing.Size(765, 484);
            this.pMainPanel.TabIndex = 2;
            this.pMainPanel.Tag2 = null;
            this.pMainPanel.Tag3 = null;
            // 
            // lMainLabel
            // 
            this.lMainLabel.AutoSize = true;
            this.lMainLabel.BackColor = System.Drawing.Color.FromArgb(0, 0, 0, 255);
            this.lMainLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lMainLabel.ForeColor = System.Drawing.Color.FromArgb(47, 51, 151);
            this.lMainLabel.Location = new System.Drawing.Point(14, 14);
            this.lMainLabel.Name = "lMainLabel";
            this.lMainLabel.Size = new System.Drawing.Size(0, 20);
            this.lMainLabel.TabIndex = 3;
            this.lMainLabel.Tag2 = null;
            this.lMainLabel.Tag3 = null;
            // 
            // lItemsCount
            // 
            this.lItemsCount.AutoSize = true;
            this.lItemsCount.BackColor = System.Drawing.Color.FromArgb(0, 0, 0, 255);
            this.lItemsCount.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lItemsCount.ForeColor = System.Drawing.Color.FromArgb(47, 51, 151);
            this.lItemsCount.Location = new System.Drawing.Point(14, 453);
            this.lItemsCount.Name = "lItemsCount";
            this.lItemsCount.Size = new System.Drawing.Size(0, 13);
            this.lItemsCount.TabIndex = 2;
            this.lItemsCount.Tag2 = null;
            this.lItemsCount.Tag3 = null;
            // 
            // btnUnitSettings
            // 
            this.btnUnitSettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnUnitSettings.ForeColor = System.Drawing.Color.FromArgb(47, 51, 151);
            this.btnUnitSettings.Location = new System.Drawing.Point(640, 14);
            this.btnUnitSettings.Name = "btnUnitSettings";
            this.btnUnitSettings.Size = new System.Drawing.Size(111, 23);
            this.btnUnitSettings.TabIndex = 1;
            this.btnUnitSettings.Tag2 = null;
            this.btnUnitSettings.Tag3 = null;
            this.btnUnitSettings.Text = "Nastavení jednotky";
            this.btnUnitSettings.UseVisualStyleBackColor = true;
            this.btnUnitSettings.Visible = false;
            this.btnUnitSettings.Click += new System.EventHandler(this.UnitSettings_Click);
            // 
            // lvMainListView
            // 
            this.lvMainListView.BackColor = System.Drawing.Color.FromArgb(216, 228, 248);
            this.lvMainListView.FullRowSelect = true;
            this.lvMainListView.Location = new System.Drawing.Point(17, 42);
            this.lvMainListView.MultiSelect = false;
            this.lvMainListView.Name = "lvMainListView";
            this.lvMainListView.ShowItemToolTips = true;
            this.lvMainListView.Size = new System.Drawing.Size(734, 360);
            this.lvMainListView.TabIndex = 0;
            this.lvMainListView.UseCompatibleStateImageBehavior = false;
            this.lvMainListView.View = System.Windows.Forms.View.Details;
            this.lvMainListView.DoubleClick += new System.EventHandler(this.lvMainListView_DoubleClick);
            this.lvMainListView.SelectedIndexChanged += new System.EventHandler(this.mainListView_SelectedIndexChanged);
            this.lvMainListView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvMainListView_KeyDown);
            this.lvMainListView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.mainListView_ColumnClick);
            // 
            // exLabel1
            // 
            this.exLabel1.AutoSize = true;
            this.exLabel1.BackColor = System.Drawing.Color.FromArgb(0, 0, 0, 255);
            this.exLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.exLabel1.ForeColor = System.Drawing.Color.FromArgb(47, 51, 151);
            this.exLabel1.Location = new System.Drawing.Point(6, 535);
            this.exLabel1.Name = "exLabel1";
            this.exLabel1.Size = new System.Drawing.Size(171, 13);
            this.exLabel1.TabIndex = 9;
            this.exLabel1.Tag2 = null;
            this.exLabel1.Tag3 = null;
            this.exLabel1.Text = "(c) Stanislav Alviren 2004-2006";
            // 
            // toolTip
            // 
            this.toolTip.AutoPopDelay = 5000;
            this.toolTip.InitialDelay = 1000;
            this.toolTip.ReshowDelay = 100;
            // 
            // btnHelp
            // 
            this.btnHelp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnHelp.ForeColor = System.Drawing.Color.FromArgb(47, 51, 151);
            this.btnHelp.Image = global::ProcessCommander.Properties.Resources.iconHelp;
            this.btnHelp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnHelp.Location = new System.Drawing.Point(8, 448);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(168, 38);
            this.btnHelp.TabIndex = 8;
            this.btnHelp.Tag2 = null;
            this.btnHelp.Tag3 = null;
            this.btnHelp.Text = "Nápověda";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // btnCheckForUpdates
            // 
            this.btnCheckForUpdates.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnCheckForUpdates.ForeColor = System.Drawing.Color.FromArgb(47, 51, 151);
            this.btnCheckForUpdates.Image = global::ProcessCommander.Properties.Resources.iconUpdates;
            this.btnCheckForUpdates.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCheckForUpdates.Location = new System.Drawing.Point(8, 404);
            this.btnCheckForUpdates.Name = "btnCheckForUpdates";
            this.btnCheckForUpdates.Size = new System.Drawing.Size(168, 38);
            this.btnCheckForUpdates.TabIndex = 7;
            this.btnCheckForUpdates.Tag2 = null;
            this.btnCheckForUpdates.Tag3 = null;
            this.btnCheckForUpdates.Text = "Aktualizace";
            this.btnCheckForUpdates.UseVisualStyleBackColor = true;
            this.btnCheckForUpdates.Click += new System.EventHandler(this.btnCheckForUpdates_Click);
            // 
            // btnSettings
            // 
            this.btnSettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.btnSettings.ForeColor = System.Drawing.Color.FromArgb(47, 51, 151);
            this.btnSettings.Image = global::ProcessCommander.Properties.Resources.iconSettings;
            this.btnSettings.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSettings.Location = new System.Drawing.Point(8, 360);
            this.btnSettings.Name = "btnSettings";
            this.btnSettings.Size = new System.Drawing.Size(168, 38);
            this.btnSettings.TabIndex = 6;
            this.btnSettings.Tag2 = null;
            this.btnSettings.Tag3 = null;
            this.btnSettings.Text = "Hlavní nastavení";
            this.btnSettings.UseVisualStyleBackColor = true;
            this.btnSettings.Click += new System.EventHandler(this.btnSettings_Click);
            // 
            // pbAppHide
            // 
            this.pbAppHide.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbAppHide.Image = global::ProcessCommander.Properties.Resources.hide;
            this.pbAppHide.Location = new System.Drawing.Point(880, 29);
            this.pbAppHide.Name = "pbAppHide";
            this.pbAppHide.Size = new System.Drawing.Size(32, 32);
            this.pbAppHide.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbAppHide.TabIndex = 4;
            this.pbAppHide.TabStop = false;
            this.pbAppHide.Click += new System.EventHandler(this.pbAppHide_Click);
            // 
            // pbMainLogo
            // 
            this.pbMainLogo.Image = global::ProcessCommander.Properties.Resources.big_logo;
            this.pbMainLogo.Location = new System.Drawing.Point(8, 27);
            this.pbMainLogo.Name = "pbMainLogo";
            this.pbMainLogo.Size = new System.Drawing.Size(270, 30);
            this.pbMainLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbMainLogo.TabIndex = 5;
            this.pbMainLogo.TabStop = false;
            // 
            // pbAppExit
            // 
            this.pbAppExit.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbAppExit.Image = global::ProcessCommander.Properties.Resources.appExit;
            this.pbAppExit.Location = new System.Drawing.Point(918, 29);
            this.pbAppExit.Name = "pbAppExit";
            this.pbAppExit.Size = new System.Drawing.Size(32, 32);
            this.pbAppExit.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbAppExit.TabIndex = 3;
            this.pbAppExit.TabStop = false;
            this.pbAppExit.Click += new System.EventHandler(this.pbAppExit_Click);
            // 
            // doUpdatesTimer
            // 
            this.doUpdatesTimer.Enabled = true;
            this.doUpdatesTimer.Interval = 2000;
            this.doUpdatesTimer.Tick += new System.EventHandler(this.doUpdatesTimer_Tick);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(958, 569);
            this.Controls.Add(this.exLabel1);
            this.Controls.Add(this.msMainMenu);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnCheckForUpdates);
            this.Controls.Add(this.btnSettings);
            this.Controls.Add(this.pbAppHide);
            this.Controls.Add(this.pbMainLogo);
            this.Controls.Add(this.pMainPanel);
            this.Controls.Add(this.pbAppExit);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.msMainMenu;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Process Commander 2006";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.msMainMenu.ResumeLayout(false);
            this.msMainMenu.PerformLayout();
            this.cmsNotifyIconMenu.ResumeLayout(false);
            this.pMainPanel.ResumeLayout(false);
            this.pMainPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbAppHide)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbMainLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbAppExit)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region Zpracování události OnPaint
        protected override void OnPaint(PaintEventArgs e) {
            base.OnPaint(e);

            // Fixed rectangle a little larger than the 958x569 client area, so the whole form is
            // covered by the diagonal light blue to blue gradient. Both ends are partly
            // transparent.
            Rectangle aRect = new Rectangle(0, 0, 966, 603);
            LinearGradientBrush blueWht = new LinearGradientBrush(aRect, Color.FromArgb(100, Color.LightBlue), Color.FromArgb(150, Color.Blue), LinearGradientMode.ForwardDiagonal);
            e.Graphics.FillRectangle(blueWht, aRect);
            // The brush is disposed here because each paint creates a new one.
            blueWht.Dispose();
        }
        #endregion

        public MainForm() {
            // The application object must exist before InitializeApp, which loads its settings and
            // units and subscribes to its events.
            app = new ApplicationObject();

            this.pcServices = new ProcessCommanderWS.ProcessCommanderServices();
            this.pcServices.CheckUnitsCompleted += new ProcessCommanderWS.CheckUnitsCompletedEventHandler(pcServices_CheckUnitsCompleted);

            // InitializeApp runs after InitializeComponent because it reads the list view width
            // and adds items to the menus the designer code creates.
            InitializeComponent();
            InitializeApp();
        }

        private void pcServices_CheckUnitsCompleted(object sender, ProcessCommanderWS.CheckUnitsCompletedEventArgs e) {
            // A non-empty result array is read as the number of available updates. A cancelled or
            // failed call, or an empty result, shows nothing.
            if (e != null && !e.Cancelled && e.Error == null && e.Result.Length > 0) {
                Msg.ShowBaloonTip(0, "Process Commander 2006", "Nalezeno " + e.Result.Length.ToString() + " nových aktualizací. Pro více informací klikněte zde.", ToolTipIcon.Info);
            }
        }

        #region ... Main ...
        /// <summary>
        /// Hlavní procedura
        /// </summary>
        /// <param name="args"></param>
        [STAThread]
        static void Main(string[] args) {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // The lookup includes the current process. A count above one therefore means another
            // copy is already running, and this one only shows a message and exits.
            Process[] processes = Process.GetProcessesByName("ProcessCommander");
            if (processes.Length > 1) {
                Msg.ShowInfo("Aplikace Process Commander již běží.");
            } else {
                // Any exception that escapes the message loop is shown in an ErrorForm instead of
                // ending the process unhandled.
                try {
                    Application.Run(new MainForm());
                } catch (Exception ex) {
                    ErrorForm errForm = new ErrorForm(ex);
                    errForm.ShowDialog();
                }
            }
        }
        #endregion

        #region Vlasnosti MainForm
        public static ProcessMonitor.ProcessMonitor Monitor {
            get { return MainForm.monitor; }
            set { MainForm.monitor = value; }
        }

        public static ApplicationObject App {
            get { return MainForm.app; }
            set { MainForm.app = value; }
        }
        #endregion

        #region Inicializace aplikace
        /// <summary>
        /// Inicializace aplikace.
        /// </summary>
        public void InitializeApp() {
            // Button placement starts again from the top slot.
            this.controlButtonsCount = 0;

            // Proces monitor
            MainForm.monitor = new ProcessMonitor.ProcessMonitor();
            // Process start and exit events from the monitor are forwarded to the loaded units
            // through pm_ProcessStarted and pm_ProcessFinished.
            MainForm.monitor.ProcessStarted += new ProcessMonitor.ProcessMonitor.ProcessEventHandler(pm_ProcessStarted);
            MainForm.monitor.ProcessExited += new ProcessMonitor.ProcessMonitor.ProcessEventHandler(pm_ProcessFinished);
            // Přídání ovládacího panele
            app.AddControlPanel += new ApplicationObject.CreateControlPanelEventHandler(this.app_AddControlPanel);
            // Update položek
            app.UpdateItems += new ApplicationObject.UpdateItemsEventHandler(this.app_UpdateItems);
            
            // Balloon requests from anywhere in the app come through this static event, so the
            // tray icon can show them and remember which unit asked.
            Msg.ShowBaloon += new Msg.ShowBaloonEventHandler(this.Msg_ShowBaloon);

            // Nastavení aplikace

            if (!app.Settings.Load()) {
                // When saved settings cannot be loaded, defaults are used and the startup
                // continues.
                app.SetDefaultSettings();
            }

            // Načtení jednotek
            app.LoadUnits(lvMainListView.Width - 20, ref this.msMainMenu, ref this.cmsNotifyIconMenu);

            // Přidání nápovědy jednotlivých jednotek do hlavní nápovědy

            ToolStripMenuItem itmUnit;

            // Only units with a help path get an entry under the unit help submenu. The entry's
            // Tag holds UnitId, which unitsHelp_Click uses to find the file.
            foreach (Unit unit in app.Units) {
                if (!String.IsNullOrEmpty(unit.HelpPath)) {
                    itmUnit = new ToolStripMenuItem();
                    itmUnit.Text = unit.Name;
                    itmUnit.Tag = unit.UnitId;
                    itmUnit.Click += new EventHandler(this.unitsHelp_Click);
                    ((ToolStripMenuItem)((ToolStripMenuItem)this.msMainMenu.Items["itmHelp"]).DropDownItems["itmUnitHelp"]).DropDownItems.Add(itmUnit);
                }
            }

            try {
                // The LowPriority value is applied only when present. A value Convert.ToBoolean
                // cannot parse is reported through SettingsError and does not stop startup.
                if (App.Settings.GetValue("LowPriority") != null) {
                    App.SetLowPriority(Convert.ToBoolean(App.Settings.GetValue("LowPriority")));
                }
            } catch (FormatException err) {
                App.SettingsError(err.Message);
            }

            // Detekce neočekávaneho chování, chybný chod aplikace

            try {
                // Crash detection: the value is set to "run" here and to "closed" in
                // MainForm_FormClosed. If it still reads "run" at startup, the previous session
                // did not pass through FormClosed, so an ErrorForm is shown. If the key is
                // missing, nothing is written here, and the first normal close creates it.
                if (App.Settings.GetValue("appStatus") != null) {

                    if (App.Settings.GetValue("appStatus") == "run") {
                        ErrorForm errForm = new ErrorForm();
                        errForm.ShowDialog();
                    } else {
                        App.Settings.SetValue("appStatus", "run");
                        App.Settings.Save();
                    }
                }
            } catch (InvalidCastException err) {
                App.SettingsError(err.Message);
            }

            // Update checks, both manual and hourly, are available only in an activated copy.
            btnCheckForUpdates.Enabled = menuCheckForUpdates.Enabled = App.Activated;

            this.tUpdatesTimer.Enabled = App.Activated;

            // Paints the gradient at once on a temporary Graphics that the using block then
            // disposes.
            using (Graphics graphics = this.CreateGraphics()) {
                OnPaint(new PaintEventArgs(graphics, this.Bounds));
            }
        }

        void Msg_ShowBaloon(object sender, ShowBaloonEventArgs e) {
            // The requesting unit's id is kept in the icon's Tag so niNotifyIcon_BalloonTipClicked
            // can send the click back to that unit. The balloon is shown for 2000 ms.
            niNotifyIcon.Tag = e.UnitId;
            niNotifyIcon.ShowBalloonTip(2000, e.Title, e.Text, e.Style);
        }
        #endregion

        #region Os udalosti
        private void unitsHelp_Click(object sender, EventArgs e) {
            try {
                // The menu item's Tag holds the unit id set in InitializeApp. Any failure,
                // including a bad id or a missing file, is reported as a stop message rather than
                // thrown.
                int unitId = Convert.ToInt32(((ToolStripMenuItem)sender).Tag);
                Process.Start(new ProcessStartInfo(App.GetUnitById(unitId).HelpPath));
            } catch (Exception ex) {
                string message = "Nemohu otevřít soubor nápovědy: " + ex.Message;
                Msg.ShowStop(message);
            }
        }

        private void MainForm_Load(object sender, EventArgs e) {
            // The buy and activate entries and their separator are shown only while the copy is
            // not activated.
            this.tsmiActivate.Visible = this.tsmiOrder.Visible = this.toolStripSeparator2.Visible = !App.Activated;
            MainForm.monitor.Start();

            // Alpha 0 makes the picture boxes' background transparent so the painted gradient
            // shows behind the logo and the hide and exit icons.
            this.pbMainLogo.BackColor = this.pbAppHide.BackColor = this.pbAppExit.BackColor = Color.FromArgb(0, Color.Blue);

            // With no units installed, the user is offered the units manager at once. That path
            // still asks for the password.
            if (App.Units.Count < 1) {
                if (Msg.ShowQuestion("Není nainstalována žádná jednotka. Chcete nainstalovat novou jednotku ?") == DialogResult.Yes) {
                    this.unitsManagertoolStripMenuItem_Click(this, new EventArgs());
                }
            }

            this.toolTip.SetToolTip(btnCheckForUpdates, "Ověří, zda-li jsou dostupné aktualizace. Klávesa F2.");
            this.toolTip.SetToolTip(pbAppExit, "Ukončí aplikaci.");
            this.toolTip.SetToolTip(pbAppHide, "Skryje aplikaci.");
            this.toolTip.SetToolTip(btnSettings, "Základní nastavení celé aplikace. Klávesa F4.");
            this.toolTip.SetToolTip(btnUnitSettings, "Nastavení právě zobrazené jednotky. Klávesa F6.");
            this.toolTip.SetToolTip(btnHelp, "Otevře soubor nápovědy.");
        }

        /// <summary>
        /// Dvojí kliknutí na tlačítko
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void notifyIcon_DoubleClick(object sender, EventArgs e) {
            this.Visible = true;
            WindowState = FormWindowState.Normal;
        }

        /// <summary>
        /// Přidání ovládacího panelu do aplikace.
        ///  </summary>
        ///  <param name="sender"></param>
        ///  <param name="e"></param>
        private void app_AddControlPanel(object sender, ControlPanelEventArgs e) {
            // An unknown id is ignored, so no button or menu entry is created.
            ControlPanel controlPanel = app.GetControlPanelById(e.Id);

            if (controlPanel != null) {
                exButton btnControlButton = new exButton();
                btnControlButton.Size = new Size(CONTROL_BUTTON_WIDTH, this.CONTROL_BUTTON_HEIGHT);
                if (this.controlButtonsCount > 0) {
                    // Each slot is button height plus vertical space below the previous one,
                    // starting at 64. With height 36, slot 1 gives 36 + 0 + 4 + 64 = 104 and slot
                    // 2 gives 72 + 4 + 4 + 64 = 144.
                    btnControlButton.Location = new Point(CONTROL_BUTTON_HORIZONTAL_SPACE, (this.controlButtonsCount * this.CONTROL_BUTTON_HEIGHT) + ((this.controlButtonsCount - 1) * CONTROL_BUTTON_VERTICAL_SPACE) + CONTROL_BUTTON_VERTICAL_SPACE + 64);
                } else {
                    btnControlButton.Location = new Point(CONTROL_BUTTON_HORIZONTAL_SPACE, 64);
                }

                btnControlButton.Text = controlPanel.Tittle;
                btnControlButton.Click += new EventHandler(this.controlButtons_Click);
                // Tag holds the panel id that controlButtons_Click switches to. Tag2 holds the
                // slot index that CheckControlButtonsSize uses to move the button. The shared Name
                // is how those buttons are found again.
                btnControlButton.Tag = e.Id;
                btnControlButton.Name = "btnControlButton";
                btnControlButton.Tag2 = this.controlButtonsCount;
                this.Controls.Add(btnControlButton);
                this.ResumeLayout(false);

                // Vyvolání události Click
                this.controlButtons_Click(btnControlButton, new EventArgs());

                // The count rises only after the button is placed and selected, so the index
                // stored in Tag2 is zero-based. Each added panel is switched to right away, so the
                // last one added ends up shown.
                this.controlButtonsCount++;
                this.CheckControlButtonsSize();

                ToolStripMenuItem itm = new ToolStripMenuItem();
                itm.Text = controlPanel.Tittle;
                itm.Tag = controlPanel.Id;
                itm.Click += new EventHandler(this.itm_Click);

                // Panels that allow settings also get an entry under the unit settings menu, which
                // is enabled as soon as one such panel exists.
                if (controlPanel.EnableSettings) {
                    ToolStripMenuItem itmSettinsgs = new ToolStripMenuItem();
                    itmSettinsgs.Text = controlPanel.Tittle;
                    itmSettinsgs.Tag = controlPanel.Id;
                    itmSettinsgs.Click += new EventHandler(this.settingsItem_Click);
                    ((ToolStripMenuItem)((ToolStripMenuItem)this.msMainMenu.Items["itmTools"]).DropDownItems["itmUnitSettings"]).DropDownItems.Add(itmSettinsgs);
                    ((ToolStripMenuItem)((ToolStripMenuItem)this.msMainMenu.Items["itmTools"]).DropDownItems["itmUnitSettings"]).Enabled = true;
                }

                ((ToolStripMenuItem)this.cmsNotifyIconMenu.Items["itmShow"]).DropDownItems.Add(itm);
            }
        }

        /// <summary>
        /// Shrinks all panel buttons one pixel at a time until they fit. With the list view at y =
        /// 42, space is 330 - 42 = 288. Eight buttons need 8 * (36 + 4) = 320, so the height drops
        /// to 32, where 8 * 36 = 288 fits.
        /// </summary>
        private void CheckControlButtonsSize() {
            int space = (MAX_Y_FOR_CONTROL_BUTTONS - this.lvMainListView.Location.Y);

            bool repaint = false;
            while ((this.controlButtonsCount * (CONTROL_BUTTON_HEIGHT + CONTROL_BUTTON_VERTICAL_SPACE)) > space) {
                repaint = true;
                this.CONTROL_BUTTON_HEIGHT--;
            }

            if (repaint) {

                int index;
                foreach (Control ctrl in this.Controls) {
                    if (ctrl.Name.CompareTo("btnControlButton") == 0) {
                        // Each button moves up by the height it loses times its slot index, before
                        // its Height is overwritten, because the shift is computed from the old
                        // Height. From 36 to 32, slot 2 moves from 144 to 136, which equals 64 + 2
                        // * 36.
                        index = Convert.ToInt32(((exButton)ctrl).Tag2);

                        if (index != 0)
                            ctrl.Location = new Point(CONTROL_BUTTON_HORIZONTAL_SPACE, ctrl.Location.Y - ((ctrl.Height - this.CONTROL_BUTTON_HEIGHT) * index));

                        ctrl.Height = this.CONTROL_BUTTON_HEIGHT;
                    }
                }
            }
        }

        /// <summary>
        /// Itm Click
        ///  </summary>
        ///  <param name="sender"></param>
        ///  <param name="e"></param>
        private void itm_Click(object sender, EventArgs e) {
            // Choosing a panel from the tray menu shows the window first, then switches to that
            // panel.
            this.notifyIcon_DoubleClick(this, new EventArgs());
            this.SwicthControlPanel(Convert.ToInt32(((ToolStripMenuItem)sender).Tag));
        }

        private void settingsItem_Click(object sender, EventArgs e) {
            if (App.CheckPassword()) {
                // The panel id from Tag is used as the unit id, matching how SwicthControlPanel
                // stores a panel id in SelectedUnitId.
                App.GetUnitById(Convert.ToInt32(((ToolStripMenuItem)sender).Tag)).UnitInterface.ShowSettings();
            }
        }

        /// <summary>
        /// Update Items
        ///  </summary>
        ///  <param name="sender"></param>
        ///  <param name="e"></param>
        private void app_UpdateItems(object sender, ControlPanelEventArgs e) {
            // The list is refreshed before the unit is told, so ItemsUpdated runs after the new
            // items are displayed.
            this.UpdateItems(e.Id);

            app.GetUnitById(e.Id).UnitInterface.ItemsUpdated();
        }

        /// <summary>
        /// Show selected page
        /// </summary>
        /// <param name="id"></param>
        private void SwicthControlPanel(int id) {
            // The id becomes the current selection only when such a panel exists. Otherwise the
            // view stays as it is.
            ControlPanel controlPanel = App.GetControlPanelById(id);
            if (controlPanel != null) {
                app.SelectedUnitId = id;

                lMainLabel.Text = controlPanel.Tittle;

                this.lvMainListView.Items.Clear();

                this.lvMainListView.Columns.Clear();
                foreach (ColumnHeader clm in controlPanel.ColumnHeaders) {
                    this.lvMainListView.Columns.Add(clm);
                }

                // Old panel buttons are collected first and removed afterwards, because the
                // Controls collection cannot change while it is being enumerated.
                List<Control> delete = new List<Control>();
                foreach (Control conButton in this.pMainPanel.Controls) {
                    if (Convert.ToByte(conButton.Tag) == CPB_TAG) {
                        delete.Add(conButton);
                    }
                }
                foreach (Control del in delete) {
                    this.pMainPanel.Controls.Remove(del);
                }

                // The panel's own button objects are tagged and added again on every switch, so
                // the same instances move in and out of pMainPanel.
                foreach (Button panelButton in controlPanel.Buttons) {
                    panelButton.Tag = CPB_TAG;
                    this.pMainPanel.Controls.Add(panelButton);
                }

                this.btnUnitSettings.Visible = controlPanel.EnableSettings;
                this.lvMainListView.MultiSelect = controlPanel.Multiselect;
                // Column headers are clickable only for panels that allow sorting, which ties in
                // with mainListView_ColumnClick.
                if (controlPanel.Sort) {
                    this.lvMainListView.HeaderStyle = ColumnHeaderStyle.Clickable;
                } else {
                    this.lvMainListView.HeaderStyle = ColumnHeaderStyle.Nonclickable;
                }

                this.lvMainListView.ContextMenuStrip = controlPanel.ContextMenu;
                this.lvMainListView.SmallImageList = controlPanel.Images;
                this.lvMainListView.SmallImageList.ColorDepth = ColorDepth.Depth8Bit;
                this.UpdateItems(id);

                lvMainListView.Focus();
            }
        }

        /// <summary>
        /// Control Button Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void controlButtons_Click(object sender, EventArgs e) {
            int id = Convert.ToInt32(((exButton)sender).Tag);
            SwicthControlPanel(id);
        }

        /// <summary>
        /// Update Items
        ///  </summary>
        ///  <param name="id">Id ovládacího panelu</param>
        public void UpdateItems(int id) {
            // BeginUpdate and EndUpdate stop the list from redrawing for each added item.
            this.lvMainListView.BeginUpdate();
            this.lvMainListView.Items.Clear();

            ControlPanel controlPanel = App.GetControlPanelById(id);

            if (controlPanel != null) {
                // Sorting is set before items are added, so a sorting panel shows its items in
                // ascending order as they are inserted.
                if (controlPanel.Sort) {
                    this.lvMainListView.Sorting = SortOrder.Ascending;
                } else {
                    this.lvMainListView.Sorting = SortOrder.None;
                }
                this.lvMainListView.SmallImageList = controlPanel.Images;
                foreach (ListViewItem item in controlPanel.Items) {
                    this.lvMainListView.Items.Add(item);
                }
            }
            this.lvMainListView.EndUpdate();

            // The count is taken from the list, so an unknown panel id shows zero items.
            this.lItemsCount.Text = this.lvMainListView.Items.Count.ToString() + " položek načteno";
        }

        /// <summary>
        /// ListView Selected Index Changed
        ///  </summary>
        ///  <param name="sender"></param>
        ///  <param name="e"></param>
        private void mainListView_SelectedIndexChanged(object sender, EventArgs e) {
            // Records the current selection together with the unit that owns the view, so other
            // code using app.SelectedItem sees both.
            app.SelectedItem.listViewItems = this.lvMainListView.SelectedItems;
            app.SelectedItem.unitId = app.SelectedUnitId;
        }

        /// <summary>
        /// Unit Settings Click
        ///  </summary>
        ///  <param name="sender"></param>
        ///  <param name="e"></param>
        private void UnitSettings_Click(object sender, EventArgs e) {
            if (App.CheckPassword()) {
                Unit unit = app.GetUnitById(app.SelectedUnitId);
                unit.UnitInterface.ShowSettings();
            }
        }

        /// <summary>
        /// Proces byl spuštěn.
        /// </summary>
        /// <param name="sender">ProcessMonitor</param>
        /// <param name="e">ProcessMonitorEventArgs</param>
        private void pm_ProcessStarted(object sender, ProcessEventArgs e) {
            // Each unit that allows it receives the started process. Units with AllowProcessStart
            // false are skipped.
            foreach (Unit unit in App.Units) {
                if (unit.AllowProcessStart)
                unit.UnitInterface.ProcessStarted(e.Process);
            }
        }

        /// <summary>
        /// Proces byl ukončen
        /// </summary>
        /// <param name="sender">ProcessMonitor</param>
        /// <param name="e">ProcessMonitorEventArgs</param>
        private void pm_ProcessFinished(object sender, ProcessEventArgs e) {
            foreach (Unit unit in App.Units) {
                if (unit.AllowProcessExit)
                unit.UnitInterface.ProcessExited(e.Process);
            }
        }

        /// <summary>
        /// Manažer jednotek
        ///  </summary>
        ///  <param name="sender"></param>
        ///  <param name="e"></param>
        private void unitsManagertoolStripMenuItem_Click(object sender, EventArgs e) {
            if (App.CheckPassword()) {
                UnitsManager unitsManaer = new UnitsManager();
                unitsManaer.Show();
            }
        }

        /// <summary>
        /// Třídí podle sloupce
        ///  </summary>
        ///  <param name="sender"></param>
        ///  <param name="e"></param>
        private void mainListView_ColumnClick(object sender, ColumnClickEventArgs e) {
            // A comparer is installed only when the current panel sorts. Setting
            // ListViewItemSorter makes the list sort again by the clicked column.
            if (lvMainListView.Sorting != SortOrder.None) {
                lvMainListView.ListViewItemSorter = new ListViewItemComparer(e.Column);
            }
        }

        private void UpdatesTimer_Tick(object sender, EventArgs e) {
            try {
                // The hourly tick checks only when AutomaticalyUpdates is present and true. A
                // value that cannot be parsed goes to SettingsError.
                if (App.Settings.GetValue("AutomaticalyUpdates") != null && Convert.ToBoolean(App.Settings.GetValue("AutomaticalyUpdates"))) {
                    CheckForUpdates();
                }
            } catch (FormatException ex) {
                App.SettingsError(ex.Message);
            }
        }

        /// <summary>
        /// Checks whether the update service is reachable by pinging the host of the proxy's URL
        /// with a 1000 ms timeout. Any exception counts as offline.
        /// </summary>
        public static bool IsOnLine() {
            try {
                Ping pingSender = new Ping();

                using (pingSender) {
                    PingReply reply = pingSender.Send(new Uri(new ProcessCommanderWS.ProcessCommanderServices().Url).Host, 1000);

                    if (reply.Status == IPStatus.Success) {
                        return true;
                    } else {
                        return false;
                    }
                }
            } catch {
                return false;
            }
        }

        private void CheckForUpdates() {
            if (App.Activated) {
                try {
                    if (MainForm.IsOnLine()) {
                        RegistryKey hklm = Registry.LocalMachine;
                        hklm = hklm.OpenSubKey(@"SOFTWARE\Alviren\ProcessCommander\3.0");
                        // The user id and serial sent with the check are read from the local
                        // machine registry.
                        int UserId = (int)hklm.GetValue("UserId");
                        string Serial = (string)hklm.GetValue("Serial");

                        List<string> units = new List<string>(app.Units.Count);

                        foreach (Unit unit in app.Units) {
                            // Each unit is sent as its code without the last two characters, then
                            // ";" and its version. A unit with Code "XYZ01" and version v becomes
                            // "XYZ;v".
                            units.Add((unit.Code.Substring(0, unit.Code.Length - 2)) + ";" + unit.Version);
                        }
                        // The call returns at once and its result arrives in
                        // pcServices_CheckUnitsCompleted. Errors raised while preparing the call
                        // are shown as warnings.
                        pcServices.CheckUnitsAsync(UserId, Serial, units.ToArray(), Application.ProductVersion);
                    }
                } catch (Exception ex) {
                    Msg.ShowWarning("Chyba: " + ex.Message);
                }
            }
        }

        private void MainForm_Shown(object sender, EventArgs e) {
            // Starting the timer here lets the pending file copy begin only after the window is
            // shown.
            this.doUpdatesTimer.Start();

            string filename = String.Format("{0}\\Changes.txt", Application.StartupPath);

            if (File.Exists(filename)) {
                ChangesForm frm = new ChangesForm(filename);
                frm.Show();
            }

            // A "hide" argument starts the app hidden in the tray. GetCommandLineArgs also yields
            // the program path, which falls to the default case.
            foreach (string arg in Environment.GetCommandLineArgs()) {
                switch (arg) {
                    case "hide": {
                            this.Visible = false;
                            break;
                        }
                    default:
                        break;
                }
            }
        }

        private void pbAppHide_Click(object sender, EventArgs e) {
            this.Visible = false;
        }

        private void pbAppExit_Click(object sender, EventArgs e) {
            // Closing the application asks for the password first. Hiding it does not.
            if (App.CheckPassword()) {
                this.Close();
            }
        }

        private void lvMainListView_DoubleClick(object sender, EventArgs e) {
            // Double-click on an item is passed to the unit that owns the current view.
            app.GetUnitById(app.SelectedUnitId).UnitInterface.DoubleClickItem();
        }

        private void btnSettings_Click(object sender, EventArgs e) {
            if (App.CheckPassword()) {
                MainSettings mainSettings = new MainSettings();
                mainSettings.ShowDialog();
            }
        }

        private void MainForm_FormClosed(object sender, FormClosedEventArgs e) {
            // Shutdown order: stop the timer and the monitor so no more events reach units, close
            // the units, record a normal exit, save, then hide the tray icon and dispose the
            // application object.
            this.doUpdatesTimer.Stop();
            
            MainForm.monitor.Stop();

            // Uzavření jednotek

            app.CloseUnits();

            // Uložení nastavení
            App.Settings.SetValue("appStatus", "closed");
            if (!App.Settings.Save()) {
                // A failed save only shows an error, and the app still closes.
                Msg.ShowError("Nemohu uložit nastavení aplikace: " + App.Settings.LastException.Message);
            }

            niNotifyIcon.Visible = false;
            app.Dispose();
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e) {
            About aboutForm = new About();
            aboutForm.ShowDialog();
        }

        private void btnHelp_Click(object sender, EventArgs e) {
            App.OpenBrowser(Application.StartupPath + "\\Help\\Process Commander 2006.pdf");
        }

        private void showToolStripMenuItem_Click(object sender, EventArgs e) {
            this.Visible = true;
        }

        private void btnCheckForUpdates_Click(object sender, EventArgs e) {
            if (App.CheckPassword()) {
                UpdatesForm frm = new UpdatesForm();
                frm.Show();
            }
        }

        private void niNotifyIcon_BalloonTipClicked(object sender, EventArgs e) {
            // A nonzero Tag names the unit that raised the balloon, and the click goes to that
            // unit if it still exists. A Tag of 0, or an initial null Tag, opens the updates form
            // behind the password.
            if (Convert.ToInt32(niNotifyIcon.Tag) != 0) {
                Unit unit = App.GetUnitById(Convert.ToInt32(niNotifyIcon.Tag));
                if (unit != null) {
                    unit.UnitInterface.BaloonClicked();
                }

            } else {
                if (App.CheckPassword()) {
                    UpdatesForm frm = new UpdatesForm();
                    frm.Show();
                }
            }

            // Reset after each click so a later click without a new balloon does not repeat this
            // click's action.
            niNotifyIcon.Tag = -1;
        }

        /// <summary>
        /// Zobrazí ActivateForm
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnActivate_Click(object sender, EventArgs e) {
            // Failure to create the activation form is reported as a server connection error.
            try {
                ActivateForm activateForm = new ActivateForm();
                activateForm.Show();
            } catch (Exception ex) {
                Msg.ShowError("Selhalo spojení se serverem: " + ex.Message);
            }
        }

        private void tsmiOrder_Click(object sender, EventArgs e) {
            Process.Start("http://alviren.example/Order.aspx");
        }

        private void lvMainListView_KeyDown(object sender, KeyEventArgs e) {
            // Enter acts like a double-click on the selected item.
            if (e.KeyCode == Keys.Return) {
                lvMainListView_DoubleClick(sender, new EventArgs());
            }
        }

        private void itmNextPanel_Click(object sender, EventArgs e) {
            // Moves to the panel after the current one and wraps around. With three panels and the
            // third current, index becomes 3 and wraps to 0. If the current id is not found, index
            // stays 0 and the first panel is shown.
            int currentPanelId = app.SelectedUnitId;
            int index = 0;

            for (int i = 0; i < app.ControlPanels.Count; i++) {
                if (app.ControlPanels[i].Id == currentPanelId) {
                    index = i + 1;
                    break;
                }
            }

            if (index >= app.ControlPanels.Count) {
                index = 0;
            }
            // With no panels there is nothing to switch to.
            if (app.ControlPanels.Count > 0) {
                this.SwicthControlPanel(app.ControlPanels[index].Id);
            }
        }

        private void itmUpdate_Click(object sender, EventArgs e) {
            this.UpdateItems(app.SelectedUnitId);
        }

        private void itmSettingsOfSelectedUnit_Click(object sender, EventArgs e) {
            // Unlike UnitSettings_Click, this checks that a unit is selected before asking for the
            // password.
            Unit unit = app.GetUnitById(app.SelectedUnitId);

            if (unit != null && App.CheckPassword()) {
                unit.UnitInterface.ShowSettings();
            }
        }

        private void doUpdatesTimer_Tick(object sender, EventArgs e) {
            try {
                // V adresáři aplikace vyhledá .new soubory, a přepíše jejich namapované soubory, následně je odstraní
                string targetFileName;
                // Each "name.ext.new" file in the program folder replaces "name.ext", with the
                // last four characters dropped, and is then deleted.
                foreach (string filename in Directory.GetFiles(Application.StartupPath, "*.new")) {
                    targetFileName = filename.Substring(0, filename.Length - 4);
                    File.Copy(filename, targetFileName, true);
                    File.Delete(filename);
                }
                // The timer stops only after every file is handled. If a copy or delete throws,
                // the timer keeps running and tries again every 2 seconds.
                this.doUpdatesTimer.Stop();
            } catch {
            }
        }
        #endregion
    }
}
