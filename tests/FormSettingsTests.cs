using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Win32;
using recorder;
using Xunit;

// FormSettings driven through its own handlers; the program's registry settings are restored after each test.
public class FormSettingsTests : IDisposable
{
    readonly SavedSettings saved = new SavedSettings();
    FormSettings form;

    public void Dispose()
    {
        // The theory tests set this flag through the settings object. Resetting it keeps the next
        // test from starting with premium access.
        Ui.Call(SavedSettings.Audio, "ApplyFlag", 0);
        form?.Dispose();
        saved.Dispose();
    }

    FormSettings Open()
    {
        form?.Dispose();
        form = new FormSettings();
        form.Show();
        Application.DoEvents();
        return form;
    }

    int Index(string combo) => ((ComboBox)Ui.Get(form, combo)).SelectedIndex;
    CheckBox Box(string name) => (CheckBox)Ui.Get(form, name);
    void Click(string handler) => Ui.Call(form, handler, null, EventArgs.Empty);

    [Fact]
    public void MainMenu_OpensSettings_WhoseHotKeyButtonOpensTheHotKeys()
    {
        using (var main = new FormMain())
        {
            main.Show();
            // Armed before the click, because the menu item opens Settings modally and
            // PerformClick returns only after it closes.
            var seen = Ui.CloseNextModal(DialogResult.Cancel);
            ((ToolStripItem)Ui.Get(main, "settingsMenuItem")).PerformClick();
            Assert.StartsWith("Settings|", seen());
        }
        Open();
        var hotKeys = Ui.CloseNextModal(DialogResult.Cancel);
        Click("ButtonHotKey_Click");
        Assert.StartsWith("Hot keys|", hotKeys());
    }

    [Fact]
    public void FirstOpen_ShowsDefaults_SaveKeepsTheChanges()
    {
        // Removes every stored value so the form shows its first-run defaults.
        saved.Clear();
        Open();
        Assert.Equal((0, 8, 1, 8), (Index("comboBoxAudioQuality"), Index("comboBoxSampleRate"), Index("comboBoxChannnel"), Index("comboBoxCodec")));
        Assert.True(Box("checkBoxEchoCancel").Checked && Box("checkBoxNoiseCancel").Checked && !Box("checkBox_SilenceRecording").Checked);
        ((ComboBox)Ui.Get(form, "comboBoxSampleRate")).SelectedIndex = 7;
        ((ComboBox)Ui.Get(form, "comboBoxChannnel")).SelectedIndex = 0;
        ((ComboBox)Ui.Get(form, "comboBoxCodec")).SelectedIndex = 5;
        Box("checkBox_SilenceRecording").Checked = true;
        Box("checkBoxNoiseCancel").Checked = false;
        Click("buttonSave_Clicked");
        // Save closes and disposes the form itself. The reopened form reads the values back from
        // storage.
        Assert.True(form.IsDisposed);
        Open();
        Assert.Equal((7, 0, 5), (Index("comboBoxSampleRate"), Index("comboBoxChannnel"), Index("comboBoxCodec")));
        Assert.True(Box("checkBox_SilenceRecording").Checked && !Box("checkBoxNoiseCancel").Checked);
    }

    [Fact]
    public void Cancel_DiscardsTheChanges()
    {
        Open();
        bool before = Box("checkBoxEchoCancel").Checked;
        Box("checkBoxEchoCancel").Checked = !before;
        Click("buttonCancel_Clicked");
        Open();
        Assert.Equal(before, Box("checkBoxEchoCancel").Checked);
    }

    [Fact]
    public void Default_RestoresTheDefaults()
    {
        Ui.Call(SavedSettings.Audio, "SetSampleRateIndex", 2);
        Ui.Call(SavedSettings.Audio, "SetEchoCancel", false);
        Open();
        Assert.Equal(2, Index("comboBoxSampleRate"));
        Click("buttonDefault_Click");
        Assert.Equal(8, Index("comboBoxSampleRate"));
        Assert.True(Box("checkBoxEchoCancel").Checked);
    }

    [Fact]
    public void TickingSilenceTrim_TicksAlwaysOnTop()
    {
        Open();
        // Both boxes start unticked so the assertion shows that ticking trim alone ticks
        // always-on-top.
        Box("checkBoxSilenceTrim").Checked = false;
        Box("checkBoxAlwaysShowFront").Checked = false;
        Box("checkBoxSilenceTrim").Checked = true;
        Assert.True(Box("checkBoxAlwaysShowFront").Checked);
    }

    // The AAC/ALAC warning shows only with premium access and AAC or ALAC chosen as the format (not the saved one).
    [Theory]
    [InlineData(1, 6, true)]
    [InlineData(1, 5, true)]
    [InlineData(1, 8, false)]
    [InlineData(0, 6, false)]
    public void AacProQuality_WarnsAndUnticks_OnlyWithPremiumAndAacOrAlac(int premium, int codec, bool warns)
    {
        // The saved codec always differs from the one chosen below, so the outcome depends on the
        // combo's current choice.
        Ui.Call(SavedSettings.Audio, "SetAudioCodec", codec == 8 ? 6 : 8);
        Ui.Call(SavedSettings.Audio, "ApplyFlag", premium);
        Open();
        ((ComboBox)Ui.Get(form, "comboBoxCodec")).SelectedIndex = codec;
        Box("checkBoxAacProQuality").Checked = true;
        // Armed only when a warning is expected.
        var seen = warns ? Ui.CloseNextModal() : null;
        Click("checkBoxAacProQualityWarning_Clicked");
        Assert.Equal(!warns, Box("checkBoxAacProQuality").Checked);
        if (warns) Assert.StartsWith("PriteBex|", seen());
    }

    [Fact]
    public void SilenceTrim_WithPremiumAndAac_WarnsAndUnticksBoth()
    {
        // Saved codec 8 and chosen codec 6, as in the theory's warning case.
        Ui.Call(SavedSettings.Audio, "SetAudioCodec", 8);
        Ui.Call(SavedSettings.Audio, "ApplyFlag", 1);
        Open();
        ((ComboBox)Ui.Get(form, "comboBoxCodec")).SelectedIndex = 6;
        Box("checkBoxSilenceTrim").Checked = true;
        var seen = Ui.CloseNextModal();
        Click("checkBoxSilenceTrim_Clicked");
        Assert.StartsWith("PriteBex|", seen());
        Assert.False(Box("checkBoxSilenceTrim").Checked || Box("checkBoxAlwaysShowFront").Checked);
    }
}

// The values of the program's registry key (StringTable 40), put back as they were on Dispose.
sealed class SavedSettings : IDisposable
{
    const string Path = @"Software\PriteBex";
    readonly Dictionary<string, object> values = new Dictionary<string, object>();

    /// <summary>
    /// Reached by reflection through FormMain's assembly, so the tests call its setters by name.
    /// </summary>
    public static object Audio => typeof(FormMain).Assembly.GetType("AudioCore.AudioSettings").GetMethod("Instance").Invoke(null, null);

    public SavedSettings()
    {
        // CreateSubKey opens the key or creates it, so a machine with no saved settings gives an
        // empty snapshot.
        using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Path))
            foreach (string name in key.GetValueNames())
                values[name] = key.GetValue(name);
    }

    public void Clear()
    {
        using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Path))
            foreach (string name in key.GetValueNames())
                key.DeleteValue(name);
    }

    public void Dispose()
    {
        // Clearing first removes values the test added. The snapshot is then written back under
        // the same names.
        Clear();
        using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Path))
            foreach (var value in values)
                key.SetValue(value.Key, value.Value);
    }
}
