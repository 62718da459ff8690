/*
 * Lets the user edit five application hot keys as a working copy held in the form's Keys fields.
 * On load, the fields are filled from the AudioSettings singleton and shown in the read-only text
 * boxes. Each change button opens a FormHotkey dialog seeded with the current key and keeps its
 * result only on OK. The default button swaps in AudioSettings' default keys, but only in the
 * fields. Nothing reaches AudioSettings until OK runs SaveSetting, so closing with the cancel
 * button, whose DialogResult is Cancel, drops every edit.
 */
using System;
using System.Windows.Forms;
using App.Text;
using AudioCore;

namespace recorder
{
    public partial class FormSettingHotKey : Form
    {
        /// <summary>
        /// Working copies of the keys; every handler reads and writes these rather than the text
        /// boxes, and they may differ from AudioSettings between load and save.
        /// </summary>
        private Keys key_from_record_start;
        private Keys key_from_record_pause;
        private Keys key_from_next_chapter;
        private Keys key_from_prev_chapter;
        private Keys key_from_mark_add;

        public FormSettingHotKey()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Settingsフォームの表示
        /// </summary>
        private void ShowHotKeys()
        {
            // The text boxes are read-only, so their text changes only here, and all five are
            // rewritten even when one key changed. Keys is a flags enum, so a combination such as
            // Keys.Control | Keys.F5 shows as "F5, Control".
            TextBoxRecordStart.Text = key_from_record_start.ToString();
            TextBoxRecordPause.Text = key_from_record_pause.ToString();
            TextBoxNextChapter.Text = key_from_next_chapter.ToString();
            TextBoxPrevChapter.Text = key_from_prev_chapter.ToString();
            TextBoxMarkAdd.Text = key_from_mark_add.ToString();
        }
        private void LoadHotKeys()
        {
            key_from_record_start = AudioSettings.Instance().GetHotKeyRecordStart();
            key_from_record_pause = AudioSettings.Instance().GetHotKeyRecordPause();
            key_from_next_chapter = AudioSettings.Instance().GetHotKeyNextChapter();
            key_from_prev_chapter = AudioSettings.Instance().GetHotKeyPrevChapter();
            key_from_mark_add = AudioSettings.Instance().GetHotKeyMarkAdd();
        }

        /// <summary>
        /// Settingsフォームの値保存
        /// </summary>
        private void SaveSetting()
        {
            // All five keys are written back, including untouched ones, which are stored again
            // with the values loaded at open.
            AudioSettings.Instance().SetHotKeyRecordStart(key_from_record_start);
            AudioSettings.Instance().SetHotKeyRecordPause(key_from_record_pause);
            AudioSettings.Instance().SetHotKeyNextChapter(key_from_next_chapter);
            AudioSettings.Instance().SetHotKeyPrevChapter(key_from_prev_chapter);
            AudioSettings.Instance().SetHotKeyMarkAdd(key_from_mark_add);
        }


        /// <summary>
        /// 設定ダイアログが表示された時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormSettingHotKey_Load(object sender, EventArgs e)
        {
            // Load must come before show, because the boxes render the fields, which hold
            // Keys.None until this runs.
            LoadHotKeys();
            ShowHotKeys();
        }

        /// <summary>
        /// 設定変更処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonSave_Clicked(object sender, EventArgs e)
        {
            // Settings are written before the message is shown. Assigning DialogResult OK is what
            // closes the modal dialog, so the message appears while this form is still open.
            SaveSetting();
            string strMessage = AudioSettings.Instance().GetLocalizedString(StringTable.TableString557());
            AudioSettings.Instance().ShowMessage(strMessage);
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// デフォルト
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonDefault_Click(object sender, EventArgs e)
        {
            // Only the working fields change here; the defaults reach AudioSettings only if OK is
            // pressed afterwards.
            key_from_record_start = AudioSettings.DefaultHotKeyRecordStart;
            key_from_record_pause = AudioSettings.DefaultHotKeyRecordPause;
            key_from_next_chapter = AudioSettings.DefaultHotKeyNextChapter;
            key_from_prev_chapter = AudioSettings.DefaultHotKeyPrevChapter;
            key_from_mark_add = AudioSettings.DefaultHotKeyMarkAdd;
            ShowHotKeys();
        }

        // キャンセルボタン時
        private void buttonCancel_Clicked(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 録音開始ホットキーの設定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonRecordStartChange_Click(object sender, EventArgs e)
        {
            // The picker is seeded with the current key. On any result other than OK, the field is
            // left as it was. Dispose is called because a form shown with ShowDialog is not
            // disposed when it closes.
            FormHotkey dialog = new FormHotkey();
            dialog.SelectedKeys = key_from_record_start;

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                key_from_record_start = dialog.SelectedKeys;
                ShowHotKeys();
            }
            dialog.Dispose();
        }

        /// <summary>
        /// 録音一時停止ホットキーの設定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonRecordPauseChange_Click(object sender, EventArgs e)
        {
            // Same seed, OK-only update and dispose sequence as the record-start button, applied
            // to the pause key.
            FormHotkey dialog = new FormHotkey();
            dialog.SelectedKeys = key_from_record_pause;

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                key_from_record_pause = dialog.SelectedKeys;
                ShowHotKeys();
            }
            dialog.Dispose();
        }

        /// <summary>
        /// チャプター移動(進む)ホットキーの設定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonNextChapter_Click(object sender, EventArgs e)
        {
            // Same sequence as the record-start button, applied to the next-chapter key.
            FormHotkey dialog = new FormHotkey();
            dialog.SelectedKeys = key_from_next_chapter;

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                key_from_next_chapter = dialog.SelectedKeys;
                ShowHotKeys();
            }
            dialog.Dispose();
        }

        /// <summary>
        /// チャプター移動(戻る)ホットキーの設定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonPrevChapterChange_Click(object sender, EventArgs e)
        {
            // Same sequence, applied to the previous-chapter key.
            FormHotkey dialog = new FormHotkey();
            dialog.SelectedKeys = key_from_prev_chapter;

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                key_from_prev_chapter = dialog.SelectedKeys;
                ShowHotKeys();
            }
            dialog.Dispose();
        }

        /// <summary>
        /// マーク追加ホットキーの設定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonMarkAdd_Click(object sender, EventArgs e)
        {
            // Same sequence, applied to the mark-add key.
            FormHotkey dialog = new FormHotkey();
            dialog.SelectedKeys = key_from_mark_add;

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                key_from_mark_add = dialog.SelectedKeys;
                ShowHotKeys();
            }
            dialog.Dispose();
        }
    }
}
