using System.Windows.Forms;
using recorder;
using Xunit;

// The program's start: the main window, titled, whose menu opens the audio editor.
public class FormMainTests
{
    [Fact]
    public void MainWindow_HasTheTitle_AndItsMenuOpensTheAudioEditor()
    {
        using (var main = new FormMain())
        {
            main.Show();
            Application.DoEvents();
            Assert.Equal("PriteBex", main.Text);
            // Armed before the click because the editor opens modally and PerformClick only
            // returns once it closes.
            var seen = Ui.CloseNextModal(DialogResult.Cancel);
            ((ToolStripItem)Ui.Get(main, "audioEditorMenuItem")).PerformClick();
            Assert.StartsWith("Audio Editor|", seen());
        }
    }
}
