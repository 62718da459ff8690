using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AudioCore;
using recorder;
using Xunit;

// The schedule store in a scratch application data folder (Mono reads XDG_CONFIG_HOME on each call).
public class ScheduleScratch : IDisposable
{
    /// <summary>
    /// The field initialiser runs before the constructor changes the variable, so this keeps the
    /// caller's value for Dispose to put back.
    /// </summary>
    readonly string before = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
    /// <summary>
    /// A new GUID per test instance keeps each test's store apart. The folder is deleted only if
    /// something created it.
    /// </summary>
    public readonly string Dir = Path.Combine(Path.GetTempPath(), "sched_" + Guid.NewGuid().ToString("N"));

    public ScheduleScratch() => Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Dir);

    public virtual void Dispose()
    {
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", before);
        if (Directory.Exists(Dir)) Directory.Delete(Dir, true);
    }

    /// <summary>
    /// Id 0 makes the store insert and fill in a new id on the item. A nonzero id updates that
    /// record and keeps its id.
    /// </summary>
    internal static ScheduleRecord Save(int kind, int days, string message, int id = 0)
    {
        var item = new ScheduleRecord { Id = id, Kind = kind, Days = days, DateTo = new DateTime(2030, 5, 31), TimeFrom = TimeSpan.FromHours(9), TimeTo = TimeSpan.FromHours(10), Message = message, Folder = "/rec/" };
        var store = new ScheduleStore();
        Assert.Equal(0, store.Open());
        store.fSave(item);
        store.Close();
        return item;
    }

    internal static ScheduleRecord[] Stored()
    {
        var store = new ScheduleStore();
        store.Open();
        var list = store.fcGetList().ToArray();
        store.Close();
        return list;
    }
}

public class FormScheduleManagerTests : ScheduleScratch
{
    readonly FormScheduleManager form = new FormScheduleManager();
    ListView Rows => (ListView)Ui.Get(form, "lv_schedule_list");

    void Open() { form.Show(); Application.DoEvents(); }

    public override void Dispose() { form.Dispose(); base.Dispose(); }

    // Runs a handler; an editor it opens saves after `change` (its OK). Returns whether one opened.
    bool ThroughEditor(string handler, Action<FormScheduleEdit> change)
    {
        bool seen = false;
        // A Forms timer also ticks inside the modal loop the handler enters, so it must start
        // before the call that blocks. It stops itself first so one editor is not handled twice.
        var timer = new Timer { Interval = 100 };
        timer.Tick += (s, e) =>
        {
            var dlg = Application.OpenForms.OfType<FormScheduleEdit>().FirstOrDefault(f => f.Modal);
            if (dlg != null)
            {
                timer.Stop();
                seen = true;
                change(dlg);
                Ui.Call(dlg, "btn_ok_Click", null, EventArgs.Empty);
                // Setting DialogResult ends the modal loop and lets the handler below return.
                dlg.DialogResult = DialogResult.OK;
            }
        };
        timer.Start();
        // If no editor opens, the handler returns at once and the timer is disposed without
        // ticking into one, giving false.
        Ui.Call(form, handler, null, EventArgs.Empty);
        timer.Dispose();
        return seen;
    }

    [Fact]
    public void MainMenu_OpensTheScheduleManager()
    {
        using (var main = new FormMain())
        {
            main.Show();
            // Armed before the click, because the menu item opens the manager modally and the
            // click returns only after it closes.
            var seen = Ui.CloseNextModal(DialogResult.Cancel);
            ((ToolStripItem)Ui.Get(main, "scheduleManagerMenuItem")).PerformClick();
            Assert.StartsWith("Schedule Manager|", seen());
        }
    }

    [Fact]
    public void Store_GivesIdOnInsert_UpdateKeepsId_DeleteOfMissingIdKeepsTheRest()
    {
        var a = Save(1, 0x7F, "a");
        var b = Save(2, 0x22, "b");
        Assert.True(a.Id > 0 && b.Id > a.Id);
        Assert.Equal(a.Id, Save(0, 1, "a2", a.Id).Id);
        var store = new ScheduleStore();
        store.Open();
        Assert.Equal("a2", store.fcGet(a.Id).Message);
        store.fDelete(b.Id + 100);
        store.Close();
        Assert.Equal(new[] { "a2", "b" }, Stored().Select(r => r.Message));
    }

    [Fact]
    public void Store_OpenFails_WhenItsFolderCannotBeMade()
    {
        Directory.CreateDirectory(Dir);
        // A plain file where the store's folder would go stops that folder being made. The manager
        // must then show an empty list.
        File.WriteAllText(Path.Combine(Dir, "PriteBex"), "");
        Assert.NotEqual(0, new ScheduleStore().Open());
        Open();
        Assert.Empty(Rows.Items);
    }

    [Fact]
    public void Load_ShowsEachScheduleInOneRow()
    {
        var b = Save(2, 0x22, "weekly");
        Open();
        var row = Rows.Items.Cast<ListViewItem>().Single();
        Assert.Equal(b.Id, row.Tag);
        // Days 0x22 show as "Mon Fri", and the times show as HH:mm joined by a dash.
        Assert.Equal(new[] { b.Id.ToString(), "weekly", new DateTime(2030, 5, 31).ToShortDateString(), "09:00-10:00", "Mon Fri", "/rec/" },
            row.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(c => c.Text));
    }

    [Fact]
    public void Add_SavesWhatTheEditorHolds()
    {
        Open();
        Assert.True(ThroughEditor("btn_add_Click", dlg => ((TextBox)Ui.Get(dlg, "txt_message")).Text = "new"));
        Assert.Equal("new", Rows.Items.Cast<ListViewItem>().Single().SubItems[1].Text);
    }

    [Fact]
    public void Edit_ChangesTheSelectedRow_AndDoesNothingWithoutSelection()
    {
        Save(1, 0x7F, "a");
        var b = Save(2, 0x22, "b");
        Open();
        Assert.False(ThroughEditor("btn_modify_Click", dlg => { }));
        // Rows follow insertion order, so row 1 is schedule b.
        Rows.Items[1].Selected = true;
        // 11.5 hours after midnight gives an end time of 11:30.
        Assert.True(ThroughEditor("btn_modify_Click", dlg => ((DateTimePicker)Ui.Get(dlg, "dtm_time_to")).Value = DateTime.Today.AddHours(11.5)));
        Assert.Equal("09:00-11:30", Rows.Items[1].SubItems[3].Text);
        Assert.Equal(b.Id, Rows.Items[1].Tag);
        Assert.Equal(2, Rows.Items.Count);
    }

    [Fact]
    public void Delete_RemovesTheSelectedRow_AndTheCloseEntryClosesKeepingTheRest()
    {
        var a = Save(1, 0x7F, "a");
        Save(2, 0x22, "b");
        Open();
        Rows.Items[1].Selected = true;
        Ui.Call(form, "btn_delete_Click", null, EventArgs.Empty);
        Assert.Equal(a.Id, Rows.Items.Cast<ListViewItem>().Single().Tag);
        Ui.Call(form, "close_Click", null, EventArgs.Empty);
        Assert.True(form.IsDisposed);
        Assert.Equal(a.Id, Stored().Single().Id);
    }
}
