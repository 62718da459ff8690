/*
 * Builds the main window, whose Tools and Help menus each open one modal dialog. The window title
 * and the register dialog's endpoint both come from the object returned by
 * AudioSettings.Instance(). Each click handler creates its dialog in a using block, shows it owned
 * by this window, and disposes it once the dialog closes.
 */
using System;
using System.Windows.Forms;
using AudioCore;

namespace recorder
{
	/// <summary>
	///		The main window: its menu opens each dialog of the program.
	/// </summary>
	public partial class FormMain : Form
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.MenuStrip menuStrip;
		private System.Windows.Forms.ToolStripMenuItem helpMenuItem;
		private System.Windows.Forms.ToolStripMenuItem registerMenuItem;
		private System.Windows.Forms.ToolStripMenuItem privacyPolicyMenuItem;
		private System.Windows.Forms.ToolStripMenuItem quickTipsMenuItem;
		private System.Windows.Forms.ToolStripMenuItem toolsMenuItem;
		private System.Windows.Forms.ToolStripMenuItem audioEditorMenuItem;
		private System.Windows.Forms.ToolStripMenuItem settingsMenuItem;
		private System.Windows.Forms.ToolStripMenuItem scheduleManagerMenuItem;

		public FormMain()
		{
			InitializeComponent();
			// The designer code sets no title, so the title comes from settings.
			Text = AudioSettings.Instance().GetApplicationTitle();
		}

		private void registerMenuItem_Click(object sender, EventArgs e)
		{
			using (FormRegister form = new FormRegister())
			{
				// Set before ShowDialog, which blocks until the dialog closes, so the dialog has
				// the endpoint from its first display.
				form.Endpoint = AudioSettings.Instance().GetSignInEndpoint();
				form.ShowDialog(this);
			}
		}

		private void privacyPolicyMenuItem_Click(object sender, EventArgs e)
		{
			using (FormPrivacyPolicyAgree form = new FormPrivacyPolicyAgree())
			{
				form.ShowDialog(this);
			}
		}

		private void quickTipsMenuItem_Click(object sender, EventArgs e)
		{
			using (FormQuickTips form = new FormQuickTips())
			{
				form.ShowDialog(this);
			}
		}

		private void audioEditorMenuItem_Click(object sender, EventArgs e)
		{
			using (FormAudioEditor form = new FormAudioEditor())
			{
				form.ShowDialog(this);
			}
		}

		private void settingsMenuItem_Click(object sender, EventArgs e)
		{
			using (FormSettings form = new FormSettings())
			{
				form.ShowDialog(this);
			}
		}

		private void scheduleManagerMenuItem_Click(object sender, EventArgs e)
		{
			using (FormScheduleManager form = new FormScheduleManager())
			{
				form.ShowDialog(this);
			}
		}

		protected override void Dispose(bool disposing)
		{
			// Components are released only on explicit disposal, not on the finalizer path.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Layout is suspended while items are created and nested, Tools placed before Help;
		/// ampersands mark access keys.
		/// </summary>
		private void InitializeComponent()
		{
			this.menuStrip = new System.Windows.Forms.MenuStrip();
			this.helpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.registerMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.privacyPolicyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.quickTipsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.audioEditorMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.settingsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.scheduleManagerMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.menuStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// menuStrip
			// 
			this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolsMenuItem,
            this.helpMenuItem});
			this.menuStrip.Name = "menuStrip";
			// 
			// helpMenuItem
			// 
			this.helpMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.registerMenuItem,
            this.privacyPolicyMenuItem,
            this.quickTipsMenuItem});
			this.helpMenuItem.Name = "helpMenuItem";
			this.helpMenuItem.Text = "&Help";
			// 
			// registerMenuItem
			// 
			this.registerMenuItem.Name = "registerMenuItem";
			this.registerMenuItem.Text = "&Register...";
			this.registerMenuItem.Click += new System.EventHandler(this.registerMenuItem_Click);
			// 
			// privacyPolicyMenuItem
			// 
			this.privacyPolicyMenuItem.Name = "privacyPolicyMenuItem";
			this.privacyPolicyMenuItem.Text = "&Privacy Policy...";
			this.privacyPolicyMenuItem.Click += new System.EventHandler(this.privacyPolicyMenuItem_Click);
			// 
			// quickTipsMenuItem
			// 
			this.quickTipsMenuItem.Name = "quickTipsMenuItem";
			this.quickTipsMenuItem.Text = "&Quick Tips...";
			this.quickTipsMenuItem.Click += new System.EventHandler(this.quickTipsMenuItem_Click);
			// 
			// toolsMenuItem
			// 
			this.toolsMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.audioEditorMenuItem,
            this.settingsMenuItem,
            this.scheduleManagerMenuItem});
			this.toolsMenuItem.Name = "toolsMenuItem";
			this.toolsMenuItem.Text = "&Tools";
			// 
			// audioEditorMenuItem
			// 
			this.audioEditorMenuItem.Name = "audioEditorMenuItem";
			this.audioEditorMenuItem.Text = "&Audio Editor...";
			this.audioEditorMenuItem.Click += new System.EventHandler(this.audioEditorMenuItem_Click);
			// 
			// settingsMenuItem
			// 
			this.settingsMenuItem.Name = "settingsMenuItem";
			this.settingsMenuItem.Text = "&Settings...";
			this.settingsMenuItem.Click += new System.EventHandler(this.settingsMenuItem_Click);
			// 
			// scheduleManagerMenuItem
			// 
			this.scheduleManagerMenuItem.Name = "scheduleManagerMenuItem";
			this.scheduleManagerMenuItem.Text = "&Schedule Manager...";
			this.scheduleManagerMenuItem.Click += new System.EventHandler(this.scheduleManagerMenuItem_Click);
			// 
			// FormMain
			// 
			this.ClientSize = new System.Drawing.Size(480, 240);
			this.Controls.Add(this.menuStrip);
			this.MainMenuStrip = this.menuStrip;
			this.Name = "FormMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.menuStrip.ResumeLayout(false);
			this.menuStrip.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
