/*
 * Implements a process-viewer unit that the host loads through IUnit. Load stores the host
 * references, builds the buttons, columns and context menu in InitComponents, asks the host for a
 * control panel and fills it with UpdateItems. UpdateItems takes a snapshot of the running
 * processes and builds one list row per process, with icon, file, run time, priority and memory.
 * Each menu or button action on a process maps the selected row back to a live Process by name
 * through GetSelectedProcess. AllUnitsLoaded connects optional peer units that add library
 * tooltips and a startup-registration action. Host references live in static fields so that static
 * helpers, properties and other classes can reach them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using ProcessCommander.Units.UnitCore;
using ProcessCommander.Properties;
using ProcessCommander.Design;
    
namespace ProcessCommander
{
    public sealed class UnitMain : IUnit
    {
        /// <summary>
        /// These references are static and shared by every instance. Constructing another UnitMain
        /// resets them all to null.
        /// </summary>
        private static IApplication _app=null;
        private static IMsg _msg=null;
        private static ISettings _settings=null;
        /// <summary>
        /// Load sets this before InitComponents runs. InitComponents splits it evenly among the
        /// five list columns.
        /// </summary>
        private int _listViewWidth=0;
        /// <summary>
        /// This is the peer with code PL10, found in AllUnitsLoaded. While it is null, UpdateItems
        /// gives rows an empty tooltip and the library action shows a stop message.
        /// </summary>
        private static IUnit _library=null;
        private static IUnit _myExporter = null;
		/// <summary>
		/// This stays -1 until Load runs. Every host call names this unit's panel through UnitId,
		/// which reads this field.
		/// </summary>
		private static int _unitId=-1;
		/// <summary>
		/// This is the peer with code SM21, set in AllUnitsLoaded. Unlike the static references, it
		/// belongs to the instance and the constructor does not reset it.
		/// </summary>
		private IUnit _startupManager;

		/// <summary>
		/// InitComponents fills this and columnHeaders. Load passes them to the host, and Close
		/// disposes them, so Close needs InitComponents to have run first.
		/// </summary>
		private exButton[] buttons;
		private ColumnHeader[] columnHeaders;
		private exButton btnUpdate = new exButton();
		private exButton btnCloseProcess = new exButton();
		private exButton btnTerminateProcess = new exButton();
		private exButton btnProcessInfo = new exButton();
		private exButton btnShowModules = new exButton();
		private ColumnHeader chProcessName = new ColumnHeader();
		private ColumnHeader chFileName = new ColumnHeader();
		private ColumnHeader chRunTime = new ColumnHeader();
		private ColumnHeader chPriority = new ColumnHeader();
		private ColumnHeader chMemory = new ColumnHeader();
		/// <summary>
		/// UpdateItems clears and rebuilds this list on every call. Its keys are process names plus
		/// "*" for the default icon.
		/// </summary>
		private ImageList images = new ImageList();
		/// <summary>
		/// InitComponents replaces this with a new strip, and that new strip is the one Load hands
		/// to the host.
		/// </summary>
		private ContextMenuStrip contextMenu = new ContextMenuStrip();
		private ToolStripMenuItem itmCloseProcess = new ToolStripMenuItem();
		private ToolStripMenuItem itmTerminateProcess = new ToolStripMenuItem();
		private ToolStripMenuItem itmBrowse = new ToolStripMenuItem();
		private ToolStripMenuItem itmProcessInfo = new ToolStripMenuItem();
		private ToolStripMenuItem itmShowModules = new ToolStripMenuItem();
		private ToolStripMenuItem itmChangePriority = new ToolStripMenuItem();
		private ToolStripMenuItem itmAboveNormal = new ToolStripMenuItem();
		private ToolStripMenuItem itmBelowNormal = new ToolStripMenuItem();
		private ToolStripMenuItem itmNormal = new ToolStripMenuItem();
		private ToolStripMenuItem itmIdle = new ToolStripMenuItem();
		private ToolStripMenuItem itmHigh = new ToolStripMenuItem();
		private ToolStripMenuItem itmRealTime = new ToolStripMenuItem();
        private ToolStripSeparator itmSeparator = new ToolStripSeparator();
        private ToolStripSeparator itmSeparator2 = new ToolStripSeparator();
		private ToolStripMenuItem itmSearchBy = new ToolStripMenuItem();
		private ToolStripMenuItem itmGoogle = new ToolStripMenuItem();
		private ToolStripMenuItem itmAltavista = new ToolStripMenuItem();
		private ToolStripMenuItem itmYahoo = new ToolStripMenuItem();
		private ToolStripMenuItem itmSetStartup = new ToolStripMenuItem();
		private ToolStripMenuItem itmLibrary = new ToolStripMenuItem();
		private ToolTip toolTip = new ToolTip();
		
		/// <summary>
		/// Clears the shared static state, so the unit starts with no host, no peers and UnitId -1
		/// until Load and AllUnitsLoaded run.
		/// </summary>
		public UnitMain()
		{
            _app = null;
            _msg = null;
            _settings = null;
            _library = null;
            _myExporter = null;
            _unitId = -1;
		}
        //---------- INIT COMPONENTS ---------------------
        private void InitComponents()
        {
			// btnCloseProcess //
			btnCloseProcess.Name = "btnCloseProcess";
			btnCloseProcess.Text = "Zavřít proces";
			// A button and the matching context-menu item share one click handler, so each action
			// behaves the same from either place.
			btnCloseProcess.Click += new EventHandler(itmCloseProcess_Click);
			// The tooltip text set on each button is read back with GetToolTip for the matching
			// menu item below. The buttons must therefore be set up before those items.
			toolTip.SetToolTip(btnCloseProcess, "Uzavře hlavní okno vybraného procesu.\nPokud proces nemá zobrazeno hlavní okno, neukončí se.\nTento způsob ukončení procesu je šetrnější a nezpůsobuje ztrátu dat.");
            // btnProcessInfo //
			btnProcessInfo.Name = "btnProcessInfo";
			btnProcessInfo.Text = "Informace o procesu";
			btnProcessInfo.Click += new EventHandler(itmProcessInfo_Click);
			toolTip.SetToolTip(btnProcessInfo, "Zobrazí podrobnosti o vybraném procesu.");
            // btnShowModules //
			btnShowModules.Name = "btnShowModules";
			btnShowModules.Text = "Zobrazit moduly";
			btnShowModules.Click += new EventHandler(itmShowModules_Click);
			toolTip.SetToolTip(btnShowModules, "Zobrazí seznam a informace o všech načtených \ndynamických ( DLL ) knihovnách vybraného procesu.");
            // btnTerminateProcess //
			btnTerminateProcess.Name = "btnTerminateProcess";
			btnTerminateProcess.Text = "Odstranit proces";
			btnTerminateProcess.Click += new EventHandler(itmTerminateProcess_Click);
			toolTip.SetToolTip(btnTerminateProcess, "Ukončí vybraný proces. Tento způsob je velmi účinný.\nV některých případech může dojít ke ztrátě dat.");
            // btnUpdate //
			btnUpdate.Name = "btnUpdate";
			btnUpdate.Text = "Aktualizovat";
			btnUpdate.Click += new EventHandler(btnUpdate_Click);
			toolTip.SetToolTip(btnUpdate, "Aktualizuje seznam právě běžících procesů.");

            // Load passes this array, unchanged, to the host panel.
            buttons = new exButton[] { btnUpdate, btnCloseProcess, btnTerminateProcess, btnProcessInfo, btnShowModules };

            // init listview columns
            int w = _listViewWidth / 5;
            //--
            chFileName.Name = "chFileName";
            chFileName.Text = "Soubor";
            chFileName.TextAlign = HorizontalAlignment.Left;
            // Integer division gives each column a fifth of the list width, rounded down. A width
            // of 640 gives 128 per column, and 643 also gives 128.
            chFileName.Width = w;
            //--
            chPriority.Name = "chPriority";
            chPriority.Text = "Priorita";
            chPriority.TextAlign = HorizontalAlignment.Center;
            chPriority.Width = w;
            //--
            chProcessName.Name = "chProcessName";
            chProcessName.Text = "Název procesu";
            chProcessName.TextAlign = HorizontalAlignment.Left;
            chProcessName.Width = w;
            //--
            chRunTime.Name = "chRunTime";
            chRunTime.Text = "Čas běhu";
            chRunTime.TextAlign = HorizontalAlignment.Center;
            chRunTime.Width = w;
            //--
            chMemory.Name = "chMemory";
            // The array after this column orders the columns as name, file, run time, priority,
            // memory. UpdateItems adds a row's text and sub-items in that same order, so the two
            // must change together.
            chMemory.Text = "Využití paměti";
            chMemory.TextAlign = HorizontalAlignment.Right;
            chMemory.Width = w;
            //--
            columnHeaders = new ColumnHeader[] { chProcessName, chFileName, chRunTime, chPriority, chMemory };

			// itmCloseProcess //
			itmCloseProcess.Name = "itmCloseProcess";
			itmCloseProcess.Text = "Zavřít proces";
			itmCloseProcess.ToolTipText = toolTip.GetToolTip(btnCloseProcess);
			itmCloseProcess.ShowShortcutKeys = true;
			// Delete is shown as the shortcut for the close action. It runs the same handler as
			// the close button.
			itmCloseProcess.ShortcutKeys = Keys.Delete;
			itmCloseProcess.Click += new EventHandler(itmCloseProcess_Click);
			// itmTerminateProcess //
			itmTerminateProcess.Name = "itmTerminateProcess";
			itmTerminateProcess.Text = "Odstranit proces";
			itmTerminateProcess.ToolTipText = toolTip.GetToolTip(btnTerminateProcess);
			itmTerminateProcess.Click += new EventHandler(itmTerminateProcess_Click);
			// itmBrowse //
			itmBrowse.Name = "itmBrowse";
			itmBrowse.Text = "Procházet ..";
			itmBrowse.ToolTipText = "Otevře složku, ve které se nachází spustitelný soubor vybraného procesu.";
			itmBrowse.Click += new EventHandler(itmBrowse_Click);
			// itmProcessInfo //
			itmProcessInfo.Name = "itmProcessInfo";
			itmProcessInfo.Text = "Informace o procesu";
			itmProcessInfo.ToolTipText = toolTip.GetToolTip(btnProcessInfo);
			itmProcessInfo.Click += new EventHandler(itmProcessInfo_Click);
			// itmShowModules //
			itmShowModules.Name = "itmShowModules";
			itmShowModules.Text = "Zobrazit moduly";
			itmShowModules.ToolTipText = toolTip.GetToolTip(btnShowModules);
			itmShowModules.Click += new EventHandler(itmShowModules_Click);
            // itmChangePriority //
			itmChangePriority = new ToolStripMenuItem();
			itmChangePriority.Name = "itmChangePriority";
			itmChangePriority.Text = "Změnit prioritu ..";
			itmChangePriority.ToolTipText = "Změní prioritu vybraného proces.";
			// Each time the submenu opens, this handler ticks the sub-item matching the selected
			// process's current priority.
			itmChangePriority.DropDownOpening += new EventHandler(itmChangePriority_DropDownOpening);
			itmChangePriority.DropDownItems.AddRange(new ToolStripItem[] {
				this.itmAboveNormal,
				this.itmBelowNormal,
				this.itmNormal,
				this.itmIdle,
				this.itmHigh,
				this.itmRealTime
			});
			// itmAboveNormal //
			itmAboveNormal.Name = "itmAboveNormal";
			itmAboveNormal.Text = "Nadprůměrná";
			// All six priority sub-items share one handler, which tells them apart by Name. These
			// names must therefore match the switch cases in itmChangePriority_Click.
			itmAboveNormal.Click += new EventHandler(itmChangePriority_Click);
			// itmBelowNormal //
			itmBelowNormal.Name = "itmBelowNormal";
			itmBelowNormal.Text = "Podprůměrná";
			itmBelowNormal.Click += new EventHandler(itmChangePriority_Click);
			// itmNormal //
			itmNormal.Name = "itmNormal";
			itmNormal.Text = "Normální";
			itmNormal.Click += new EventHandler(itmChangePriority_Click);
			// itmIdle //
			itmIdle.Name = "itmIdle";
			itmIdle.Text = "Nízká";
			itmIdle.Click += new EventHandler(itmChangePriority_Click);
			// itmHigh //
			itmHigh.Name = "itmHigh";
			itmHigh.Text = "Vysoká";
			itmHigh.Click += new EventHandler(itmChangePriority_Click);
			// itmRealTime //
			itmRealTime.Name = "itmRealTime";
			itmRealTime.Text = "Reálný čas";
			itmRealTime.Click += new EventHandler(itmChangePriority_Click);
            // itmSearchBy //
			itmSearchBy.Name = "itmSearchBy";
			itmSearchBy.Text = "Vyhledat on-line ..";
			itmSearchBy.ToolTipText = "Vyhledá informace o vybraném procesu.";
			// Each search sub-item appends the URL-escaped process name to a fixed query address
			// of its service.
			itmSearchBy.DropDownItems.AddRange(new ToolStripItem[] {
				this.itmGoogle,
				this.itmAltavista,
				this.itmYahoo
			});
			// itmGoogle //
			itmGoogle.Name = "itmGoogle";
			itmGoogle.Text = "Google";
			itmGoogle.Click += new EventHandler(itmGoogle_Click);
			// itmAltavista //
			itmAltavista.Name = "itmAltavista";
			itmAltavista.Text = "Altavista";
			itmAltavista.Click += new EventHandler(itmAltavista_Click);
			// itmYahoo //
			itmYahoo.Name = "itmYahoo";
			itmYahoo.Text = "Yahoo";
			itmYahoo.Click += new EventHandler(itmYahoo_Click);
            // itmSetStartup //
			itmSetStartup.Name = "itmSetStartup";
			itmSetStartup.Text = "Spouštět po startu Windows";
			itmSetStartup.ToolTipText = "Nastaví tento proces tak, že se bude\nspouštět ihned po spuštění Windows.";
			// This item stays disabled until AllUnitsLoaded finds the SM21 unit.
			itmSetStartup.Enabled = false;
			itmSetStartup.Click += new EventHandler(itmSetStartup_Click);
			// itmLibrary //
			itmLibrary.Name = "itmLibrary";
			itmLibrary.Text = "Informace z knihovny procesů";
			itmLibrary.ToolTipText = "Zobrazí informace z knihovny procesů.";
			// This item stays disabled until AllUnitsLoaded finds the PL10 unit. After that,
			// contextMenu_Opening enables it per selection, only when the library holds a record
			// for the selected name.
			itmLibrary.Enabled = false;
			itmLibrary.Click += new EventHandler(itmLibrary_Click);
			// contextMenu //
			contextMenu = new ContextMenuStrip();
			contextMenu.Name = "contextMenu";
			contextMenu.Items.AddRange(new ToolStripItem[] {
				this.itmCloseProcess,
				this.itmTerminateProcess,
				this.itmBrowse,
				this.itmProcessInfo,
				this.itmShowModules,
				this.itmChangePriority,
				this.itmSeparator,
				this.itmSetStartup,
				this.itmLibrary,
				this.itmSeparator2,
				this.itmSearchBy
			});
			// Before the menu shows, the Opening handler checks the selection and sets the library
			// and priority items' enabled state.
			contextMenu.Opening += new System.ComponentModel.CancelEventHandler(contextMenu_Opening);
        }
        //---------- ITM CHANGE PRIORITY DROP DOWN OPENING ---------------------
		void itmChangePriority_DropDownOpening(object sender, EventArgs e)
		{
			// reset
			itmBelowNormal.Checked = itmAboveNormal.Checked = itmHigh.Checked = itmNormal.Checked = itmIdle.Checked = itmRealTime.Checked = false;
			// The line above clears all checks first, so at most one sub-item is ticked. If
			// GetSelectedProcess returns null, or reading PriorityClass throws (for example after
			// the process has exited, or when access is denied), the catch returns and every
			// sub-item stays unchecked.
			ProcessPriorityClass priority = ProcessPriorityClass.Normal;
			try { priority = GetSelectedProcess().PriorityClass; } catch { return; }
			switch (priority)
			{
				case ProcessPriorityClass.AboveNormal: itmAboveNormal.Checked = true; break;
				case ProcessPriorityClass.BelowNormal: itmBelowNormal.Checked = true; break;
				case ProcessPriorityClass.High: itmHigh.Checked = true; break;
				case ProcessPriorityClass.Idle: itmIdle.Checked = true; break;
				case ProcessPriorityClass.Normal: itmNormal.Checked = true; break;
				case ProcessPriorityClass.RealTime: itmRealTime.Checked = true; break;
			}
		}
        //--- ITM LIBRARY CLICK ---
        void itmLibrary_Click(object sender, EventArgs e)
        {
            // The library unit's PublicMethod_2 receives the selected process name. With no
            // library unit, a stop message is shown instead.
            if (_library != null)
            {
                Process p = GetSelectedProcess();
                if (p != null)
                    _library.PublicMethod_2(p.ProcessName);
            }
            else
                Msg.ShowStop("Pro tuto funkci není nainstalována požadovaná jednotka.");
        }
        //--- ITM SET STARTUP CLICK ---
        void itmSetStartup_Click(object sender, EventArgs e)
        {
            if (_startupManager != null)
            {
                // The startup unit's PublicMethod_1 receives the full executable path. Reading
                // MainModule can throw Win32Exception when the module cannot be read, and that
                // case is reported as a stop message.
                Process p = GetSelectedProcess();
                if (p != null)
                    try { _startupManager.PublicMethod_1(p.MainModule.FileName); }
                    catch (System.ComponentModel.Win32Exception err) { Msg.ShowStop("Nemohu zjistit soubor procesu: " + err.Message); }
            }
            else
                Msg.ShowStop("Pro tuto funkci není nainstalována požadovaná jednotka.");
        }
        //--- ITM BROWSE CLICK ---
        void itmBrowse_Click(object sender, EventArgs e)
        {
            // Explorer is started with the folder part of the executable path, taken by
            // FileNameToPath. A Win32Exception from MainModule or from the start is reported as a
            // message.
            Process p = GetSelectedProcess();
            if (p != null)
                try { Process.Start(new ProcessStartInfo("explorer.exe", FileNameToPath(p.MainModule.FileName))); }
                catch (System.ComponentModel.Win32Exception err) { Msg.ShowStop("Nemohu otevřít složku procesu: " + err.Message); }
        }
        //--- ITM PROCESS INFO CLICK ---
        void itmProcessInfo_Click(object sender, EventArgs e)
        {
            Process p = GetSelectedProcess();
            if (p != null)
            {
                // The info dialog is modal, so this handler, and DoubleClickItem through it,
                // blocks until the dialog closes.
                ProcessInfo processInfo = new ProcessInfo(p);
                processInfo.ShowDialog();
            }
        }
        //------------------------------------------------- PRIVATE ----------------------------------------------------
        //--------------- File Name To Path -------------
        private string FileNameToPath(string fileName)
        {
             // This returns everything up to and including the last directory separator. For
             // example, "C:\Apps\tool.exe" gives "C:\Apps\", and a name with no separator gives an
             // empty string.
             string[] members = fileName.Split(System.IO.Path.DirectorySeparatorChar);
             string path = string.Empty;
             // The loop stops before the last piece, which is the file name. An input ending in a
             // separator, such as "C:\Apps\", splits to "C:", "Apps" and "", so the whole input
             // comes back.
             for (int i = 0; i < members.Length - 1; i++ )
                path += members[i] + System.IO.Path.DirectorySeparatorChar;
             return path;
        }
        //--------------- Get Processes ----------------
        // Under Mono a process name is read on first use and cannot be read once the process has
        // exited. Reading it here keeps the processes still running, each with its name, as
        // Process.GetProcesses gives them on Windows.
        public static Process[] GetProcesses()
        {
            // A process whose name read throws is dropped from the result instead of failing the
            // whole call.
            return Array.FindAll(Process.GetProcesses(), p => { try { return p.ProcessName != null; } catch { return false; } });
        }
        //--------------- Get Icon ----------------
        public static Icon GetIcon(string fileName)
        {
            Icon icon=null;
            try
            {
                // For an unreadable or missing file, the extraction either throws or yields null.
                // Both cases return Resources.ProcessDefaultIcon instead.
                icon = System.Drawing.Icon.ExtractAssociatedIcon(fileName);  
            }
            catch
            {
                return Resources.ProcessDefaultIcon; 
            }
            if (icon != null)
                return icon;
            else
                return Resources.ProcessDefaultIcon;        
        }
        //--------------------------------
        private string TranslatePriority(ProcessPriorityClass priority)
        {
            // Any value outside the six listed classes is shown with the same text as Normal.
            switch (priority)
            {
                case ProcessPriorityClass.AboveNormal: return "Nadprůměrná";
                case ProcessPriorityClass.BelowNormal: return "Podprůměrná";
                case ProcessPriorityClass.High: return "Vysoká";
                case ProcessPriorityClass.Idle: return "Nízká";
                case ProcessPriorityClass.Normal: return "Normální";
                case ProcessPriorityClass.RealTime: return "Reálný čas";
                default: return "Normální";
            }
        }
        //-------------- UPDATE ITEMS -------------
        private void UpdateItems()
        {
            // The update button is disabled while the list is rebuilt and is enabled again after
            // the host has the new rows.
            btnUpdate.Enabled = false;
            Process[] processes = GetProcesses();
            List<ListViewItem> listViewItems = new List<ListViewItem>();
            // The image list is rebuilt from scratch. The "*" entry holds the default icon for
            // rows whose details cannot be read.
            images.Images.Clear();
            images.Images.Add("*", Resources.ProcessDefaultIcon);
            // setup images for processes 
            foreach (Process p in processes)
            {
                // Icons are keyed by process name, so processes sharing a name share the icon
                // found for the first of them. If MainModule throws, the default icon is stored
                // under that name.
                if (!images.Images.ContainsKey(p.ProcessName))
                {
                    try { images.Images.Add(p.ProcessName, GetIcon(p.MainModule.FileName)); }
                    catch { images.Images.Add(p.ProcessName, Resources.ProcessDefaultIcon); }
                }
            }
            // create listview items
            foreach (Process p in processes)
            {
                // Memory is the working set converted to kilobytes through Bytes and formatted
                // with a kB suffix.
                string mem = Bytes.FormatValue(new Bytes(p.WorkingSet64).kB) + " kB";
                string tooltipText = "Popis není pro tento proces dostupný.";
                // The defaults are black text, a light blue background and a regular 8-point
                // sans-serif font. Only library rows flagged SystemProcess switch to bold.
                Color fc = Color.Black;
                Color bc = Color.FromArgb(216, 228, 248);
                Font f = new Font(FontFamily.GenericSansSerif, 8.0F);
                // The library's PublicMethod_1 result is cast to DataRow. A null result keeps the
                // default "not available" tooltip. A row must hold PartOf, Author and Description,
                // plus bool columns SystemProcess, UsesNetwork and BackgroundProcess, or the casts
                // throw. Without a library unit, the tooltip is empty.
                if (_library != null)
                {
                    DataRow infoRow = (DataRow)_library.PublicMethod_1(p.ProcessName);
                    if (infoRow!=null)
                    {
						tooltipText = "Je součástí:  " + infoRow["PartOf"].ToString();
                        tooltipText +="\nAutor:  " + infoRow["Author"].ToString();
                        if ((bool)infoRow["SystemProcess"])
                        {
                            f = new Font(FontFamily.GenericSansSerif, 8.0F, FontStyle.Bold);
                            tooltipText += "\nSystémový proces:  ANO";
                        }
                        else
                            tooltipText += "\nSystémový proces:  NE";
                        if ((bool)infoRow["UsesNetwork"])
                            tooltipText += "\nKomunikuje po síti:  ANO";
                        else
                            tooltipText += "\nKomunikuje po síti:  NE";
                        if ((bool)infoRow["BackgroundProcess"])
                            tooltipText += "\nPracuje na pozadí:  ANO";
                        else
                            tooltipText += "\nPracuje na pozadí:  NE";
                        tooltipText += "\n\nPopis:\n" + infoRow["Description"].ToString();                    
                    }                   
                }
                else
                    tooltipText = string.Empty;
                //--
                ListViewItem it = new ListViewItem();
                it.Text = p.ProcessName;
                it.ToolTipText = tooltipText;
                it.ForeColor = fc;
                it.BackColor = bc;
                it.Font = f;
                try
                {
                    // MainModule, StartTime and PriorityClass can throw for processes that cannot
                    // be opened. In that case the catch keeps the name and memory, fills the other
                    // three columns with the not-determined text, and uses the "*" image. On the
                    // Win32Windows platform, run time is not computed. Elsewhere it is the time
                    // since start, formatted by TimeSpanToString.
                    it.SubItems.AddRange(new string[] { p.MainModule.FileName, 
                                                    Environment.OSVersion.Platform != PlatformID.Win32Windows ? TimeSpanToString(DateTime.Now - p.StartTime) : "nelze určit",
                                                    TranslatePriority(p.PriorityClass), 
                                                    mem  });
                    it.ImageKey = p.ProcessName;
                    listViewItems.Add(it);
                }
                catch
                {
				    it.SubItems.AddRange(new string[] { "nelze určit", "nelze určit",
                                                    "nelze určit", 
                                                    mem });
                    it.ImageKey = "*";
                    listViewItems.Add(it);
                }
            }
            // The host replaces this unit's rows in three steps: clear, then the new image list,
            // then the new items.
            App.ClearItems(UnitId);
            App.SetImageList(UnitId, images);
            App.AddItems(UnitId, listViewItems.ToArray());
            listViewItems.Clear();  
            // The Process objects are disposed once the rows are built. Rows keep only copied
            // strings, and later actions look processes up again by name.
            foreach (Process p in processes)
                p.Dispose();
            btnUpdate.Enabled = true;
        }
        //--------------------------------- GET SELECTED PROCESS -------------------------------------
        private Process GetSelectedProcess()
        {
            ListView.SelectedListViewItemCollection selections = App.GetSelectedItems(UnitId);
            if (selections != null)
                if (selections.Count > 0)
                {
                    // The first selected row's text is a process name. Looking it up returns every
                    // process with that name, and the first one returned is used.
                    Process[] p = Process.GetProcessesByName( selections[0].SubItems[0].Text );
                    if (p.Length > 0)
                        return p[0];    
                }
            // No selection, or no process left with that name, shows a warning and returns null.
            // Callers only test for null and need not warn again.
            Msg.ShowWarning("Položka není vybrána !");
            return null;
        }
        //--------------------------------------------------------- ITM CLICKS -----------------------------------------------------
        //--- ITM YAHOO CLICK ---
        void itmYahoo_Click(object sender, EventArgs e)
        {
            Process p = GetSelectedProcess();
            // Process.Start hands the URL to the system's default handler.
            if (p != null)
                Process.Start("http://search.yahoo.com/search?p=" + Uri.EscapeDataString(p.ProcessName));       
        }
        //--- ITM ALTAVISTA CLICK ---
        void itmAltavista_Click(object sender, EventArgs e)
        {
            Process p = GetSelectedProcess();
            if (p != null)
                Process.Start("http://www.altavista.com/web/results?itag=ody&q=" + Uri.EscapeDataString(p.ProcessName));      
        }
        //--- ITM GOOGLE CLICK ---
        void itmGoogle_Click(object sender, EventArgs e)
        {
            Process p = GetSelectedProcess();
            if (p != null)
                Process.Start("http://www.google.com/search?hl=en&q=" + Uri.EscapeDataString(p.ProcessName));
        }
        //--- ITM CHANGE PRIORITY CLICK ---
        void itmChangePriority_Click(object sender, EventArgs e)
        {
            // The clicked sub-item is identified by the Name given to it in InitComponents.
            string name = (sender as ToolStripMenuItem).Name;
            Process p = GetSelectedProcess();
            if (p == null) return;
            try
            {
                switch (name)
                {
                    case "itmRealTime": p.PriorityClass = ProcessPriorityClass.RealTime; break;
                    case "itmHigh": p.PriorityClass = ProcessPriorityClass.High; break;
                    case "itmIdle": p.PriorityClass = ProcessPriorityClass.Idle; break;
                    case "itmNormal": p.PriorityClass = ProcessPriorityClass.Normal; break;
                    case "itmBelowNormal": p.PriorityClass = ProcessPriorityClass.BelowNormal; break;
                    case "itmAboveNormal": p.PriorityClass = ProcessPriorityClass.AboveNormal; break;
                }
            }
            catch (System.ComponentModel.Win32Exception err) { Msg.ShowStop("Nemohu změnit prioritu procesu: " + err.Message); }
            // The list is refreshed even when the change failed, so the priority column shows the
            // process's real state.
            UpdateItems();
        }
        //--- ITM SHOW MODULES CLICK ---
        void itmShowModules_Click(object sender, EventArgs e)
        {
            Process p = GetSelectedProcess();
            if (p != null)
            {
                // The module list dialog is modal and works on the looked-up Process.
                ModulesExplorer moduleExplorer = new ModulesExplorer(p);
                moduleExplorer.ShowDialog();
            }

        }
        //--- ITM TERMINATE PROCESS CLICK ---
        void itmTerminateProcess_Click(object sender, EventArgs e)
        {
            Process p = GetSelectedProcess();
            if (p != null)
            {
                // Kill ends the process without letting it save data, so it runs only after a Yes
                // answer. A Win32Exception, such as denied access, is shown as a stop message.
                if (Msg.ShowQuestion("Chcete odstranit " + p.ProcessName + " proces ?") == DialogResult.Yes)
                    try { p.Kill(); }
                    catch (System.ComponentModel.Win32Exception err) { Msg.ShowStop("Nemohu odstranit proces: " + err.Message); }
            }
        }
        //--- ITM CLOSE PROCESS CLICK ---
        void itmCloseProcess_Click(object sender, EventArgs e)
        {
            Process p = GetSelectedProcess();
            if (p != null)
            {
                // CloseMainWindow only sends a close request to the main window. As the button
                // tooltip says, a process without a main window keeps running.
                if (Msg.ShowQuestion("Chcete zavřít " + p.ProcessName + " proces ?") == DialogResult.Yes)
                    p.CloseMainWindow();
            }
        }

        //--- ContextMenu Opening ---
        void contextMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // With no selected process (GetSelectedProcess has warned) the menu does not open.
            Process selected = GetSelectedProcess();
            // Cancelling keeps the menu from showing when nothing valid is selected.
            if (selected == null) { e.Cancel = true; return; }
            // library item
            if (_library != null)
            {
                // The library item is enabled only when the library returns a record for the
                // selected name. With no library unit, the item keeps the disabled state it got in
                // InitComponents.
                if (_library.PublicMethod_1(selected.ProcessName) == null)
                    itmLibrary.Enabled = false;
                else
                    itmLibrary.Enabled = true;
            }
            // change priority item
            try
            {
                // Reading PriorityClass here is only a probe. If it throws, the process cannot be
                // queried and the priority submenu is disabled.
                ProcessPriorityClass priority = selected.PriorityClass;
                itmChangePriority.Enabled = true;
            }
            catch { itmChangePriority.Enabled = false;    }
        }
        //--- TimeSpanToString ---
        public static string TimeSpanToString(TimeSpan ts)
        {
            string hours = string.Empty;
            string mins = string.Empty;
            string secs = string.Empty;
            // Hours, minutes and seconds are each zero-padded to two digits. Days appear as a
            // prefix only when at least one whole day has passed. One day, 2 h, 5 min, 9 s gives
            // "1 dnů, 02:05:09", while 3 min 7 s gives "00:03:07".
            if (ts.Hours < 10)
                hours = "0" + ts.Hours;
            else
                hours = ts.Hours.ToString();
            if (ts.Minutes < 10)
                mins = "0" + ts.Minutes;
            else
                mins = ts.Minutes.ToString();
            if (ts.Seconds < 10)
                secs = "0" + ts.Seconds;
            else
                secs = ts.Seconds.ToString();
            if (ts.Days > 0)
                return ts.Days + " dnů, " + hours + ":" + mins + ":" + secs;
            else
                return hours + ":" + mins + ":" + secs;
        }
        //------------------------
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            // A manual refresh rebuilds the whole list, just as process start and exit
            // notifications do.
            UpdateItems();
        }
        //------------------------
        public static void OpeHelp()
        {
            try
            {
                // The help document path is built from the application's startup folder and opened
                // with its associated program. A failure is reported through Msg, so Load must
                // have set it.
                Process.Start(new ProcessStartInfo(
                    Application.StartupPath + @"\Help\Prohlížeč procesů.pdf"));
            }
            catch (Exception e)
            {
                Msg.ShowStop("Nemohu otevřít nápovědu: " + e.Message);
            }
        }
		//--------------------- CLOSE -------------------------------------------------
		/// <summary> Unit will unload from memory
		/// </summary>
		public void Close()
		{
            // destroy references
            _app = null;
            // Only the host references are dropped. The peer references stay set, and the buttons
            // and column headers built in InitComponents are disposed.
            _msg = null;
            _settings = null;
            foreach (exButton b in buttons)
                b.Dispose();
            foreach (ColumnHeader column in columnHeaders)
                column.Dispose();
		}
		//--------------------- DOUBLE CLICK ITEM -------------------------------------
		/// <summary> When user double click IPlugin running process item
		/// </summary>
		public void DoubleClickItem()
		{
            // A double-clicked row opens the same modal info dialog as the menu item, for the
            // first selected row.
            itmProcessInfo_Click(this, new EventArgs());
		}
		//------------------------- HIDE ----------------------------------------------
		/// <summary> UnitCore will close panel forms of IPlugin
		/// </summary>
		public void Hide()
		{
		}
		//------------------------------ ITEMS UPDATED -----------------------------------
		/// <summary> IPlugin is called after ListView items updated
		/// </summary>
		public void ItemsUpdated()
		{
		}
        //---------------------- LOAD -------------------------------------------
		/// <summary> Unit will call this method to load UnitCore
		/// </summary>
        /// <param name="unitId">Unique UnitCore id</param>
        /// <param name="listViewWidth">Width of ListView control in UnitCore panel</param>
        /// <param name="app">App is a reference to Host interface and shared methods</param>
        /// <param name="msg">Msg is a reference to msg interface</param>
        /// <param name="mainMenu">Main menu</param>
        /// <param name="contextMenu">ContextMenu</param>
		public bool Load(int unitId, int listViewWidth, IApplication app, IMsg msg, 
                            ref System.Windows.Forms.MenuStrip mainMenu, ref System.Windows.Forms.ContextMenuStrip contextMenu)
        {
            // The id, width and host references are stored before InitComponents reads
            // _listViewWidth and before any host call uses UnitId.
            _unitId = unitId;
            _listViewWidth = listViewWidth;
            _app = app;
            _msg = msg;
            InitComponents();
            // init UnitCore
            App.ProcessesEvents(UnitId, true, true);
            // The panel receives the buttons, columns and context menu built in InitComponents,
            // not the contextMenu parameter passed to Load.
            App.CreateControlPanel(UnitId,"Prohlížeč procesů", buttons, columnHeaders, this.contextMenu, false, true, false);       
            // The first fill happens before Load returns. Load returns true once these steps
            // finish.
            UpdateItems();
            return true;
        }
		//---------------------- PROCESS EXITED -------------------------------------------
        /// <summary> When process object Exited event occur, UnitCore will notify IPlugin for updating
        /// </summary>
		public void ProcessExited(Process process)
        {
            // Each notification rebuilds the entire list instead of adding or removing a single
            // row.
            UpdateItems();
        }
		//---------------------- PROCESS STARTED ------------------------------------------
		/// <summary> When process object started, UnitCore will notify IPlugin for updating
		/// </summary>
		public void ProcessStarted(Process process)
		{
            UpdateItems();
		}
		//---------------------- SHOW SETTINGS ---------------------------------------------
		/// <summary> UnitCore will call this method to show IPlugin settings
		/// </summary>
		public void ShowSettings()
		{
		}
		//============================ AFTER ALL UNITS LOADED  ============================
		/// <summary> for communication with other plugins
		/// </summary>
        public void AllUnitsLoaded(IUnit[] units)
        {
            foreach (IUnit unit in units)
            {
                // Peers are recognized by Code, and units with other codes are ignored. Finding
                // PL10 triggers a refresh, so rows get library tooltips and the bold
                // system-process font.
                switch (unit.Code)
                {
                    case "EXP10": { _myExporter = unit; break; }
                    case "SM21":
                        {
                            _startupManager = unit;
                            itmSetStartup.Enabled = true;
                            break;
                        }
                    case "PL10": 
                    { 
                        _library = unit;
                        this.itmLibrary.Enabled = true;
                        UpdateItems();
                        break; 
                    }
                }
            }
        }
        //-------------------------- BALLON TIP CLICK ---------------------------------------
        /// <summary> UnitCore will notify IPlugin user clicked process TrayIcon
        /// </summary>
		public void BaloonClicked()
        {
            
        }
		//============================ UNIT PROPERTIES ==================================
		/// <summary>Unique UnitCore identification code</summary>
		public string Code { get { return "PE30"; } }
		/// <summary>Name of IPlugin</summary>
		public string Name { get { return "Prohlížeč procesů"; } }
        /// <summary>Help command e.g. name of a file</summary>
		public string HelpCommand { get { return Application.StartupPath + "\\Help\\Prohlížeč procesů.pdf"; } }

        //=======================ICORE API========================
        public object PublicMethod_1(object param)
        {
            // Other units call this with a Process to show its info dialog modally. The argument
            // must be a Process, or the cast throws. The method always returns null.
            ProcessInfo x = new ProcessInfo((Process)param);
            x.ShowDialog();
            return null;
        }

        /// <summary>
        /// This method and the remaining public methods below do nothing and return null.
        /// </summary>
        public object PublicMethod_2(object param)
        {
            return null;
        }

        public object PublicMethod_3(object param)
        {
            return null;
        }

        public object PublicMethod_4(object param)
        {
            return null;
        }

        public object PublicMethod_5(object param)
        {
            return null;
        }

        public object PublicMethod_6(object param)
        {
            return null;
        }

        public object PublicMethod_7(object param)
        {
            return null;
        }

        public object PublicMethod_8(object param)
        {
            return null;
        }

        public object PublicMethod_9(object param)
        {
            return null;
        }
        //--- PUBLIC PROPERTIES ---
        public static IApplication App { get { return _app; } }
        /// <summary>
        /// These static accessors expose the shared fields to the dialogs, helpers and other
        /// classes. Nothing in this class assigns _settings, so Settings returns its initial null.
        /// </summary>
        public static ISettings Settings { get { return _settings; } }
        /// <summary>
        /// Msg, App and UnitId read what Load stored. Before Load they are null, null and -1, and
        /// Close sets App and Msg back to null.
        /// </summary>
        public static IMsg Msg { get { return _msg; } }
        public static int UnitId { get { return _unitId; } }
        /// <summary>
        /// Exporter and Library are set in AllUnitsLoaded when a peer with the matching code
        /// exists. Otherwise they stay null.
        /// </summary>
        public static IUnit Exporter { get { return _myExporter; } }
        public static IUnit Library { get { return _library; } }
    }
}
