using System;
using System.Windows.Forms;

namespace ProcessCommander.Design
{
    /// <summary>
    /// Udalost notifikacni zpravy.
    /// </summary>
    public class ShowBaloonEventArgs : EventArgs
    {
        /// <summary>
        /// The fields are set once in the constructor and exposed read-only, so a handler cannot
        /// alter the notification for later handlers.
        /// </summary>
        private string title;
        private string text;
        private int unitId;
        private ToolTipIcon style;
        /// <summary>
        /// Inicializace.
        /// </summary>
        /// <param name="unitId">Id unity</param>
        /// <param name="title">Titulek</param>
        /// <param name="text">Text</param>
        /// <param name="style">Styl</param>
        public ShowBaloonEventArgs(int unitId, string title, string text, ToolTipIcon style)
        {
            this.unitId = unitId;
            this.title = title;
            this.text = text;
            this.style = style;
        }
        /// <summary>
        /// Id unity.
        /// </summary>
        public int UnitId
        {
            get { return this.unitId; }
        }
        /// <summary>
        /// Titulek.
        /// </summary>
        public string Title
        {
            get { return this.title; }
        }
        /// <summary>
        /// Text.
        /// </summary>
        public string Text
        {
            get { return this.text; }
        }
        /// <summary>
        /// Styl.
        /// </summary>
        public ToolTipIcon Style
        {
            get { return this.style; }
        }
    }
}
