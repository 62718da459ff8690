using System.Windows.Forms;
using recorder;
using Xunit;

public class FormPrivacyPolicyAgreeTests
{
    // Shows the dialog modally, reads its title, clicks the button; returns the dialog's answer.
    static DialogResult Click(string button, out string title)
    {
        using (var form = new FormPrivacyPolicyAgree())
        {
            string seen = null;
            // The tick runs on the UI thread inside ShowDialog's loop, the only place left to act
            // once the dialog blocks.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                if (!form.Visible) return;
                // Stopped first so that the button is clicked only once.
                timer.Stop();
                seen = ((Control)Ui.Get(form, "lblPrivacyPolicyTitle")).Text;
                ((Button)Ui.Get(form, button)).PerformClick();
            };
            timer.Start();
            DialogResult result = form.ShowDialog();
            // Out parameters cannot be assigned inside a lambda, so the title goes through a
            // local.
            title = seen;
            return result;
        }
    }

    [Fact]
    public void ShowsThePolicy_AgreeIsYes_DisagreeIsNo()
    {
        Assert.Equal(DialogResult.Yes, Click("btnAgree", out string title));
        Assert.Contains("privacy policy", title);
        Assert.Equal(DialogResult.No, Click("btnDisagree", out _));
    }
}
