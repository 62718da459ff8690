using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives Windows Forms from a test the way the program's message loop does.
static class Ui
{
    // The files the tests make, in one folder that each run starts empty.
    public static readonly string Scratch = Path.Combine(Path.GetTempPath(), "PriteBexTests");

    static Ui()
    {
        // Runs once per test process, before Ui is first used, so files from an earlier run never
        // reach this one.
        if (Directory.Exists(Scratch)) Directory.Delete(Scratch, true);
        Directory.CreateDirectory(Scratch);
    }

    // Pumps messages until the task ends (awaits in handlers resume on this thread).
    public static T Run<T>(Task<T> task, int seconds = 60)
    {
        Pump(() => task.IsCompleted, seconds);
        return task.Result;
    }

    public static void Pump(Func<bool> done, int seconds = 60)
    {
        var clock = Stopwatch.StartNew();
        while (!done())
        {
            Application.DoEvents();
            // The short sleep keeps the wait from spinning. The timeout turns a hung UI into a
            // failure.
            Thread.Sleep(5);
            if (clock.Elapsed.TotalSeconds > seconds)
                throw new TimeoutException("UI did not finish");
        }
    }

    /// <summary>
    /// GetField returns null for an unknown name, which surfaces here as a NullReferenceException.
    /// </summary>
    public static object Get(object target, string field) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);

    /// <summary>
    /// GetMethod throws when a name is overloaded, so only handlers with one signature can be
    /// called this way.
    /// </summary>
    public static object Call(object target, string method, params object[] args) =>
        target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);

    // Closes the next modal box (MessageBox or dialog) the code under test opens; returns its text.
    public static Func<string> CloseNextModal(DialogResult result = DialogResult.OK)
    {
        string seen = null;
        var timer = new System.Windows.Forms.Timer { Interval = 100 };
        // The form that is active when this is armed is never closed, so only a box opened
        // afterwards counts.
        Form before = Form.ActiveForm;
        timer.Tick += (s, e) =>
        {
            Form active = Form.ActiveForm ?? TopModal(); // no window manager: Mono has no active form
            if (active != null && active != before && active.Modal)
            {
                timer.Stop();
                // The title, then the text of every nested control, each after a bar.
                seen = active.Text + "|" + string.Join("|", Texts(active));
                if (result == DialogResult.OK && active.AcceptButton != null)
                    active.AcceptButton.PerformClick(); // Mono's file dialog answers OK only through its button
                else
                {
                    active.DialogResult = result;
                    active.Close();
                }
            }
        };
        timer.Start();
        return () => seen;
    }

    static Form TopModal()
    {
        Form top = null;
        foreach (Form f in Application.OpenForms)
            if (f.Modal) top = f;
        return top;
    }

    static System.Collections.Generic.IEnumerable<string> Texts(Control c)
    {
        foreach (Control child in c.Controls)
        {
            yield return child.Text;
            foreach (var t in Texts(child)) yield return t;
        }
    }

    // A tone WAV of the given seconds (stereo unless told), made with ffmpeg.
    public static string Tone(double seconds, int frequency = 440, int channels = 2)
    {
        // The GUID keeps tones of the same frequency and length from sharing a file.
        string path = Path.Combine(Scratch, $"tone_{frequency}_{seconds}_{Guid.NewGuid():N}.wav");
        var p = Process.Start(new ProcessStartInfo("ffmpeg", $"-nostdin -loglevel error -y -f lavfi -i sine=frequency={frequency}:duration={seconds} -ac {channels} -ar 44100 \"{path}\"") { UseShellExecute = false });
        p.WaitForExit();
        // The exit code is not checked, so the file's existence is the only sign that ffmpeg
        // worked.
        Assert.True(File.Exists(path));
        return path;
    }
}
