using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;
using System.ComponentModel;
using System.Drawing;

namespace ProcessCommander
{
    public partial class ModulesExplorer : Form
    {
        #region File description

        /// <summary>
        /// Zprostředkovává prohlížení knihoven, na kterých je závislý daný proces. Lze prohlížet pouze jeden proces nebo zobrazit všechny načtené moduly ( z každodo procesu zvlášť ).
        /// </summary>

        #endregion

        #region Constants and variables

        private const Byte PROCESS_TAG = 1;
        /// <summary>
        /// Nodes are told apart by Tag: process nodes carry PROCESS_TAG, module nodes carry
        /// MODULE_TAG, and detail or error lines carry no Tag. The export and context-menu code
        /// unboxes Tag as byte and compares it with these constants, so the tag must stay a boxed Byte.
        /// </summary>
        private const Byte MODULE_TAG = 2;
        /// <summary>
        /// Proces, jež má být analyzován
        /// </summary>
        private Process process;

        #endregion

        #region Constructors
        /// <param name="p">Proces, jež má být analyzován</param>
        public ModulesExplorer(Process p)
        {
            this.process = p;
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            //Required initialization
            InitializeComponent();
         
        }

        /// <summary>
        /// Paints a diagonal gradient over a fixed 677x557 area behind the controls. The brush is
        /// disposed after every paint, so none is kept between repaints.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Rectangle r = new Rectangle(0, 0, 677, 557);
            Color first = Color.FromArgb(100, Color.LightBlue);
            Color second = Color.FromArgb(150, Color.Blue);

            System.Drawing.Drawing2D.LinearGradientBrush gb = new System.Drawing.Drawing2D.LinearGradientBrush(r, first, second, System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal);
            e.Graphics.FillRectangle(gb, r);
            gb.Dispose();

        }

        public ModulesExplorer()
        {
            this.process = null;
            //Required initialization
            InitializeComponent();
        }

        /// <summary>
        /// Načte aktuální ikony VŠECH procesů
        /// </summary>
        private void UpdateImageList()
        {
            // Clears and refills the list on every load so that icon keys match the processes
            // running now. The "Library" key is added first because module nodes refer to it.
            this.imageList.Images.Clear();
            this.imageList.Images.Add("Library", ProcessCommander.Properties.Resources.LibraryIcon);
            Icon ico;
            foreach (Process pr in UnitMain.GetProcesses())
            {
                //Nalezení a nahrazení ikony
                ico = null;
                try
                {
                    // Reading MainModule throws for processes whose main module cannot be read,
                    // which often includes system or protected processes. Such processes get the
                    // default icon, so every process name still has an image key.
                    ico = UnitMain.GetIcon(pr.MainModule.FileName);
                }
                catch
                {
                    ico = ProcessCommander.Properties.Resources.ProcessDefaultIcon;
                }
                // The image key is the process name, the same key LoadProcess puts on the process
                // node.
                this.imageList.Images.Add(pr.ProcessName, ico);
            }
        }

        #endregion

        #region [EVENT HANDLERS]

