using ProcessCommander.Units.UnitCore;
using System.Windows.Forms;

namespace ProcessCommander.Design
{
    /// <summary>
    /// Trida pro obsluhu zprav aplikace.
    /// </summary>
    public class AppMsg : IMsg
    {
        /// <summary>
        /// Inicializace.
        /// </summary>
        public AppMsg()
        {
        }
        /// <summary>
        /// Zobrazi zpravu.
        /// </summary>
        /// <param name="text">Text zpravy</param>
        /// <param name="buttons">Typ tlacitek</param>
        /// <param name="icon">Typ ikony</param>
        /// <returns>DialogResult</returns>
        public DialogResult Show(string text, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            // Every dialog uses the same fixed caption. The result reflects the button the user
            // pressed.
            return MessageBox.Show(text, "Process Commander 2006", buttons, icon);
        }
        /// <summary>
        /// Zobrazi informacni zpravu.
        /// </summary>
        /// <param name="text">Text zpravy</param>
        /// <returns>DialogResult</returns>
        public DialogResult ShowInfo(string text)
        {
            return this.Show(text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        /// <summary>
        /// Zobrazi varovnou zpravu.
        /// </summary>
        /// <param name="text">Text zpravy</param>
        /// <returns>DialogResult</returns>
        public DialogResult ShowWarning(string text)
        {
            return this.Show(text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        /// <summary>
        /// Zobrazi chybovou zpravu.
        /// </summary>
        /// <param name="text">Text zpravy</param>
        /// <returns>DialogResult</returns>
        public DialogResult ShowError(string text)
        {
            // Error and stop messages are shown identically, both with the Hand icon.
            return this.Show(text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
        /// <summary>
        /// Zobrazi kriticky chybovou zpravu.
        /// </summary>
        /// <param name="text">Text zpravy</param>
        /// <returns>DialogResult</returns>
        public DialogResult ShowStop(string text)
        {
            return this.Show(text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
        /// <summary>
        /// Zobrazi dotazova zpravu.
        /// </summary>
        /// <param name="text">Text zpravy</param>
        /// <returns>DialogResult</returns>
        public DialogResult ShowQuestion(string text)
        {
            // The caller must check for DialogResult.Yes or DialogResult.No.
            return this.Show(text, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }
        /// <summary>
        /// Zobrazi notifikacni zpravu.
        /// </summary>
        /// <param name="unitId">Id unit</param>
        /// <param name="title">Caption notifikace</param>
        /// <param name="text">Text notifikace</param>
        /// <param name="style">Styl notifikace</param>
        public void ShowBaloonTip(int unitId, string title, string text, ToolTipIcon style)
        {
            // Balloons are not shown here. The call is forwarded to the static Msg event, so one
            // only appears if some subscriber handles it.
            Msg.ShowBaloonTip(unitId, title, text, style);
        }
        /// <summary>
        /// Zobrazi notifikacni zpravu.
        /// </summary>
        /// <param name="unitId">Id unit</param>
        /// <param name="text">Text notifikace</param>
        /// <param name="style">Styl notifikace</param>
        public void ShowBaloonTip(int unitId, string text, ToolTipIcon style)
        {
            // This overload uses the same fixed caption as the message boxes.
            this.ShowBaloonTip(unitId, "Process Commander 2006", text, style);
        }
    }
}
