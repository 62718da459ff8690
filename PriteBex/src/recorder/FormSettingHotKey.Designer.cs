using System.Windows.Forms;
using App.Text;

namespace recorder
{
    public partial class FormSettingHotKey : Form
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.GroupBox GroupBoxAppHotKey;
        private System.Windows.Forms.TextBox TextBoxRecordStart;
        private System.Windows.Forms.Label LabelRecordStart;
        private System.Windows.Forms.Button ButtonOK;
        private System.Windows.Forms.Button ButtonCancel;
        private System.Windows.Forms.Button ButtonRecordStartChange;
        private System.Windows.Forms.Button ButtonRecordPauseChange;
        private System.Windows.Forms.TextBox TextBoxRecordPause;
        private System.Windows.Forms.Label LabelRecordPause;
        private System.Windows.Forms.Button ButtonNextChapter;
        private System.Windows.Forms.TextBox TextBoxPrevChapter;
        private System.Windows.Forms.Label LabelPrevChapter;
        private System.Windows.Forms.Button ButtonPrevChapterChange;
        private System.Windows.Forms.TextBox TextBoxNextChapter;
        private System.Windows.Forms.Label LabelNextChapter;
        private System.Windows.Forms.TextBox TextBoxMarkAdd;
        private System.Windows.Forms.Label LabelMarkAdd;
        private System.Windows.Forms.Button ButtonMarkAdd;
        private System.Windows.Forms.Button ButtonDefault;

