using System;
using System.Windows.Forms;

namespace ProcessCommander {
    /// <summary>
    /// Name, version and copyright of the application.
    /// </summary>
    public class About : ChangesForm {
        public About() {
            this.Text = "O aplikaci";
            this.tbText.Text = "Process Commander 2006" + Environment.NewLine + "Verze " + Application.ProductVersion + Environment.NewLine + "(c) Stanislav Alviren 2004-2006";
        }
    }
}
