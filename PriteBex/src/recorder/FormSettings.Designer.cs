using System.Windows.Forms;
using App.Text;

namespace recorder
{
    public partial class FormSettings : Form
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.GroupBox groupBoxAudioQuality;
        private System.Windows.Forms.ComboBox comboBoxAudioQuality;
        private System.Windows.Forms.Label labelAudioQuality;
        private System.Windows.Forms.GroupBox groupBoxFormat;
        private System.Windows.Forms.ComboBox comboBoxCodec;
        private System.Windows.Forms.ComboBox comboBoxChannnel;
        private System.Windows.Forms.ComboBox comboBoxSampleRate;
        private System.Windows.Forms.Label labelCodec;
        private System.Windows.Forms.Label labelChannel;
        private System.Windows.Forms.Label labelSampleRate;
        private System.Windows.Forms.Label labelNote;
        private System.ComponentModel.BackgroundWorker backgroundWorker;
        private System.Windows.Forms.CheckBox checkBoxEchoCancel;
        private System.Windows.Forms.CheckBox checkBoxAacProQuality;
        private System.Windows.Forms.CheckBox checkBoxAlwaysShowFront;
        private System.Windows.Forms.CheckBox checkBoxSilenceTrim;
        private System.Windows.Forms.CheckBox checkBox_SilenceRecording;
        private System.Windows.Forms.CheckBox checkBoxNoiseCancel;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonDefault;
        private System.Windows.Forms.Button buttonExtra;
        private System.Windows.Forms.CheckBox checkBoxExtra;
        private System.Windows.Forms.Button buttonHotKey;

