using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using ObreLor;
using Xunit;

// The editor control hosted in a form the way FormAudioEditor hosts it, driven through its public jobs.
public class EditorTests : IDisposable
{
    /// <summary>
    /// Three seconds of frames at 44100 Hz is 132300; the cut and selection expectations below are
    /// derived from it.
    /// </summary>
    const ulong Rate = 44100, Three = 3 * Rate;
    readonly Form host = new Form();
    readonly UserControlSolteTroEditor editor = new UserControlSolteTroEditor();
    readonly List<string> events = new List<string>();
    readonly List<(int job, int hr)> notices = new List<(int, int)>();

    public EditorTests()
    {
        editor.Dock = DockStyle.Fill;
        host.Controls.Add(editor);
        host.Show();
        // Lets the shown form process its pending messages before the tests start driving the
        // editor.
        Application.DoEvents();
        editor.AddTotalChangedHandler((s, e) => events.Add("total"));
        editor.AddSelectionChangedHandler((s, e) => events.Add("selection"));
        // Each completion notice carries the job code in Width and the job's result in Height, so
        // tests match (job, result) pairs.
        editor.AddOperationCompletedHandler((s, e) => notices.Add((e.Width, e.Height)));
    }

    public void Dispose()
    {
        // Clears the editor's cache before the form goes, so each test starts without the previous
        // test's cache file.
        editor.ClearCache();
        host.Dispose();
    }

    int Run(Task<int> job) => Ui.Run(job);

    int Import(double seconds = 3, int frequency = 440) => Run(editor.LoadFileAsync(Ui.Tone(seconds, frequency)));

    // Peak of the left channel in the engine's cache file, frames [from, to).
    double Peak(ulong from, ulong to)
    {
        byte[] pcm = File.ReadAllBytes(Ui.Run(editor.GetLocalCacheFileAsync()));
        int peak = 0;
        for (ulong i = from; i < to; i++)
            peak = Math.Max(peak, Math.Abs((int)BitConverter.ToInt16(pcm, (int)(i * 4))));
        return peak / 32768.0;
    }

    [Fact]
    public void Import_LoadsSamplesSelects30To70AndRaisesEvents()
    {
        Assert.Equal(0, Import());
        Assert.Equal(Three, editor.AudioSamples);
        Assert.Equal(44100, editor.AudioSampleRate);
        Assert.Equal(3000.0, editor.AudioLengthMs, 3);
        Assert.True(editor.Selected);
        // The import selects 30 % to 70 %, truncated: 39690 to 92610 frames.
        Assert.Equal((ulong)(Three * 0.3), editor.BeginPosition);
        Assert.Equal((ulong)(Three * 0.7), editor.EndPosition);
        Assert.Contains("total", events);
        Assert.Contains("selection", events);
        // Import's notice, with result 0.
        Assert.Contains((1003, 0), notices);
        // A mono source keeps its level (ffmpeg's sine has amplitude 1/8).
        Assert.Equal(0, Run(editor.LoadFileAsync(Ui.Tone(1, 880, 1))));
        // One second at 44100 Hz is frames 0 to 44100.
        Assert.Equal(0.125, Peak(0, Rate), 3);
    }

    [Fact]
    public void Import_MissingFile_IsRefused()
    {
        int hr = Run(editor.LoadFileAsync("/nonexistent/missing.wav"));
        Assert.NotEqual(0, hr);
        // A failed import still notifies, with the same nonzero result that the job returned.
        Assert.Contains((1003, hr), notices);
        Assert.Equal(0ul, editor.AudioSamples);
    }

    [Fact]
    public void RestoreFromPcmFile_RestoresTheEngineCacheFile()
    {
        Import();
        string copy = Path.GetTempFileName();
        // Copied out because the next import replaces the cache file.
        File.Copy(Ui.Run(editor.GetLocalCacheFileAsync()), copy, true);
        Import(1);
        Assert.Equal(Rate, editor.AudioSamples);
        Assert.Equal(0, Run(editor.RestoreFromPcmFileAsync(copy)));
        Assert.Equal(Three, editor.AudioSamples);
        Assert.Contains((1004, 0), notices);
    }

