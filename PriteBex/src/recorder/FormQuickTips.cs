/*
 * Small window, kept off the taskbar, whose only action shown is closing itself from its button.
 */
using System;
using System.Windows.Forms;
using App.Text;

namespace recorder
{
    public partial class FormQuickTips : Form
    {
        public string Caption = StringTable.TableString2();
        public int TipIndex = 1;

        public FormQuickTips()
        {
            // Besides building the controls, this wires Load and Paint to the handlers below and
            // the button's Click to btnClose_Click.
            InitializeComponent();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FormQuickTips_Load(object sender, EventArgs e)
        {
        }

        private void FormQuickTips_Paint(object sender, PaintEventArgs e)
        {
        }
    }
}
