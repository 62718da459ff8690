using System;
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

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnGetCode_Click(object sender, EventArgs e)
        {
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