    [Fact]
    public void SaveExportAndExportRange_WriteFilesOfTheRightLength()
    {
        Import();
        string whole = Path.Combine(Ui.Scratch, "whole.wav"), mp3 = Path.Combine(Ui.Scratch, "whole.mp3"), part = Path.Combine(Ui.Scratch, "part.wav");
        Assert.Equal(0, Run(editor.SaveFileAsync(whole)));
        Assert.Equal(0, Run(editor.ExportAudioAsync(mp3)));
        // [Rate, 2·Rate) is exactly one second of frames; equal bounds are an empty range and must
        // fail.
        Assert.Equal(0, Run(editor.ExportRangeAsync(part, Rate, 2 * Rate)));
        Assert.NotEqual(0, Run(editor.ExportRangeAsync(part, Rate, Rate)));
        Assert.Contains((1005, 0), notices);
        Run(editor.LoadFileAsync(part));
        Assert.Equal(Rate, editor.AudioSamples);
        Run(editor.LoadFileAsync(whole));
        Assert.Equal(Three, editor.AudioSamples);
        Run(editor.LoadFileAsync(mp3));
        // MP3 encoding can add padding frames, so up to a tenth of a second extra is allowed.
        Assert.InRange((double)editor.AudioSamples, Three, Three + 0.1 * Rate);
    }

    [Fact]
    public void UndoAndRedo_RestoreTheEdit()
    {
        Import();
        Run(editor.CutAsync());
        // 132300 − 92610 + 39690 = 79380 frames remain after cutting the default selection.
        Assert.Equal(Three - (ulong)(Three * 0.7) + (ulong)(Three * 0.3), editor.AudioSamples);
        Assert.True(editor.CanUndo());
        Assert.Equal(0, Run(editor.UndoAsync()));
        Assert.Equal(Three, editor.AudioSamples);
        Assert.True(editor.CanRedo());
        // ReloadAsync is the redo step here; it brings the cut back, so the length drops again.
        Assert.Equal(0, Run(editor.ReloadAsync()));
        Assert.True(editor.AudioSamples < Three);
        Assert.Contains((1001, 0), notices);
        Assert.Contains((1002, 0), notices);
    }

    [Fact]
    public void UndoAndRedo_WithNothingToDo_ReturnMinusOneAndNotify()
    {
        Import();
        // Right after an import there is no edit history, so both jobs return -1 and still notify.
        Assert.Equal(-1, Run(editor.UndoAsync()));
        Assert.Equal(-1, Run(editor.ReloadAsync()));
        Assert.Contains((1001, -1), notices);
        Assert.Contains((1002, -1), notices);
    }

    [Fact]
    public void CutCopyPasteDelete_ChangeSamplesAndSelection()
    {
        Import();
        // Captured before editing, because the cut moves the end of the selection.
        ulong begin = editor.BeginPosition, length = editor.EndPosition - begin;
        Assert.Equal(0, Run(editor.CopyAsync()));
        Assert.True(editor.CanPaste());
        Assert.Equal(Three, editor.AudioSamples);
        Assert.Equal(0, Run(editor.CutAsync()));
        Assert.Equal(Three - length, editor.AudioSamples);
        // After a cut the selection collapses onto its start.
        Assert.Equal(begin, editor.EndPosition);
        Assert.Equal(0, Run(editor.PasteAsync()));
        Assert.Equal(Three, editor.AudioSamples);
        // The paste lands at the old start and the selection covers the pasted frames.
        Assert.Equal(begin + length, editor.EndPosition);
        Assert.Equal(0, Run(editor.DeleteAsync()));
        Assert.Equal(Three - length, editor.AudioSamples);
    }

    [Fact]
    public void CutCopyDelete_WithoutSelection_ChangeNothing()
    {
        Import();
        // With no selection, none of the three jobs may record an edit or fill the clipboard.
        editor.Selected = false;
        Run(editor.CopyAsync());
        Run(editor.CutAsync());
        Run(editor.DeleteAsync());
        Assert.False(editor.CanPaste());
        Assert.False(editor.CanUndo());
        Assert.Equal(Three, editor.AudioSamples);
    }

