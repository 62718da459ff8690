using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using ObreLor;
using recorder;
using Xunit;

// FormAudioEditor driven through its own menus and handlers, one test a job.
public class FormAudioEditorTests : IDisposable
{
    readonly FormAudioEditor form = new FormAudioEditor();
    UserControlSolteTroEditor Editor => (UserControlSolteTroEditor)Ui.Get(form, "audioEditor");

    public FormAudioEditorTests()
    {
        form.Show();
        Application.DoEvents();
    }

    public void Dispose()
    {
        Editor.ClearCache();
        form.Dispose();
    }

    TextBox Box(string name) => (TextBox)Ui.Get(form, name);

    // Start End Position Total, as the range fields show them.
    string Range() => $"{Box("textStart").Text} {Box("textEnd").Text} {Box("textPosition").Text} {Box("textTotal").Text}";

    // Clicks the menu item (choosing `file` in the file dialog it opens) and waits for the range fields to show `expected`.
    void Click(string item, string expected = null, string file = null, string dialog = "openFileDialog")
    {
        if (file != null)
        {
            ((FileDialog)Ui.Get(form, dialog)).FileName = file;
            Ui.CloseNextModal(DialogResult.OK);
        }
        ((ToolStripItem)Ui.Get(form, item)).PerformClick();
        if (expected == null) return;
        // The timeout is swallowed so that the next assert reports the actual field text instead
        // of a timeout.
        try { Ui.Pump(() => Range() == expected, 30); } catch (TimeoutException) { }
        Assert.Equal(expected, Range());
    }

    /// <summary>
    /// 30 % and 70 % of 3 s give 0.900 and 2.100; the position starts at the selection's start.
    /// </summary>
    void Open() => Click("openMenuItem", "0.900 2.100 0.900 3.000", Ui.Tone(3));

    double Position() => double.Parse(Box("textPosition").Text);

    [Fact]
    public void FileOpen_ShowsTheTotalAndThe30To70Selection() => Open();

    [Fact]
    public void TypedRange_MovesTheSelection_AndLettersAreRefused()
    {
        Open();
        Box("textStart").Text = "1";
        Box("textEnd").Text = "2";
        Box("textPosition").Text = "1.5";
        Assert.Equal("1.000", Box("textLength").Text);
        // 1 s, 2 s and 1.5 s at 44100 Hz give 44100, 88200 and 66150 frames.
        Assert.Equal((44100ul, 88200ul, 66150ul), (Editor.BeginPosition, Editor.EndPosition, Editor.GetCurrentPosition()));
        foreach (string field in new[] { "textStart", "textEnd", "textLength", "textPosition" })
        {
            var letter = new KeyPressEventArgs('a');
            var digit = new KeyPressEventArgs('5');
            Ui.Call(form, field + "_KeyPress", Box(field), letter);
            Ui.Call(form, field + "_KeyPress", Box(field), digit);
            Assert.True(letter.Handled && !digit.Handled, field);
        }
    }

    [Fact]
    public void ContextMenu_CutCopyPasteAndInsertFile()
    {
        Open();
        // The 1.2 s selection is removed: the total drops from 3.0 to 1.8 and the end collapses to
        // 0.900.
        Click("menuItemFirstAction", "0.900 0.900 0.900 1.800");
        Click("menuItemThirdAction", "0.900 2.100 0.900 3.000");
        Click("menuItemSecondAction", "0.900 2.100 0.900 3.000");
        // The same item again adds another 1.2 s, so 3.0 becomes 4.2.
        Click("menuItemThirdAction", "0.900 2.100 0.900 4.200");
        // Inserting a 1 s file gives 4.2 + 1.0 = 5.2.
        Click("menuItemOpenInto", "0.900 0.900 0.900 5.200", Ui.Tone(1));
    }

    [Fact]
    public void ContextMenu_PlayRangeMovesThePosition_StopHoldsIt()
    {
        Open();
        Click("menuItemRange");
        Ui.Pump(() => Position() > 1.2);
        Click("menuItemExport");
        Ui.Pump(() => !Editor.IsPlaying());
        double stopped = Position();
        var clock = Stopwatch.StartNew();
        // Half a second with the position unchanged shows that playback really stopped.
        Ui.Pump(() => clock.ElapsedMilliseconds > 500);
        Assert.Equal(stopped, Position());
        Assert.InRange(stopped, 1.2, 2.0);
    }

    [Fact]
    public void FileSave_WritesAFileOfTheEditedLength()
    {
        Open();
        Click("menuItemFirstAction", "0.900 0.900 0.900 1.800");
        bool saved = false;
        // Registered after opening so that only the save's notice (job 1000, result 0) counts.
        Editor.AddOperationCompletedHandler((s, e) => saved |= e.Width == 1000 && e.Height == 0);
        string path = Path.Combine(Ui.Scratch, $"saved_{Guid.NewGuid():N}.wav");
        Click("saveMenuItem", null, path, "saveFileDialog");
        Ui.Pump(() => saved);
        // 1.8 s × 44100 × 4 bytes = 317520 bytes of samples; the remainder must be a WAV header,
        // 44 bytes at least.
        Assert.InRange(new FileInfo(path).Length - 1.8 * 44100 * 4, 44, 200);
    }

    [Fact]
    public void Closing_StopsPlaybackAndRemovesTheCacheFile()
    {
        Open();
        UserControlSolteTroEditor editor = Editor;
        string cache = Ui.Run(editor.GetAudioInfoAsync());
        Assert.True(File.Exists(cache));
        Click("menuItemRange");
        Ui.Pump(() => editor.IsPlaying());
        Exception thrown = null;
        // Engine callbacks that arrive after the window is gone would surface here as unhandled
        // exceptions.
        UnhandledExceptionEventHandler seen = (s, e) => thrown = (Exception)e.ExceptionObject;
        AppDomain.CurrentDomain.UnhandledException += seen;
        form.Close(); // the window goes while the engine is still playing
        Ui.Pump(() => !File.Exists(cache) && !editor.IsPlaying());
        var clock = Stopwatch.StartNew();
        // A further 300 ms gives late callbacks time to fail.
        Ui.Pump(() => clock.ElapsedMilliseconds > 300);
        AppDomain.CurrentDomain.UnhandledException -= seen;
        Assert.Null(thrown);
    }
}
