/*
 * Dialog whose Agree and Disagree buttons close it, returning Yes or No.
 */
using System.Windows.Forms;

namespace recorder
{
    public partial class FormPrivacyPolicyAgree : Form
    {
        public FormPrivacyPolicyAgree()
        {
            InitializeComponent();
        }
    }
}