        /// <summary>
        /// Settingsフォーム初期化
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSettings));
            this.groupBoxAudioQuality = new GroupBox();
            this.comboBoxAudioQuality = new ComboBox();
            this.labelAudioQuality = new Label();
            this.groupBoxFormat = new GroupBox();
            this.comboBoxCodec = new ComboBox();
            this.comboBoxChannnel = new ComboBox();
            this.comboBoxSampleRate = new ComboBox();
            this.labelCodec = new Label();
            this.labelChannel = new Label();
            this.labelSampleRate = new Label();
            this.labelNote = new Label();
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.checkBoxEchoCancel = new CheckBox();
            this.checkBoxAacProQuality = new CheckBox();
            this.checkBoxAlwaysShowFront = new CheckBox();
            this.checkBoxSilenceTrim = new CheckBox();
            this.checkBox_SilenceRecording = new CheckBox();
            this.checkBoxNoiseCancel = new CheckBox();
            this.buttonSave = new Button();
            this.buttonCancel = new Button();
            this.buttonDefault = new Button();
            this.buttonExtra = new Button();
            this.checkBoxExtra = new CheckBox();
            this.buttonHotKey = new Button();
            this.groupBoxAudioQuality.SuspendLayout();
            this.groupBoxFormat.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxAudioQuality
            // 
            this.groupBoxAudioQuality.Controls.Add(this.comboBoxAudioQuality);
            this.groupBoxAudioQuality.Controls.Add(this.labelAudioQuality);
            resources.ApplyResources(this.groupBoxAudioQuality, StringTable.TableString582());
            this.groupBoxAudioQuality.Name = StringTable.TableString582();
            this.groupBoxAudioQuality.TabStop = false;
            // 
            // comboBoxAudioQuality
            // 
            this.comboBoxAudioQuality.DisplayMember = StringTable.TableString43();
            this.comboBoxAudioQuality.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxAudioQuality.FormattingEnabled = true;
            this.comboBoxAudioQuality.Items.AddRange(new object[] {
                resources.GetString(StringTable.TableString526()),
                resources.GetString(StringTable.TableString527()),
                resources.GetString(StringTable.TableString528()),
                resources.GetString(StringTable.TableString529()),
                resources.GetString(StringTable.TableString530())});
            resources.ApplyResources(this.comboBoxAudioQuality, StringTable.TableString531());
            this.comboBoxAudioQuality.Name = StringTable.TableString531();
            // 
            // labelAudioQuality
            // 
            resources.ApplyResources(this.labelAudioQuality, StringTable.TableString525());
            this.labelAudioQuality.Name = StringTable.TableString525();
            // 
            // groupBoxFormat
            // 
            this.groupBoxFormat.Controls.Add(this.comboBoxCodec);
            this.groupBoxFormat.Controls.Add(this.comboBoxChannnel);
            this.groupBoxFormat.Controls.Add(this.comboBoxSampleRate);
            this.groupBoxFormat.Controls.Add(this.labelCodec);
            this.groupBoxFormat.Controls.Add(this.labelChannel);
            this.groupBoxFormat.Controls.Add(this.labelSampleRate);
            resources.ApplyResources(this.groupBoxFormat, StringTable.TableString583());
            this.groupBoxFormat.Name = StringTable.TableString583();
            this.groupBoxFormat.TabStop = false;
            // 
            // comboBoxCodec
            // 
            this.comboBoxCodec.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxCodec.FormattingEnabled = true;
            this.comboBoxCodec.Items.AddRange(new object[] {
                resources.GetString(StringTable.TableString584()),
                resources.GetString(StringTable.TableString585()),
                resources.GetString(StringTable.TableString586()),
                resources.GetString(StringTable.TableString587()),
                resources.GetString(StringTable.TableString588()),
                resources.GetString(StringTable.TableString589()),
                resources.GetString(StringTable.TableString590()),
                resources.GetString(StringTable.TableString591()),
                resources.GetString(StringTable.TableString592()),
                resources.GetString(StringTable.TableString593()),
                resources.GetString(StringTable.TableString594()),
                resources.GetString(StringTable.TableString595()),
                resources.GetString(StringTable.TableString596()),
                resources.GetString(StringTable.TableString597())});
            resources.ApplyResources(this.comboBoxCodec, StringTable.TableString598());
            this.comboBoxCodec.Name = StringTable.TableString598();
            // 
            // comboBoxChannnel
            // 
            this.comboBoxChannnel.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxChannnel.FormattingEnabled = true;
            this.comboBoxChannnel.Items.AddRange(new object[] {
                resources.GetString(StringTable.TableString599()),
                resources.GetString(StringTable.TableString600())});
            resources.ApplyResources(this.comboBoxChannnel, StringTable.TableString601());
            this.comboBoxChannnel.Name = StringTable.TableString601();
            // 
            // comboBoxSampleRate
            // 
            this.comboBoxSampleRate.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxSampleRate.FormattingEnabled = true;
            this.comboBoxSampleRate.Items.AddRange(new object[] {
                resources.GetString(StringTable.TableString602()),
                resources.GetString(StringTable.TableString603()),
                resources.GetString(StringTable.TableString604()),
                resources.GetString(StringTable.TableString605()),
                resources.GetString(StringTable.TableString606()),
                resources.GetString(StringTable.TableString607()),
                resources.GetString(StringTable.TableString608()),
                resources.GetString(StringTable.TableString609()),
                resources.GetString(StringTable.TableString610()),
                resources.GetString(StringTable.TableString611()),
                resources.GetString(StringTable.TableString612())});
            resources.ApplyResources(this.comboBoxSampleRate, StringTable.TableString613());
            this.comboBoxSampleRate.Name = StringTable.TableString613();
            // 
            // labelCodec
            // 
            resources.ApplyResources(this.labelCodec, StringTable.TableString614());
            this.labelCodec.Name = StringTable.TableString614();
            // 
            // labelChannel
            // 
            resources.ApplyResources(this.labelChannel, StringTable.TableString615());
            this.labelChannel.Name = StringTable.TableString615();
            // 
            // labelSampleRate
            // 
            resources.ApplyResources(this.labelSampleRate, StringTable.TableString616());
            this.labelSampleRate.Name = StringTable.TableString616();
            // 
            // labelNote
            // 
            resources.ApplyResources(this.labelNote, StringTable.TableString617());
            this.labelNote.Name = StringTable.TableString617();
            // 
            // checkBoxEchoCancel
            // 
            resources.ApplyResources(this.checkBoxEchoCancel, StringTable.TableString618());
            this.checkBoxEchoCancel.Name = StringTable.TableString618();
            this.checkBoxEchoCancel.UseVisualStyleBackColor = true;
            // 
            // checkBoxAacProQuality
            // 
            resources.ApplyResources(this.checkBoxAacProQuality, StringTable.TableString619());
            this.checkBoxAacProQuality.Name = StringTable.TableString619();
            this.checkBoxAacProQuality.UseVisualStyleBackColor = true;
            this.checkBoxAacProQuality.Click += checkBoxAacProQualityWarning_Clicked;
            // 
            // checkBoxAlwaysShowFront
            // 
            resources.ApplyResources(this.checkBoxAlwaysShowFront, StringTable.TableString620());
            this.checkBoxAlwaysShowFront.Name = StringTable.TableString620();
            this.checkBoxAlwaysShowFront.UseVisualStyleBackColor = true;
            this.checkBoxAlwaysShowFront.Click += checkBoxAlwaysShowFront_Clicked;
            // 
            // checkBoxSilenceTrim
            // 
            resources.ApplyResources(this.checkBoxSilenceTrim, StringTable.TableString621());
            this.checkBoxSilenceTrim.Name = StringTable.TableString621();
            this.checkBoxSilenceTrim.UseVisualStyleBackColor = true;
            this.checkBoxSilenceTrim.CheckedChanged += checkBoxSilenceTrim_CheckedChanged;
            this.checkBoxSilenceTrim.Click += checkBoxSilenceTrim_Clicked;
            // 
            // checkBox_SilenceRecording
            // 
            resources.ApplyResources(this.checkBox_SilenceRecording, StringTable.TableString622());
            this.checkBox_SilenceRecording.Name = StringTable.TableString622();
            this.checkBox_SilenceRecording.UseVisualStyleBackColor = true;
            // 
            // checkBoxNoiseCancel
            // 
            resources.ApplyResources(this.checkBoxNoiseCancel, StringTable.TableString623());
            this.checkBoxNoiseCancel.Name = StringTable.TableString623();
            this.checkBoxNoiseCancel.UseVisualStyleBackColor = true;
            // 
            // buttonSave
            // 
            resources.ApplyResources(this.buttonSave, StringTable.TableString191());
            this.buttonSave.Name = StringTable.TableString191();
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += buttonSave_Clicked;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(this.buttonCancel, StringTable.TableString13());
            this.buttonCancel.Name = StringTable.TableString13();
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += buttonCancel_Clicked;
            // 
            // buttonDefault
            // 
            resources.ApplyResources(this.buttonDefault, StringTable.TableString579());
            this.buttonDefault.Name = StringTable.TableString579();
            this.buttonDefault.UseVisualStyleBackColor = true;
            this.buttonDefault.Click += buttonDefault_Click;
            // 
            // buttonExtra
            // 
            resources.ApplyResources(this.buttonExtra, StringTable.TableString624());
            this.buttonExtra.Name = StringTable.TableString624();
            this.buttonExtra.UseVisualStyleBackColor = true;
            // 
            // checkBoxExtra
            // 
            resources.ApplyResources(this.checkBoxExtra, StringTable.TableString625());
            this.checkBoxExtra.Name = StringTable.TableString625();
            this.checkBoxExtra.UseVisualStyleBackColor = true;
            // 
            // buttonHotKey
            // 
            resources.ApplyResources(this.buttonHotKey, StringTable.TableString626());
            this.buttonHotKey.Name = StringTable.TableString626();
            this.buttonHotKey.UseVisualStyleBackColor = true;
            this.buttonHotKey.Click += ButtonHotKey_Click;
            // 
            // FormSettings
            // 
            this.AcceptButton = this.buttonSave;
            resources.ApplyResources(this, StringTable.TableString14());
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.buttonHotKey);
            this.Controls.Add(this.checkBoxExtra);
            this.Controls.Add(this.buttonExtra);
            this.Controls.Add(this.buttonDefault);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.checkBoxNoiseCancel);
            this.Controls.Add(this.checkBox_SilenceRecording);
            this.Controls.Add(this.checkBoxSilenceTrim);
            this.Controls.Add(this.checkBoxAlwaysShowFront);
            this.Controls.Add(this.checkBoxAacProQuality);
            this.Controls.Add(this.checkBoxEchoCancel);
            this.Controls.Add(this.labelNote);
            this.Controls.Add(this.groupBoxFormat);
            this.Controls.Add(this.groupBoxAudioQuality);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = StringTable.TableString627();
            this.Load += FormSettings_Load;
            this.groupBoxAudioQuality.ResumeLayout(false);
            this.groupBoxAudioQuality.PerformLayout();
            this.groupBoxFormat.ResumeLayout(false);
            this.groupBoxFormat.PerformLayout();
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
