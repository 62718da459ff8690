using System;
using System.Linq;
using System.Windows.Forms;
using App.Text;
using AudioCore;
using recorder;
using Xunit;

public class FormScheduleEditTests : ScheduleScratch
{
    readonly FormScheduleEdit form = new FormScheduleEdit();

    T Get<T>(Form f, string name) => (T)Ui.Get(f, name);
    T Get<T>(string name) => Get<T>(form, name);

    void Open(Form f) { f.Show(); Application.DoEvents(); }

    public override void Dispose() { form.Dispose(); base.Dispose(); }

    [Fact]
    public void Load_NewOrMissingSchedule_GivesDefaultsAndTheNameList()
    {
        // No schedule has id 999 in the fresh store, so the form falls back to its defaults: hour
        // range, no end date, every day ticked, the output folder and the first action.
        form.ScheduleId = 999;
        Open(form);
        Assert.True(Get<RadioButton>("ck_hour_from_to").Checked);
        Assert.False(Get<DateTimePicker>("dtm_date_to").Visible);
        Assert.True(new[] { "ck_sun", "ck_mon", "ck_tue", "ck_wed", "ck_thu", "ck_fri", "ck_sat" }.All(d => Get<CheckBox>(d).Checked));
        Assert.Equal(AudioSettings.Instance().GetOutputDirectory(), Get<TextBox>("txt_path").Text);
        Assert.Equal(0, Get<ComboBox>("cb_basic_action").SelectedIndex);
        var names = Get<ComboBox>("lb_schedule");
        Assert.Equal(0, names.SelectedIndex);
        Assert.Equal(AudioSettings.Instance().GetLocalizedString(StringTable.TableString236()), names.Text);
    }

    [Fact]
    public void Ok_SavesTheSchedule_AndLoadReadsItBack()
    {
        Open(form);
        Get<RadioButton>("ck_week").Checked = true;
        // Leaving only Monday and Friday ticked must store 0x22. That is bits 1 and 5 with Sunday
        // as bit 0, matching the day order of this array.
        foreach (var d in new[] { "ck_sun", "ck_tue", "ck_wed", "ck_thu", "ck_sat" })
            Get<CheckBox>(d).Checked = false;
        Get<DateTimePicker>("dtm_date_to").Value = new DateTime(2030, 5, 31);
        Get<DateTimePicker>("dtm_time_from").Value = DateTime.Today.AddHours(9);
        Get<DateTimePicker>("dtm_time_to").Value = DateTime.Today.AddHours(10);
        Get<ComboBox>("cb_basic_action").SelectedIndex = 2;
        Get<TextBox>("txt_message").Text = "hello";
        Get<TextBox>("txt_path").Text = "/rec/";
        Ui.Call(form, "btn_ok_Click", null, EventArgs.Empty);

        var saved = Stored().Single();
        Assert.Equal((2, 0x22, new DateTime(2030, 5, 31), TimeSpan.FromHours(9), TimeSpan.FromHours(10), 2, "hello", "/rec/"),
            (saved.Kind, saved.Days, saved.DateTo, saved.TimeFrom, saved.TimeTo, saved.Action, saved.Message, saved.Folder));
        // The stored name is whatever the name list holds as its selected value when OK is
        // clicked.
        Assert.Equal(Get<ComboBox>("lb_schedule").SelectedValue, saved.Name);

        // A second form loads the saved id, so the values must come back from the store and not
        // from the first form's controls.
        using (var again = new FormScheduleEdit { ScheduleId = saved.Id })
        {
            Open(again);
            Assert.True(Get<RadioButton>(again, "ck_week").Checked);
            Assert.True(Get<DateTimePicker>(again, "dtm_date_to").Visible);
            Assert.True(Get<CheckBox>(again, "ck_fri").Checked && !Get<CheckBox>(again, "ck_sun").Checked);
            Assert.Equal("10:00", Get<DateTimePicker>(again, "dtm_time_to").Value.ToString("HH:mm"));
            Assert.Equal("hello", Get<TextBox>(again, "txt_message").Text);
        }
    }
}
