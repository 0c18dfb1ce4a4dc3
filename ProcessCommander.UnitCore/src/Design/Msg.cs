using System.Windows.Forms;

namespace ProcessCommander.Design
{
    /// <summary>
    /// Msg trida.
    /// </summary>
    public class Msg
    {
        /// <summary>
        /// A single static delegate is shared by all subscribers for the lifetime of the process.
        /// </summary>
        private static Msg.ShowBaloonEventHandler showBaloon;
        /// <summary>
        /// All static message calls go through this one shared AppMsg instance.
        /// </summary>
        private static AppMsg msg = new AppMsg();
        /// <summary>
        /// Zobrazeni BaloonTipu.
        /// </summary>
        public static event Msg.ShowBaloonEventHandler ShowBaloon
        {
            // Add and remove are synchronized so that concurrent subscribes and unsubscribes do
            // not lose a handler from the combined delegate.
            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { showBaloon += value; }
            [System.Runtime.CompilerServices.MethodImpl(
                System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { showBaloon -= value; }
        }
        /// <summary>
        /// Udalost po zobrazeni statickeho BaloonTipu.
        /// </summary>
        /// <param name="sender">Odesilatel</param>
        /// <param name="unitId">Id unity</param>
        /// <param name="title">Titulek</param>
        /// <param name="text">Text</param>
        /// <param name="style">Styl</param>
        protected static void OnShowBaloon(object sender, int unitId, string title, string text, ToolTipIcon style)
        {
            ShowBaloonEventArgs e = new ShowBaloonEventArgs(unitId, title, text, style);
            // With no subscriber the balloon is dropped without any error.
            if (showBaloon != null)
                showBaloon(sender, e);
        }
        /// <summary>
        /// Zobrazi informacni status.
        /// </summary>
        /// <param name="text">Text</param>
        /// <param name="buttons">Typ tlacitek</param>
        /// <param name="icon">Typ ikony</param>
        /// <returns>DialogResult</returns>
        public static DialogResult Show(string text, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return Msg.msg.Show(text, buttons, icon);
        }
        /// <summary>
        /// Zobrazi informacni status.
        /// </summary>
        /// <param name="text">Text</param>
        /// <returns>DialogResult</returns>
        public static DialogResult ShowInfo(string text)
        {
            return Show(text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        /// <summary>
        /// Zobrazi  varovny status.
        /// </summary>
        /// <param name="text">Text</param>
        /// <returns>DialogResult</returns>
        public static DialogResult ShowWarning(string text)
        {
            return Show(text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        /// <summary>
        /// Zobrazi chybovy status.
        /// </summary>
        /// <param name="text">Text</param>
        /// <returns>DialogResult</returns>
        public static DialogResult ShowError(string text)
        {
            return Show(text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
        /// <summary>
        /// Zobrazi kriticky chybovy status.
        /// </summary>
        /// <param name="text">Text</param>
        /// <returns>DialogResult</returns>
        public static DialogResult ShowStop(string text)
        {
            return Show(text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
        /// <summary>
        /// Zobrazi dotazovy status.
        /// </summary>
        /// <param name="text">Text</param>
        /// <returns>DialogResult</returns>
        public static DialogResult ShowQuestion(string text)
        {
            return Show(text, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }
        /// <summary>
        /// Zobrazi BaloonTip.
        /// </summary>
        /// <param name="unitId">Id unity</param>
        /// <param name="title">Titulek</param>
        /// <param name="text">Text</param>
        /// <param name="style">Styl</param>
        public static void ShowBaloonTip(int unitId, string title, string text, ToolTipIcon style)
        {
            // The sender is always null for balloons raised here, so handlers must identify the
            // source from UnitId.
            OnShowBaloon(null, unitId, title, text, style);
        }
        /// <summary>
        /// Delegat pro zobrazeni BaloonTipu.
        /// </summary>
        /// <param name="sender">Odesilatel</param>
        /// <param name="e">Udalost</param>
        public delegate void ShowBaloonEventHandler(object sender, ShowBaloonEventArgs e);
    }
}
