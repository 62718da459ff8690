using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using recorder;
using Xunit;

// The register dialog against the sign-in stand-in (stubs/signin_service.py), which refuses everything.
public class FormRegisterTests : IDisposable
{
    readonly FormRegister form = new FormRegister();
    Process service;

    public FormRegisterTests()
    {
        form.Show();
        Application.DoEvents();
    }

    public void Dispose()
    {
        form.Close();
        form.Dispose();
        // The stub is killed and reaped so no python3 process outlives the test.
        if (service != null) { service.Kill(); service.WaitForExit(); }
    }

    // AudioCore.AudioSettings is internal to the program.
    static readonly object Settings = typeof(FormRegister).Assembly.GetType("AudioCore.AudioSettings").GetMethod("Instance").Invoke(null, null);

    static int FreePort()
    {
        // Port 0 lets the OS choose a free port, which is released again for the stub to bind.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    // Starts the stand-in on a free loopback port and points the dialog at it.
    void StartService()
    {
        string dir = AppDomain.CurrentDomain.BaseDirectory;
        while (!File.Exists(Path.Combine(dir, "stubs", "signin_service.py"))) dir = Path.GetDirectoryName(dir.TrimEnd('/'));
        int port = FreePort();
        service = Process.Start(new ProcessStartInfo("python3", $"\"{Path.Combine(dir, "stubs", "signin_service.py")}\" {port}") { UseShellExecute = false });
        // Polls for up to 100 × 50 ms, about 5 s, until the stub accepts; after that the
        // SocketException escapes.
        for (int i = 0; ; i++)
        {
            try { new TcpClient("127.0.0.1", port).Close(); break; }
            catch (SocketException) when (i < 100) { Thread.Sleep(50); }
        }
        form.Endpoint = $"http://127.0.0.1:{port}/";
    }

    string Text(string control) => ((Control)Ui.Get(form, control)).Text;

    // Clicks Get code; closes the message box it shows and returns the message (Mono's box draws it: field msgbox_text).
    string GetCode()
    {
        string message = null;
        // Qualified because System.Threading.Timer is also in scope.
        var timer = new System.Windows.Forms.Timer { Interval = 100 };
        timer.Tick += (s, e) =>
        {
            foreach (Form box in Application.OpenForms)
                if (box.Modal) { timer.Stop(); message = (string)Ui.Get(box, "msgbox_text"); box.Close(); return; }
        };
        timer.Start();
        // The click blocks in the message box's modal loop until the timer closes it.
        Ui.Call(form, "btnGetCode_Click", null, EventArgs.Empty);
        timer.Dispose();
        return message;
    }

    string Register(string code, string password)
    {
        ((TextBox)Ui.Get(form, "tbxCode")).Text = code;
        ((TextBox)Ui.Get(form, "tbxPwd")).Text = password;
        Ui.Call(form, "btnSendRegisterRequest_Click", null, EventArgs.Empty);
        return Text("lblRegisterMsgShow");
    }

    [Fact]
    public void Open_ShowsNotRegisteredAndStacksTheGroups()
    {
        Assert.StartsWith("Not registered", Text("_lblRegisterShowMsg"));
        var groups = new[] { "groupForAgree", "groupForGetCode", "groupForRegister", "lblMsgTwo" };
        for (int i = 1; i < groups.Length; i++)
            Assert.True(((Control)Ui.Get(form, groups[i])).Top >= ((Control)Ui.Get(form, groups[i - 1])).Bottom);
        Assert.True(form.ClientSize.Height >= ((Control)Ui.Get(form, "lblMsgTwo")).Bottom);
    }

    [Fact]
    public void GetCode_ShowsTheServiceRefusal()
    {
        StartService();
        Assert.Contains("Refused", GetCode());
    }

    [Fact]
    public void GetCode_WithPremiumAccess_AsksTheServiceToo()
    {
        StartService();
        // Set for this test only and reset in finally, so the other tests see it cleared.
        Ui.Call(Settings, "ApplyFlag", 1);
        try { Assert.Contains("Refused", GetCode()); }
        finally { Ui.Call(Settings, "ApplyFlag", 0); }
    }

    [Fact]
    public void Register_IsRefused_ShownAndTheCopyStaysUnregistered()
    {
        StartService();
        Assert.StartsWith("Refused", Register("ABCD-1234", "secret"));
        Assert.False((bool)Ui.Call(Settings, "HasPremiumAccess"));
    }

    [Fact]
    public void Register_WithoutPassword_AsksForCodeAndPassword()
    {
        Assert.StartsWith("Enter the code", Register("ABCD-1234", ""));
    }

    [Fact]
    public void ServiceNotRunning_BothButtonsShowAFailure()
    {
        // A port that was just released, so nothing listens there.
        form.Endpoint = $"http://127.0.0.1:{FreePort()}/";
        Assert.Contains("could not be reached", GetCode());
        Assert.StartsWith("The sign-in service could not be reached", Register("ABCD-1234", "secret"));
    }
}
