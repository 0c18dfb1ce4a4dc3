/*
 * Lets the user compose a change request (type, process name, comment) and send it through the
 * ProcessLibraryService web service without blocking on the call itself. On load the fields are
 * filled from the constructor arguments, and the send button is enabled only while the name box is
 * non-empty and no request is outstanding. Sending first pings the service host and starts
 * SendRequestAsync only if it answers. The completion handler reports the outcome in the status
 * label and closes the form on success. The _sending flag is shared by the handlers and ties these
 * steps together.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using ProcessCommander;
using System.Net.NetworkInformation;
using ProcessLibrary.UnitDB;
using ProcessLibrary.ProcessLibraryService;

namespace ProcessLibrary {
    /// <summary>
    /// Formulář pro formulaci požadavku na provedení změny v databázi
    /// </summary>
    public partial class SendRequestForm : Form {

        /// <summary>
        /// Set just before SendRequestAsync and cleared in the completion handler, so editing the
        /// name during a send does not re-enable the send button.
        /// </summary>
        private bool _sending;

        #region CONSTRUCTORS
        /// <summary>
        /// Defaults to an empty name and the Translation type, so the send button stays disabled
        /// until a name is typed.
        /// </summary>
        public SendRequestForm() {
            InitializeComponent();
            _processName = string.Empty;
            _type = RequestType.Translation;
            _service = new ProcessLibraryService.ProcessLibraryService();
            // The handler is attached once per form, and the same service instance is disposed in
            // Dispose.
            _service.SendRequestCompleted += new SendRequestCompletedEventHandler(_service_SendRequestCompleted);
        }

        public SendRequestForm(string processName,RequestType type) {
            InitializeComponent();
            _processName = processName;
            _type = type;
            _service = new ProcessLibraryService.ProcessLibraryService();
            _service.SendRequestCompleted += new SendRequestCompletedEventHandler(_service_SendRequestCompleted);
        }
        #endregion


        #region GUI staff
        /// <summary>
        /// The fixed 300x320 rectangle covers the 294x318 fixed-size client area. Alpha values of
        /// 100 and 150 let the system background show through the gradient.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e) {
            base.OnPaint(e);
            Rectangle rect = new Rectangle(0, 0, 300, 320);
            LinearGradientBrush lgb = new LinearGradientBrush(rect,
                Color.FromArgb(100, Color.LightBlue),
                Color.FromArgb(150, Color.Blue),
                LinearGradientMode.ForwardDiagonal);
            e.Graphics.FillRectangle(lgb, rect);
            lgb.Dispose();
        }
        #endregion


        #region EVENT HANDLERS
        private void btnClose_Click(object sender, EventArgs e) {
            this.Close();
        }

        /// <summary>
        /// Povolí tlačítko odeslání podle textu v textboxu s názvem procesu.
        /// </summary>
        private void tbProcessName_TextChanged(object sender, EventArgs e) {
            if (tbProcessName.Text.Length > 0 && !_sending) this.btnSed.Enabled = true;
            else this.btnSed.Enabled = false;
        }

        /// <summary>
        /// Vyplní iniciální data
        /// </summary>
        private void SendRequestForm_Load(object sender, EventArgs e) {
            this.toolTip.SetToolTip(this.cbType, "Vyberte typ žádosti");
            this.toolTip.SetToolTip(this.tbProcessName, "Název procesu, jehož se žádost týká");
            this.toolTip.SetToolTip(this.tbComment, "Komentář k žádosti");
            this.toolTip.SetToolTip(this.btnHelp, "Zobrazí nápovědu");
            this.toolTip.SetToolTip(this.btnClose, "Uzavře tento dialog");
            this.toolTip.SetToolTip(this.btnSed, "Odešle žádost");
            // Assigning Text raises TextChanged, so a non-empty name passed to the constructor
            // enables sending immediately.
            this.tbProcessName.Text = _processName;
            // Indexes follow the order of the designer's cbType items; any other value leaves the
            // selection unchanged.
            switch (_type) {
                case RequestType.Translation:
                    this.cbType.SelectedIndex = 0;
                    break;
                case RequestType.Modification:
                    this.cbType.SelectedIndex = 1;
                    break;
                case RequestType.NewProcess:
                    this.cbType.SelectedIndex = 2;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Odeslání zprávy
        /// </summary>
        private void btnSed_Click(object sender, EventArgs e) {
            // Ověřím dostupnost serveru
            this.btnSed.Enabled = false;
            this.lStatus.Text = "Ověřuji dostupnost serveru...";
            // The ping runs synchronously on the UI thread and can block for up to its 1000 ms
            // timeout.
            if( IsOnLine()) {
                // Odeslání požadavku
                this.lStatus.Text = "Odesílám požadavek...";

                _sending = true;
                // The request carries the displayed text of the selected item, not the RequestType
                // value.
                _service.SendRequestAsync(cbType.SelectedItem.ToString(), tbProcessName.Text, tbComment.Text);
            } else {
                this.lStatus.Text = "Server není dostupný.";
                this.btnSed.Enabled = true;
            }
        }

        /// <summary>
        /// Zjistí dostupnost domovské stránky
        /// </summary>
        /// <returns></returns>
        private bool IsOnLine() {
            try {
                Ping ping = new Ping();
                using (ping) {
                    // The host comes from the service Url; a malformed Url or a ping failure
                    // throws and is turned into false by the catch.
                    PingReply reply = ping.Send(new Uri(_service.Url).Host, 1000);
                    if (reply.Status == IPStatus.Success) return true;
                    else return false;
                }
            } catch { 
                return false;
            }
        }

        void _service_SendRequestCompleted(object sender, AsyncCompletedEventArgs e) {
            // On cancellation or error the flag is still cleared and the button re-enabled below,
            // so the user can retry.
            if (e.Cancelled || e.Error != null) {
                this.lStatus.Text = "Chyba při odesílání";
                if (e.Error != null) this.lStatus.Text += ": " + e.Error.Message;
            } else {
                this.lStatus.Text = "Požadavek byl odeslán";
                this.Close();
            }
            _sending = false;
            this.btnSed.Enabled = true;
        }

        /// <summary>
        /// Nápověda
        /// </summary>
        private void btnHelp_Click(object sender, EventArgs e) {
            // Help is shown by UnitMain rather than by this form.
            UnitMain.OpeHelp();
        }
        #endregion

    }
}
