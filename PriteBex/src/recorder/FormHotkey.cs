using System;
using System.Windows.Forms;

namespace recorder
{
    public partial class FormHotkey : Form
    {
        /// <summary>
        /// 押されたキーの組み合わせ(呼び出し元が設定し、OK後に読み取る)
        /// </summary>
        public Keys SelectedKeys;

        public FormHotkey()
        {
            InitializeComponent();
        }

        /// <summary>
        /// ダイアログが表示された時、現在のキーを表示する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormHotkey_Load(object sender, EventArgs e)
        {
            // Shows the combination the caller put in SelectedKeys before ShowDialog.
            textBoxHotkey.Text = new KeysConverter().ConvertToString(SelectedKeys);
        }

        /// <summary>
        /// 押されたキーの組み合わせを受け取る
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBoxHotkey_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyData carries the modifier flags, so Ctrl+Shift+F5 is kept as one value.
            SelectedKeys = e.KeyData;
            textBoxHotkey.Text = new KeysConverter().ConvertToString(SelectedKeys);
            // Keeps the key from producing a character or KeyPress, so the box only ever shows the
            // converted name.
            e.SuppressKeyPress = true;
        }
    }
}
