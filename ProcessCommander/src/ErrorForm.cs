using System;

namespace ProcessCommander {
    /// <summary>
    /// Tells that the last run did not end properly, or shows the error that ended the message loop.
    /// </summary>
    public class ErrorForm : ChangesForm {
        public ErrorForm() {
            this.Text = "Process Commander 2006 - chyba";
            this.tbText.Text = "Aplikace nebyla minule ukončena správně. Pokud se chyba opakuje, nainstalujte prosím aplikaci znovu.";
        }

        public ErrorForm(Exception ex) : this() {
            this.tbText.Text = "V aplikaci došlo k chybě a bude ukončena:" + Environment.NewLine + ex.Message + Environment.NewLine + Environment.NewLine + ex.StackTrace;
        }
    }
}
