/*
 * Edits the recording settings held by the AudioSettings singleton: combo box positions for
 * quality, sample rate, channel and codec, plus six option check boxes. Load copies the stored
 * values into the controls. Save writes every control back and closes, while cancel closes without
 * writing and defaults reset only the controls. Check box handlers couple options, and the hot key
 * button opens FormSettingHotKey, which writes its keys to AudioSettings on its own.
 */
using System;
using System.Windows.Forms;
using App.Text;
using AudioCore;

namespace recorder
{
    public partial class FormSettings : Form
    {
        private bool enable_always_show_front;

        public FormSettings()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Settingsフォームの表示
        /// </summary>
        private void ReadSetting()
        {
            AudioSettings settings = AudioSettings.Instance();
            // Stored values become SelectedIndex directly, so they must fit each list (5 quality,
            // 11 sample rate, 2 channel, 14 codec items); an index outside -1 to count-1 throws
            // ArgumentOutOfRangeException.
            comboBoxAudioQuality.SelectedIndex = settings.GetAudioQuality();
            comboBoxSampleRate.SelectedIndex = settings.GetSampleRateIndex();
            comboBoxChannnel.SelectedIndex = settings.GetChannelIndex();
            comboBoxCodec.SelectedIndex = settings.GetAudioCodec();

            checkBoxEchoCancel.Checked = settings.GetEchoCancel();
            checkBoxAacProQuality.Checked = settings.GetAacProQuality();
            checkBoxAlwaysShowFront.Checked = settings.GetAlwaysShowFront();
            // Trim is set after always-show-front, so a stored trim of true raises CheckedChanged
            // and turns always-show-front on even if it was stored off.
            checkBoxSilenceTrim.Checked = settings.GetSilenceTrim();
            checkBoxNoiseCancel.Checked = settings.GetNoiseCancel();
            checkBox_SilenceRecording.Checked = settings.GetSilenceRecording();
        }

        /// <summary>
        /// Settingsフォームの値保存
        /// </summary>
        private void SaveSetting()
        {
            AudioSettings settings = AudioSettings.Instance();
            // Indices are saved as list positions, so reordering designer items changes what
            // stored values mean.
            settings.SetAudioQuality(comboBoxAudioQuality.SelectedIndex);
            settings.SetSampleRateIndex(comboBoxSampleRate.SelectedIndex);
            settings.SetChannelIndex(comboBoxChannnel.SelectedIndex);
            settings.SetAudioCodec(comboBoxCodec.SelectedIndex);

            settings.SetEchoCancel(checkBoxEchoCancel.Checked);
            settings.SetAacProQuality(checkBoxAacProQuality.Checked);
            settings.SetAlwaysShowFront(checkBoxAlwaysShowFront.Checked);
            settings.SetSilenceTrim(checkBoxSilenceTrim.Checked);
            settings.SetNoiseCancel(checkBoxNoiseCancel.Checked);
            settings.SetSilenceRecording(checkBox_SilenceRecording.Checked);
        }

        /// <summary>
        /// 設定ダイアログが表示された時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormSettings_Load(object sender, EventArgs e)
        {
            ReadSetting();
            enable_always_show_front = checkBoxAlwaysShowFront.Checked;
        }

        /// <summary>
        /// 設定変更処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonSave_Clicked(object sender, EventArgs e)
        {
            // buttonSave has no DialogResult, so Close is what ends the dialog.
            SaveSetting();
            this.Close();
        }

        //キャンセルボタン時
        private void buttonCancel_Clicked(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// デフォルト
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonDefault_Click(object sender, EventArgs e)
        {
            // Only the controls are reset; AudioSettings is untouched until save.
            defaultSetting();

            enable_always_show_front = checkBoxAlwaysShowFront.Checked;
        }
        /// <summary>
        /// デフォルト
        /// </summary>
        private void defaultSetting()
        {
            comboBoxAudioQuality.SelectedIndex = 0; //音質
            comboBoxSampleRate.SelectedIndex = 8; //サンプリング周波数
            comboBoxChannnel.SelectedIndex = 1; //チャンネル
            comboBoxCodec.SelectedIndex = 8; //録音形式

            checkBoxEchoCancel.Checked = true;
            checkBoxAacProQuality.Checked = false;
            checkBoxAlwaysShowFront.Checked = false;
            // Clearing trim after always-show-front cannot re-check it, since the CheckedChanged
            // coupling acts only when trim becomes checked.
            checkBoxSilenceTrim.Checked = false;
            checkBoxNoiseCancel.Checked = true;
            checkBox_SilenceRecording.Checked = false;
        }

        /// <summary>
        /// 録音終了後のトリミングにチェックが入ったら、連動する項目にもチェックを入れる
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBoxSilenceTrim_CheckedChanged(object sender, EventArgs e)
        {
            // This also runs when code sets Checked, as in ReadSetting; unchecking trim leaves
            // always-show-front as it is.
            if (checkBoxSilenceTrim.Checked)
            {
                checkBoxAlwaysShowFront.Checked = true;
            }
        }

        /// <summary>
        /// 選ばれている録音形式で使えない場合は、警告を出してチェックを外す
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBoxAacProQualityWarning_Clicked(object sender, EventArgs e)
        {
            // The codec test runs only with premium access. Click is raised after the box has
            // toggled and its state isn't examined, so the message and clearing also happen on a
            // click that unchecks it.
            if (AudioSettings.Instance().HasPremiumAccess())
            {
                int codec = comboBoxCodec.SelectedIndex;
                // These constants are compared with SelectedIndex, so they are positions in
                // comboBoxCodec's list.
                if (codec == AudioSettings.mi_AAC || codec == AudioSettings.mi_ALAC)
                {
                    string title = AudioSettings.Instance().GetApplicationTitle();
                    MessageBox.Show(AudioSettings.Instance().GetLocalizedString(StringTable.TableString581()), title, MessageBoxButtons.OK, MessageBoxIcon.Information);

                    checkBoxAacProQuality.Checked = false;
                }
            }
        }

        private void checkBoxAlwaysShowFront_Clicked(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 選ばれている録音形式で使えない場合は、警告を出してチェックを外す
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBoxSilenceTrim_Clicked(object sender, EventArgs e)
        {
            // A click on trim has already raised CheckedChanged, which may have just checked
            // always-show-front, so both boxes are cleared here.
            if (AudioSettings.Instance().HasPremiumAccess())
            {
                int codec = comboBoxCodec.SelectedIndex;
                if (codec == AudioSettings.mi_AAC || codec == AudioSettings.mi_ALAC)
                {
                    string title = AudioSettings.Instance().GetApplicationTitle();
                    MessageBox.Show(AudioSettings.Instance().GetLocalizedString(StringTable.TableString581()), title, MessageBoxButtons.OK, MessageBoxIcon.Information);

                    checkBoxAlwaysShowFront.Checked = false;
                    checkBoxSilenceTrim.Checked = false;
                }
            }
        }

        /// <summary>
        /// ホットキー設定ダイアログ表示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonHotKey_Click(object sender, EventArgs e)
        {
            // FormSettingHotKey saves to AudioSettings on its own OK, so those keys stand even if
            // this dialog is then cancelled. Its result is ignored, and Dispose is needed because
            // modal forms are not disposed on close.
            FormSettingHotKey formSettingHotKey = new FormSettingHotKey();

            formSettingHotKey.ShowDialog();
            formSettingHotKey.Dispose();

            return;
        }
    }
}
