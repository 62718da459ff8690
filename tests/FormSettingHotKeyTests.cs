using System;
using System.Linq;
using System.Windows.Forms;
using recorder;
using Xunit;

// FormSettingHotKey and its key-capture dialog FormHotkey, driven through their own handlers.
public class FormSettingHotKeyTests : IDisposable
{
    readonly SavedSettings saved = new SavedSettings();
    FormSettingHotKey form;

    public void Dispose()
    {
        form?.Dispose();
        saved.Dispose();
    }

    void Open()
    {
        form?.Dispose();
        form = new FormSettingHotKey();
        form.Show();
        Application.DoEvents();
    }

    string RecordStart => ((TextBox)Ui.Get(form, "TextBoxRecordStart")).Text;

    // Clicks Change for "start recording", presses `key` in FormHotkey and answers `answer`; returns what FormHotkey showed.
    string Change(Keys key, DialogResult answer)
    {
        // Stays null if FormHotkey never appears, so the caller's assertion fails instead of
        // waiting.
        string shown = null;
        var timer = new Timer { Interval = 100 };
        timer.Tick += (s, e) =>
        {
            // FormHotkey is modal inside the Change handler, so this tick runs from its message
            // loop.
            FormHotkey dialog = Application.OpenForms.OfType<FormHotkey>().FirstOrDefault();
            if (dialog == null) return;
            timer.Stop();
            Ui.Call(dialog, "textBoxHotkey_KeyDown", null, new KeyEventArgs(key));
            shown = ((TextBox)Ui.Get(dialog, "textBoxHotkey")).Text;
            ((Button)Ui.Get(dialog, answer == DialogResult.OK ? "buttonOK" : "buttonCancel")).PerformClick();
        };
        timer.Start();
        Ui.Call(form, "ButtonRecordStartChange_Click", null, EventArgs.Empty);
        return shown;
    }

    [Fact]
    public void Change_TakesCtrlShiftR_OkSavesWithTheMessage_ReopenShowsIt()
    {
        Open();
        Assert.Equal("Ctrl+Shift+R", Change(Keys.Control | Keys.Shift | Keys.R, DialogResult.OK));
        // The text box holds the Keys value's own flag text, unlike the "Ctrl+Shift+R" form
        // FormHotkey shows.
        Assert.Equal("R, Shift, Control", RecordStart);
        // Saving shows a confirmation box. It is closed with OK so the handler can return.
        var seen = Ui.CloseNextModal();
        Ui.Call(form, "buttonSave_Clicked", null, EventArgs.Empty);
        Assert.Equal("PriteBex|OK", seen());
        Open();
        Assert.Equal("R, Shift, Control", RecordStart);
    }

    [Fact]
    public void Change_ThenCancel_KeepsTheOldKey()
    {
        Open();
        string before = RecordStart;
        Assert.Equal("F7", Change(Keys.F7, DialogResult.Cancel));
        Assert.Equal(before, RecordStart);
    }

    [Fact]
    public void Default_RestoresTheDefaultKeys()
    {
        // A non-default key is set first so that the Default button's effect is visible.
        Ui.Call(SavedSettings.Audio, "SetHotKeyMarkAdd", Keys.F7);
        Open();
        Assert.Equal("F7", ((TextBox)Ui.Get(form, "TextBoxMarkAdd")).Text);
        Ui.Call(form, "ButtonDefault_Click", null, EventArgs.Empty);
        Assert.Equal("M, Control, Alt", ((TextBox)Ui.Get(form, "TextBoxMarkAdd")).Text);
        Assert.Equal("R, Control, Alt", RecordStart);
    }
}
