using System;
using System.Windows.Forms;
using recorder;
using Xunit;

public class FormQuickTipsTests
{
    [Fact]
    public void ShowsItsTip_CloseClosesIt()
    {
        var form = new FormQuickTips();
        form.Show();
        Application.DoEvents();
        Assert.StartsWith("Quick tip:", ((Control)Ui.Get(form, "lblContent")).Text);
        // Called directly with a null sender; afterwards the form must be disposed.
        Ui.Call(form, "btnClose_Click", null, EventArgs.Empty);
        Assert.True(form.IsDisposed);
    }

    [Fact]
    public void MainMenu_OpensRegisterPrivacyPolicyAndQuickTips()
    {
        using (var main = new FormMain())
        {
            main.Show();
            Application.DoEvents();
            foreach (var (item, title) in new[] { ("registerMenuItem", "Register|"), ("privacyPolicyMenuItem", "Privacy policy|"), ("quickTipsMenuItem", "Quick tips|") })
            {
                // Armed anew for each item, since each one opens its own modal window.
                var seen = Ui.CloseNextModal(DialogResult.Cancel);
                ((ToolStripItem)Ui.Get(main, item)).PerformClick();
                Assert.StartsWith(title, seen());
            }
        }
    }
}
