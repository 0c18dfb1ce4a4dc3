using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace ProcessCommander.Design
{
    /// <summary>
    /// Trida pro ovladaci panel units.
    /// </summary>
    public class ControlPanel : IDisposable, IComparable<ControlPanel>
    {
        /// <summary>
        /// Buttons are laid out in a single row at this fixed vertical position, each one this
        /// width and height with this gap between them.
        /// </summary>
        private static int BUTTON_HEIGHT = 25;
        private static int BUTTON_WIDTH = 120;
        private static int BUTTON_SPACE = 10;
        private static int LOCATION_Y = 416;

        private int _id;
        private string _tittle;
        private bool _enableSettings;
        private bool _multiselect;
        private bool _sort;
        private List<Button> _buttons;
        private List<ColumnHeader> _columnHeaders;
        private List<ListViewItem> _items;
        private ImageList _images;
        private ContextMenuStrip _contextMenu;
        /// <summary>
        /// Inicializace.
        /// </summary>
        public ControlPanel()
        {
            this._id = -1;
            this.Tittle = "N/A";
            this.EnableSettings = this.Multiselect = false;
            InitControls();
        }
        /// <summary>
        /// Inicializace se vsemi daty.
        /// </summary>
        /// <param name="id">Id</param>
        /// <param name="tittle">Nazev</param>
        /// <param name="enableSettings">Povoleni Settings tlacitka</param>
        /// <param name="multiselect">Povoleni multikliku v ListView</param>
        /// <param name="sort">Povoleni razeni v ListView</param>
        /// <param name="buttons">Drowdown tlacitek</param>
        /// <param name="columnHeaders">Sloupce v ListView</param>
        /// <param name="contextMenu">Kontextove menu</param>
        public ControlPanel(int id, string tittle, bool enableSettings, bool multiselect,
            bool sort, Button[] buttons, ColumnHeader[] columnHeaders, ContextMenuStrip contextMenu)
        {
            // This constructor writes the fields directly, so an id below zero is stored as given
            // and bypasses the Id setter check.
            this._id = id;
            this._tittle = tittle;
            this._enableSettings = enableSettings;
            this._multiselect = multiselect;
            this._sort = sort;
            // InitControls resets the context menu to null, so the menu is assigned only after it
            // runs.
            InitControls();
            AddButtons(buttons);
            AddColumnHeaders(columnHeaders);
            // The context menu is stored by reference and is disposed together with this panel.
            this._contextMenu = contextMenu;
        }
        /// <summary>
        /// Inicializace.
        /// </summary>
        private void InitControls()
        {
            this._buttons = new List<Button>();
            this._columnHeaders = new List<ColumnHeader>();
            this._items = new List<ListViewItem>();
            this._images = new ImageList();
            this._contextMenu = null;
        }
        /// <summary>
        /// Pridani drowdown tlacitek pro ovladani ListView.
        /// </summary>
        /// <param name="buttons">Drowdown tlacitka</param>
        public void AddButtons(Button[] buttons)
        {
            // A null array throws here. Each button is resized and placed from how many buttons
            // the panel already holds, so repeated calls keep extending the same row.
            for (int i = 0; i < buttons.Length; i++)
            {
                buttons[i].Size = new Size(ControlPanel.BUTTON_WIDTH, ControlPanel.BUTTON_HEIGHT);
                if (this.Buttons.Count > 0)
                {
                    // The x position grows by width plus gap per existing button. With the first
                    // button at 16, the second lands at 1*120 + 1*10 + 16 = 146 and the third at
                    // 2*120 + 2*10 + 16 = 276.
                    buttons[i].Location = new Point((this.Buttons.Count * ControlPanel.BUTTON_WIDTH)
                        + (this.Buttons.Count * ControlPanel.BUTTON_SPACE)
                        + 16, ControlPanel.LOCATION_Y);
                }
                else
                {
                    // The first button in the row always starts at x = 16.
                    buttons[i].Location = new Point(16, ControlPanel.LOCATION_Y);
                }
                this.Buttons.Add(buttons[i]);
            }
        }
        /// <summary>
        /// Pridani sloupcu.
        /// </summary>
        /// <param name="columnHeaders">Sloupce</param>
        public void AddColumnHeaders(ColumnHeader[] columnHeaders)
        {
            // Headers are appended in array order and existing ones are kept. A null array throws.
            for (int i = 0; i < columnHeaders.Length; i++)
            {
                this.ColumnHeaders.Add(columnHeaders[i]);
            }
        }
        /// <summary>
        /// Id.
        /// </summary>
        public int Id
        {
            get { return _id; }
            set
            {
                // Negative ids are silently ignored, so the previous id stays in place. The
                // default constructor therefore writes its -1 to the field.
                if (value > -1)
                {
                    _id = value;
                }
            }
        }
        /// <summary>
        /// Nazev.
        /// </summary>
        public string Tittle
        {
            get { return _tittle; }
            set
            {
                _tittle = value;
            }
        }
        /// <summary>
        /// Povoleni tlacitka Settings.
        /// </summary>
        public bool EnableSettings
        {
            get { return _enableSettings; }
            set { _enableSettings = value; }
        }
        /// <summary>
        /// Povoleni multikliku v ListView.
        /// </summary>
        public bool Multiselect
        {
            get { return _multiselect; }
            set { _multiselect = value; }
        }
        /// <summary>
        /// Povoleni razeni v ListView.
        /// </summary>
        public bool Sort
        {
            get { return _sort; }
            set { _sort = value; }
        }
        /// <summary>
        /// Drowdown tlacitka.
        /// </summary>
        public List<Button> Buttons
        {
            get { return _buttons; }
            set { _buttons = value; }
        }
        /// <summary>
        /// Sloupce v ListView.
        /// </summary>
        public List<ColumnHeader> ColumnHeaders
        {
            get { return _columnHeaders; }
            set { _columnHeaders = value; }
        }
        /// <summary>
        /// Hlavni radky v ListView.
        /// </summary>
        public List<ListViewItem> Items
        {
            get { return _items; }
            set { _items = value; }
        }
        /// <summary>
        /// IImage Lista.
        /// </summary>
        public ImageList Images
        {
            get { return _images; }
            set { _images = value; }
        }
        /// <summary>
        /// Kontextove menu.
        /// </summary>
        public ContextMenuStrip ContextMenu
        {
            get { return _contextMenu; }
            set { _contextMenu = value; }
        }
        /// <summary>
        /// Vrati tridu.
        /// </summary>
        /// <returns>Texovy retezec</returns>
        public override string ToString()
        {
            return "ProcessCommander.Design.ControlPanel";
        }
        /// <summary>
        /// Vrati hash kod.
        /// </summary>
        /// <returns>Cele cislo</returns>
        public override int GetHashCode()
        {
            // A null ContextMenu or Tittle, as after the default constructor, counts as 0.
            return Buttons.GetHashCode() ^ ColumnHeaders.GetHashCode() ^ (ContextMenu == null ? 0 : ContextMenu.GetHashCode()) ^
                EnableSettings.GetHashCode() ^ Id.GetHashCode() ^ Items.GetHashCode() ^ (Tittle == null ? 0 : Tittle.GetHashCode());
        }
        /// <summary>
        /// Porovnani.
        /// </summary>
        /// <param name="obj">Objekt</param>
        /// <returns>True nebo false</returns>
        public override bool Equals(object obj)
        {
            // Null or any object that is not a ControlPanel is not equal. The lists are compared by
            // reference, not by their contents.
            ControlPanel o = obj as ControlPanel;
            if (o != null && o.Buttons.Equals(this.Buttons) && o.ColumnHeaders.Equals(this.ColumnHeaders)
                && Object.Equals(o.ContextMenu, this.ContextMenu) && o.EnableSettings.Equals(this.EnableSettings)
                && o.Id.Equals(this.Id) && o.Items.Equals(this.Items) && Object.Equals(o.Tittle, this.Tittle))
                return true;
            return false;
        }
        /// <summary>
        /// Dealokuje pamet.
        /// </summary>
        public void Dispose()
        {
            // A panel with no context menu has none to dispose.
            this.Buttons.Clear();
            this.ColumnHeaders.Clear();
            this.Images.Images.Clear();
            this.Images.Dispose();
            if (this.ContextMenu != null)
                this.ContextMenu.Dispose();
            this.Items.Clear();
        }
        /// <summary>
        /// Porovna ID.
        /// </summary>
        /// <param name="other">Porovnavany ovladaci panel</param>
        /// <returns>Cele cislo</returns>
        public int CompareTo(ControlPanel other)
        {
            // Panels sort by id. A null other throws.
            return this._id.CompareTo(other.Id);
        } 
    }
}