        /// <summary>
        /// Settingsフォーム初期化
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSettingHotKey));
            this.GroupBoxAppHotKey = new GroupBox();
            ButtonMarkAdd = new Button();
            TextBoxMarkAdd = new TextBox();
            LabelMarkAdd = new Label();
            ButtonPrevChapterChange = new Button();
            TextBoxPrevChapter = new TextBox();
            LabelPrevChapter = new Label();
            ButtonNextChapter = new Button();
            TextBoxNextChapter = new TextBox();
            LabelNextChapter = new Label();
            ButtonRecordPauseChange = new Button();
            TextBoxRecordPause = new TextBox();
            LabelRecordPause = new Label();
            ButtonRecordStartChange = new Button();
            TextBoxRecordStart = new TextBox();
            LabelRecordStart = new Label();
            ButtonOK = new System.Windows.Forms.Button();
            ButtonCancel = new System.Windows.Forms.Button();
            ButtonDefault = new Button();
            this.GroupBoxAppHotKey.SuspendLayout();
            this.SuspendLayout();
            // 
            // GroupBoxAppHotKey
            // 
            GroupBoxAppHotKey.Controls.Add(ButtonMarkAdd);
            GroupBoxAppHotKey.Controls.Add(TextBoxMarkAdd);
            GroupBoxAppHotKey.Controls.Add(LabelMarkAdd);
            GroupBoxAppHotKey.Controls.Add(ButtonPrevChapterChange);
            GroupBoxAppHotKey.Controls.Add(TextBoxPrevChapter);
            GroupBoxAppHotKey.Controls.Add(LabelPrevChapter);
            GroupBoxAppHotKey.Controls.Add(ButtonNextChapter);
            GroupBoxAppHotKey.Controls.Add(TextBoxNextChapter);
            GroupBoxAppHotKey.Controls.Add(LabelNextChapter);
            GroupBoxAppHotKey.Controls.Add(ButtonRecordPauseChange);
            GroupBoxAppHotKey.Controls.Add(TextBoxRecordPause);
            GroupBoxAppHotKey.Controls.Add(LabelRecordPause);
            GroupBoxAppHotKey.Controls.Add(ButtonRecordStartChange);
            GroupBoxAppHotKey.Controls.Add(TextBoxRecordStart);
            GroupBoxAppHotKey.Controls.Add(LabelRecordStart);
            resources.ApplyResources(this.GroupBoxAppHotKey, "GroupBoxAppHotKey");
            this.GroupBoxAppHotKey.Name = "GroupBoxAppHotKey";
            this.GroupBoxAppHotKey.TabStop = false;
            // 
            // ButtonMarkAdd
            // 
            resources.ApplyResources(ButtonMarkAdd, StringTable.TableString564());
            ButtonMarkAdd.Name = StringTable.TableString564();
            ButtonMarkAdd.UseVisualStyleBackColor = true;
            ButtonMarkAdd.Click += ButtonMarkAdd_Click;
            // 
            // TextBoxMarkAdd
            // 
            resources.ApplyResources(TextBoxMarkAdd, StringTable.TableString565());
            TextBoxMarkAdd.Name = StringTable.TableString565();
            TextBoxMarkAdd.ReadOnly = true;
            // 
            // LabelMarkAdd
            // 
            resources.ApplyResources(LabelMarkAdd, StringTable.TableString566());
            LabelMarkAdd.Name = StringTable.TableString566();
            // 
            // ButtonPrevChapterChange
            // 
            resources.ApplyResources(ButtonPrevChapterChange, StringTable.TableString567());
            ButtonPrevChapterChange.Name = StringTable.TableString567();
            ButtonPrevChapterChange.UseVisualStyleBackColor = true;
            ButtonPrevChapterChange.Click += ButtonPrevChapterChange_Click;
            // 
            // TextBoxPrevChapter
            // 
            resources.ApplyResources(TextBoxPrevChapter, StringTable.TableString568());
            TextBoxPrevChapter.Name = StringTable.TableString568();
            TextBoxPrevChapter.ReadOnly = true;
            // 
            // LabelPrevChapter
            // 
            resources.ApplyResources(LabelPrevChapter, StringTable.TableString569());
            LabelPrevChapter.Name = StringTable.TableString569();
            // 
            // ButtonNextChapter
            // 
            resources.ApplyResources(ButtonNextChapter, StringTable.TableString570());
            ButtonNextChapter.Name = StringTable.TableString570();
            ButtonNextChapter.UseVisualStyleBackColor = true;
            ButtonNextChapter.Click += ButtonNextChapter_Click;
            // 
            // TextBoxNextChapter
            // 
            resources.ApplyResources(TextBoxNextChapter, StringTable.TableString571());
            TextBoxNextChapter.Name = StringTable.TableString571();
            TextBoxNextChapter.ReadOnly = true;
            // 
            // LabelNextChapter
            // 
            resources.ApplyResources(LabelNextChapter, StringTable.TableString572());
            LabelNextChapter.Name = StringTable.TableString572();
            // 
            // ButtonRecordPauseChange
            // 
            resources.ApplyResources(ButtonRecordPauseChange, StringTable.TableString573());
            ButtonRecordPauseChange.Name = StringTable.TableString573();
            ButtonRecordPauseChange.UseVisualStyleBackColor = true;
            ButtonRecordPauseChange.Click += ButtonRecordPauseChange_Click;
            // 
            // TextBoxRecordPause
            // 
            resources.ApplyResources(TextBoxRecordPause, StringTable.TableString574());
            TextBoxRecordPause.Name = StringTable.TableString574();
            TextBoxRecordPause.ReadOnly = true;
            // 
            // LabelRecordPause
            // 
            resources.ApplyResources(LabelRecordPause, StringTable.TableString575());
            LabelRecordPause.Name = StringTable.TableString575();
            // 
            // ButtonRecordStartChange
            // 
            resources.ApplyResources(ButtonRecordStartChange, StringTable.TableString576());
            ButtonRecordStartChange.Name = StringTable.TableString576();
            ButtonRecordStartChange.UseVisualStyleBackColor = true;
            ButtonRecordStartChange.Click += ButtonRecordStartChange_Click;
            // 
            // TextBoxRecordStart
            // 
            resources.ApplyResources(TextBoxRecordStart, StringTable.TableString577());
            TextBoxRecordStart.Name = StringTable.TableString577();
            TextBoxRecordStart.ReadOnly = true;
            // 
            // LabelRecordStart
            // 
            resources.ApplyResources(LabelRecordStart, StringTable.TableString578());
            LabelRecordStart.Name = StringTable.TableString578();
            // 
            // ButtonOK
            // 
            resources.ApplyResources(this.ButtonOK, "ButtonOK");
            this.ButtonOK.Name = "ButtonOK";
            this.ButtonOK.UseVisualStyleBackColor = true;
            this.ButtonOK.Click += buttonSave_Clicked;
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.ButtonCancel, "ButtonCancel");
            this.ButtonCancel.Name = "ButtonCancel";
            this.ButtonCancel.UseVisualStyleBackColor = true;
            this.ButtonCancel.Click += buttonCancel_Clicked;
            // 
            // ButtonDefault
            // 
            resources.ApplyResources(ButtonDefault, "ButtonDefault");
            ButtonDefault.Name = "ButtonDefault";
            ButtonDefault.UseVisualStyleBackColor = true;
            ButtonDefault.Click += ButtonDefault_Click;
            // 
            // FormSettingHotKey
            // 
            this.AcceptButton = this.ButtonOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.ButtonCancel;
            this.Controls.Add(ButtonDefault);
            this.Controls.Add(this.ButtonCancel);
            this.Controls.Add(this.ButtonOK);
            this.Controls.Add(this.GroupBoxAppHotKey);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSettingHotKey";
            this.Load += FormSettingHotKey_Load;
            this.GroupBoxAppHotKey.ResumeLayout(false);
            this.GroupBoxAppHotKey.PerformLayout();
            this.ResumeLayout(false);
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