        /// <summary>
        /// Spuštěno při načtení formuláře
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ShowModules_Load(object sender, EventArgs e)
        {
            #region Nastavit ToolTips
            this.toolTip.SetToolTip(this.tbModuleName, "Název modulu ( DLL knihovny ).");
            this.toolTip.SetToolTip(this.btnClose, "Zavře tento dialog.");
            this.toolTip.SetToolTip(this.btnExpandAll, "Rozbalí všechny položky.");
            this.toolTip.SetToolTip(this.btnSearch, "Vyhledá procesy, které využívají vybraný modul ( DLL knihovnu ).");
            this.toolTip.SetToolTip(this.btnShowAll, "Zobrazí všechny právě běžící procesy a načtené moduly.");
            #endregion
            //[Analýza načtených procesů]
            //Načtení ikon procesů
            UpdateImageList();
            //Vyčištění formuláře
            this.tvModules.Nodes.Clear();
            //Aktualizace formuláře
            this.progressBar.Style = ProgressBarStyle.Marquee;
            // This handler also runs when the Show All button is clicked. Show All and Search stay
            // disabled until a worker's RunWorkerCompleted turns them back on, so no worker is
            // started while another runs.
            this.labelProgress.Text = "Načítám procesy ..";
            this.btnShowAll.Enabled = this.btnSearch.Enabled = false;
            //Pokud je zadán specifický proces, analyzuje se ( využívá ti na Click tlačítka )
            if (process != null)
            {
                // A process given to the constructor is shown alone. After that run finishes the
                // field is cleared, so the next Show All lists every process.
                this.currentModuleUpdater.RunWorkerAsync();
            }
            else //Jinak se prochází všechny procesy
            {
                this.allModulesUpdater.RunWorkerAsync();
            }
        }
        /// <summary>
        /// Načte všechny informace o procesu
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        private TreeNode LoadProcess(Process p)
        {
            // Runs on a worker thread. The node is built while it is not yet part of any tree and
            // is added on the UI thread through ReportProgress.
            TreeNode proc = new TreeNode(p.ProcessName);
            proc.Tag = PROCESS_TAG;
            proc.ImageKey = p.ProcessName;
            proc.SelectedImageKey = p.ProcessName;
            proc.StateImageKey = p.ProcessName;
            #region [Moduly]
            // Reading Modules can throw, for example when access is denied or the process has
            // exited. In that case the node gets one untagged child line with the error text
            // instead of module nodes.
            try
            {
                //Načtení modulů ( knihoven )
                ProcessModuleCollection pmodules = p.Modules;
                List<TreeNode> lst = new List<TreeNode>();
                for (int i = 0; i < pmodules.Count; i++)
                {
                    TreeNode node = new TreeNode(pmodules[i].ModuleName);
                    node.Tag = MODULE_TAG;
                    // The file path must stay the first child: the process export reads
                    // sub.Nodes[0] as the second column.
                    node.Nodes.Add("Soubor: " + pmodules[i].FileName);
                    node.Nodes.Add("Popis souboru: " + pmodules[i].FileVersionInfo.FileDescription);
                    // ModuleMemorySize is converted to whole kilobytes by integer division and
                    // then grouped by thousands. For example, 1572864 bytes gives 1536 kB, shown
                    // as "1 536 kB".
                    node.Nodes.Add("Velikost v paměti: " + Bytes.FormatValue(new Bytes(pmodules[i].ModuleMemorySize).kB) + " kB");
                    node.Nodes.Add("Verze: " + pmodules[i].FileVersionInfo.FileVersion);
                    node.Nodes.Add("Jazyk: " + pmodules[i].FileVersionInfo.Language);
                    node.Nodes.Add("Autor: " + pmodules[i].FileVersionInfo.LegalCopyright);
                    node.ImageKey = "Library";
                    lst.Add(node);
                }
                // The module nodes are collected first and added in a single AddRange call.
                proc.Nodes.AddRange(lst.ToArray());

            }
            catch (Exception err)
            {
                proc.Nodes.Add("Nemohu načíst moduly: " + err.Message);
            }
            #endregion
            return proc;
        }
        /// <summary>
        /// Načte všechny procesy a všechny jejich moduly, každý proces je načten v threadu a zobrazován v Invoke také kvuli agilitě
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void allModulesUpdater_DoWork(object sender, DoWorkEventArgs e)
        {
            //Načte všechny momentálně běžící procesy
            Process[] processes = UnitMain.GetProcesses();
            // Each process is sent to the UI thread as soon as it is loaded, so the tree fills in
            // gradually instead of all at once at the end.
            for (int i = 0; i < processes.Length; i++)
            {
                TreeNode proc = LoadProcess(processes[i]);
                //Invoke metoda
                this.allModulesUpdater.ReportProgress(0, proc);
            }
        }

