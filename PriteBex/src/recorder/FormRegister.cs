/*
 * Registration dialog. On load it stacks its group boxes and the bottom note and sizes the window
 * to fit, then shows whether premium access is on. The get-code button passes Endpoint to one of
 * two AudioSettings calls, chosen by premium access. The register button checks the code and
 * password, form-encodes them and shows the sign-in service's reply. Both buttons read the public
 * Endpoint field, so it must be set before they are clicked.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using App.Text;
using AudioCore;

namespace recorder
{ 
    public partial class FormRegister : Form
    {
        public string Endpoint = StringTable.TableString2();

        public FormRegister()
        {
            InitializeComponent();
        }

        private void FormRegister_Load(object sender, EventArgs e)
        {
            RefreshLayout();
            InitRegisterState();
        }

        // Stacks the three groups and the note under each other (their heights follow the font and DPI).
        private void RefreshLayout()
        {
            // Each Top is the control above's Bottom plus its bottom margin, so these lines must
            // run in this order. For example, groupForAgree at Top 10 with Height 80 and bottom
            // margin 3 puts groupForGetCode at 93.
            groupForGetCode.Top = groupForAgree.Bottom + groupForAgree.Margin.Bottom;
            groupForRegister.Top = groupForGetCode.Bottom + groupForGetCode.Margin.Bottom;
            lblMsgTwo.Top = groupForRegister.Bottom + groupForRegister.Margin.Bottom;
            // Only the height changes; the window ends just below lblMsgTwo and its margin.
            ClientSize = new Size(ClientSize.Width, lblMsgTwo.Bottom + lblMsgTwo.Margin.Bottom);
        }

        // Shows whether this copy has premium access.
        private void InitRegisterState()
        {
            _lblRegisterShowMsg.Text = AudioSettings.Instance().HasPremiumAccess()
                ? ResourceGTWinFormStrings_Common.GetString18()
                : ResourceGTWinFormStrings_Common.GetString02();
        }

        // Sends the code and password to the sign-in service and shows its answer; nothing is stored.
        private void btnSendRegisterRequest_Click(object sender, EventArgs e)
        {
            // The code is trimmed before this check but the password is not. If either is empty, a
            // prompt is shown and nothing is sent.
            if (tbxCode.Text.Trim().Length == 0 || tbxPwd.Text.Length == 0)
            {
                lblRegisterMsgShow.Text = ResourceGTWinFormStrings_Common.GetString39();
                return;
            }
            // Percent-escaping keeps an & or = inside a value from splitting the body; for
            // example, code a&b becomes a%26b.
            string body = "code=" + Uri.EscapeDataString(tbxCode.Text.Trim()) + "&password=" + Uri.EscapeDataString(tbxPwd.Text);
            // The call returns a string, so the form waits for it and then shows that reply as it
            // is.
            lblRegisterMsgShow.Text = AudioSettings.Instance().SendSignInRequest(Endpoint, "register", body);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnGetCode_Click(object sender, EventArgs e)
        {
            // Without premium access only ib runs, because of the return; otherwise only ic runs.
            if (!AudioSettings.Instance().HasPremiumAccess())
            {
                AudioSettings.Instance().ib(Endpoint);
                return;
            }
            AudioSettings.Instance().ic(Endpoint);
        }

        private void FormRegister_DpiChanged(object sender, DpiChangedEventArgs e)
        {
            RefreshLayout();
        }
    }
}