    [Fact]
    public void InsertFileAndSilence_AtTheCursor()
    {
        Import();
        // Cursor at frame 0, so the inserts go at the front.
        editor.BeginPosition = 0;
        Assert.Equal(0, Run(editor.InsertAtCursorAsync(Ui.Tone(1))));
        Assert.Equal(Three + Rate, editor.AudioSamples);
        Assert.Equal(0, Run(editor.InsertSilenceAsync(0.5)));
        Assert.Equal(Three + Rate + Rate / 2, editor.AudioSamples);
        // The selection then covers exactly the inserted half second, 22050 frames, which must be
        // silent.
        Assert.Equal(Rate / 2, editor.EndPosition - editor.BeginPosition);
        Assert.Equal(0.0, Peak(editor.BeginPosition, editor.EndPosition));
    }

    [Fact]
    public void Filters_ChangeTheSelectedSamplesAsTheySay()
    {
        Import();
        ulong a = editor.BeginPosition, b = editor.EndPosition;
        double before = Peak(a, b);
        // −6.0206 dB is an amplitude factor of 0.5 (20·log10 0.5), so the peak roughly halves.
        Run(editor.SetVolumeAsync(-6.0206));
        Assert.InRange(Peak(a, b), before * 0.45, before * 0.55);
        // Frames before the selection must keep their level.
        Assert.InRange(Peak(0, a), before * 0.95, before * 1.05);
        // A factor of 2 undoes the halving.
        Run(editor.ProcessAudioAsync("volume=volume=2", 0, 0, 0));
        Assert.InRange(Peak(a, b), before * 0.9, before * 1.1);
        Run(editor.ApplyIndexedFlagAsync(5000));
        // 2000 frames at each edge of the selection are left out of these peaks.
        Assert.InRange(Peak(a + 2000, b - 2000), before * 0.9, before * 1.1);
        Run(editor.ApplyIndexedCommandAsync(5000));
        Assert.True(Peak(a + 2000, b - 2000) < before * 0.1);
    }

    [Fact]
    public void Fade_OverAnEmptySelection_ReturnsMinusOne()
    {
        Import();
        // An empty selection: begin equals end.
        editor.EndPosition = editor.BeginPosition;
        Assert.Equal(-1, Run((Task<int>)Ui.Call(editor, "RefreshAsync")));
        Assert.Equal(Three, editor.AudioSamples);
    }

    [Fact]
    public void PlayRange_MovesThePositionAndStops()
    {
        Import();
        Assert.Equal(0, Run(editor.PlayRangeAsync(0, 2 * Rate)));
        Assert.True(editor.IsPlaying());
        // Waits until playback has actually advanced the position.
        Ui.Pump(() => editor.GetCurrentPosition() > 0, 5);
        Assert.Equal(0, Run(editor.StopAsync()));
        Assert.False(editor.IsPlaying());
        Assert.Contains((1006, 0), notices);
        Assert.Contains((1007, 0), notices);
    }

    [Fact]
    public void Close_StopsAndRemovesTheCacheFile()
    {
        Import();
        string cache = Ui.Run(editor.GetAudioInfoAsync());
        Assert.True(File.Exists(cache));
        Run(editor.PlayRangeAsync(0, 2 * Rate));
        Assert.Equal(0, Run(editor.CloseAudioAsync()));
        Assert.False(editor.IsPlaying());
        Assert.False(File.Exists(cache));
    }

    [Fact]
    public void Positions_AreClampedAndResetClears()
    {
        Import();
        editor.BeginPosition = 1000;
        // Out-of-range ends are clamped to the total frame count.
        editor.EndPosition = ulong.MaxValue;
        Assert.Equal(Three, editor.EndPosition);
        Assert.Equal(1000ul, Ui.Run(editor.GetSavedBeginAsync()));
        editor.SetCurrentPosition(500);
        Assert.Equal(500ul, editor.GetCurrentPosition());
        // The play position is clamped the same way.
        editor.SetCurrentPosition(ulong.MaxValue);
        Assert.Equal(Three, editor.GetCurrentPosition());
        Assert.Equal(0, editor.Redraw());
        Assert.Equal(0, editor.ResetState());
        Assert.False(editor.Selected);
        Assert.Equal(0ul, editor.BeginPosition);
    }
}
