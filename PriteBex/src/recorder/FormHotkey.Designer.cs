using System.Windows.Forms;

namespace recorder
{
    public partial class FormHotkey : Form
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label labelHotkey;
        private System.Windows.Forms.TextBox textBoxHotkey;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;

        /// <summary>
        /// ホットキー入力フォーム初期化
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormHotkey));
            this.labelHotkey = new Label();
            this.textBoxHotkey = new TextBox();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            // 
            // labelHotkey
            // 
            resources.ApplyResources(this.labelHotkey, "labelHotkey");
            this.labelHotkey.Name = "labelHotkey";
            // 
            // textBoxHotkey
            // 
            resources.ApplyResources(this.textBoxHotkey, "textBoxHotkey");
            this.textBoxHotkey.Name = "textBoxHotkey";
            this.textBoxHotkey.ReadOnly = true;
            this.textBoxHotkey.KeyDown += textBoxHotkey_KeyDown;
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = DialogResult.OK;
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // FormHotkey
            // 
            this.AcceptButton = this.buttonOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.textBoxHotkey);
            this.Controls.Add(this.labelHotkey);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormHotkey";
            this.Load += FormHotkey_Load;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// 保持しているコンポーネントをクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