        private void allModulesUpdater_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Runs on the UI thread, the only place where the tree may be changed.
            this.tvModules.Nodes.Add(e.UserState as TreeNode);
        }

        private void allModulesUpdater_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.labelProgress.Text = "Hotovo";
            this.progressBar.Style = ProgressBarStyle.Blocks;
            this.btnShowAll.Enabled = this.btnSearch.Enabled = true;
        }

        private void currentModuleUpdater_DoWork(object sender, DoWorkEventArgs e)
        {
            TreeNode proc = LoadProcess(this.process);
            //Invoke metoda
            this.currentModuleUpdater.ReportProgress(0, proc);
        }

        private void currentModuleUpdater_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            this.tvModules.Nodes.Add(e.UserState as TreeNode);
        }

        private void currentModuleUpdater_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.labelProgress.Text = "Hotovo";
            this.progressBar.Style = ProgressBarStyle.Blocks;
            this.btnShowAll.Enabled = this.btnSearch.Enabled = true;
            // A single process was loaded, so its node is expanded to show the modules straight
            // away.
            foreach (TreeNode node in this.tvModules.Nodes)
            {
                node.Expand();
            }
            // Clearing the field makes a later Show All list every process rather than the same
            // one again.
            this.process = null;
        }
        /// <summary>
        /// Hledat moduly s konkrétním jménem
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            // An empty name starts no search. Both buttons are disabled while moduleSearcher runs.
            if (this.tbModuleName.Text.Length > 0)
            {
                //Aktualizace formuláře
                this.tvModules.Nodes.Clear();
                this.progressBar.Style = ProgressBarStyle.Marquee;
                this.labelProgress.Text = "Načítám procesy ..";
                this.btnShowAll.Enabled = this.btnSearch.Enabled = false;
                this.moduleSearcher.RunWorkerAsync();
            }
        }

        private void moduleSearcher_DoWork(object sender, DoWorkEventArgs e)
        {
            //Načte všechny momentálně běžící procesy
            Process[] processes = Process.GetProcesses();
            TreeNode proc = null;
            for (int i = 0; i < processes.Length; i++)
            {
                try
                {
                    //Načtení modulů ( knihoven )
                    ProcessModuleCollection pmodules = processes[i].Modules;
                    for (int j = 0; j < pmodules.Count; j++)
                    {
                        // The comparison is exact and case-sensitive against the text typed in the
                        // box, which this worker thread reads directly.
                        if (pmodules[j].ModuleName == this.tbModuleName.Text)
                        {
                            // The whole process is reloaded so the result looks the same as in the
                            // full listing.
                            proc = this.LoadProcess(processes[i]);
                            //Invoke metoda
                            this.moduleSearcher.ReportProgress(0, proc);
                        }
                    }
                }
                catch { }
            }
        }
        private void moduleSearcher_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            this.tvModules.Nodes.Add(e.UserState as TreeNode);
        }
        private void moduleSearcher_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.labelProgress.Text = "Hotovo";
            this.progressBar.Style = ProgressBarStyle.Blocks;
            this.btnSearch.Enabled = this.btnShowAll.Enabled = true;
        }

        #endregion

        /// <summary>
        /// Zavře dialog
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// Exportovat vše
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void exportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (UnitMain.Exporter != null)
            {
                TreeNode node = this.tvModules.SelectedNode;
                if (node != null)
                {
                    //Proces
                    if ((byte)node.Tag == PROCESS_TAG)
                    {
                        if (this.tvModules.SelectedNode != null)
                        {
                            //Nejprve VŠEOBECNÉ informace
                            List<KeyValuePair<string, string>> gen = new List<KeyValuePair<string, string>>();
                            gen.Add(new KeyValuePair<string, string>("title", "Moduly procesu " + this.tvModules.SelectedNode.Text));
                            //Pak nastavit startTable ( Číslo 2 znamená obsah TreeNode )
                            gen.Add(new KeyValuePair<string, string>("startTable", "2"));
                            //Zde nejspíše dva sloupce
                            foreach (TreeNode sub in this.tvModules.SelectedNode.Nodes)
                            {
                                // Only children that have children of their own, meaning module
                                // nodes, become rows: module name and file path. A "cannot load"
                                // error line has no children, so it is left out.
                                if (sub.Nodes.Count > 0)
                                {
                                    gen.Add(new KeyValuePair<string, string>("tr", sub.Text + "*left;" + sub.Nodes[0].Text + "*left"));
                                }
                            }
                            //A nakonec ukončit koncem tabulky
                            gen.Add(new KeyValuePair<string, string>("endTable", null));
                            UnitMain.Exporter.PublicMethod_1(gen);
                        }
                    }
                    else
                        if ((byte)node.Tag == MODULE_TAG)
                        {
                            TreeNode mod = this.tvModules.SelectedNode;
                            if (this.tvModules.SelectedNode != null)
                            {
                                List<KeyValuePair<string, string>> gen = new List<KeyValuePair<string, string>>();
                                gen.Add(new KeyValuePair<string, string>("title", "Informace o modulu " + this.tvModules.SelectedNode.Text));
                                // Module export: a one-column table with one row per detail line,
                                // such as file, description and size.
                                gen.Add(new KeyValuePair<string, string>("startTable", "1"));
                                //Zde nejspíše jeden sloupec s tím, že text je délky dlouhé MAXIMÁLNĚ přes 
                                //dva sloupce např. C:\d:\WIndows\Progra~1\CommonFiles\System\Ado\MSADO15.DLL
                                foreach (TreeNode sub in mod.Nodes)
                                {
                                    gen.Add(new KeyValuePair<string, string>("tr", sub.Text + "*left"));
                                }
                                // ukončit koncem tabulky
                                gen.Add(new KeyValuePair<string, string>("endTable", null));
                                UnitMain.Exporter.PublicMethod_1(gen);
                            }

                        }
                }
            }
            else
            {
                // Export needs an Exporter unit to be installed; without one the user only gets
                // this warning.
                UnitMain.Msg.ShowWarning("Pro export dat je potřeba nainstalovaná jednotka Exporter");
            }
        }

        private void contextMenu_Opening(object sender, CancelEventArgs e)
        {
            TreeNode node = this.tvModules.SelectedNode;
            if (node != null)
            {
                // A null Tag marks a detail or error line; neither export nor search makes sense
                // for it.
                if (node.Tag != null)
                {
                    if ((byte)node.Tag == PROCESS_TAG)
                    {
                        // Searching by a process name would look for a module with that name, so
                        // search is turned off for process nodes.
                        this.searchThisModuleToolStripMenuItem.Enabled = false;
                        this.exportToolStripMenuItem.Enabled = true;
                    }
                    else
                    {
                        // Like the Search button, search is off while a worker runs.
                        this.searchThisModuleToolStripMenuItem.Enabled = this.btnSearch.Enabled;
                        this.exportToolStripMenuItem.Enabled = true;
                    }
                }
                else
                {
                    this.exportToolStripMenuItem.Enabled = this.searchThisModuleToolStripMenuItem.Enabled = false;
                }
            }
            else
            {
                this.exportToolStripMenuItem.Enabled = this.searchThisModuleToolStripMenuItem.Enabled = false;
            }
        }

        private void searchThisModuleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Can only be reached on a module node, because contextMenu_Opening disables this item
            // for every other node.
            this.tbModuleName.Text = this.tvModules.SelectedNode.Text;
            this.btnSearch_Click(this, new EventArgs());
        }

        private void btnExpandAll_Click(object sender, EventArgs e)
        {
            foreach (TreeNode n in this.tvModules.Nodes)
            {
                n.ExpandAll();
            }
        }
    }
}
