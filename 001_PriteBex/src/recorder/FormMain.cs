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
		private System.Windows.Forms.ToolStripMenuItem toolsMenuItem;
		private System.Windows.Forms.ToolStripMenuItem audioEditorMenuItem;
		private System.Windows.Forms.ToolStripMenuItem scheduleManagerMenuItem;

		public FormMain()
		{
			InitializeComponent();
			Text = AudioSettings.Instance().GetDefaultName();
		}

		private void audioEditorMenuItem_Click(object sender, EventArgs e)
		{
			using (FormAudioEditor form = new FormAudioEditor())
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
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.menuStrip = new System.Windows.Forms.MenuStrip();
			this.toolsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.audioEditorMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.scheduleManagerMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.menuStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// menuStrip
			// 
			this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolsMenuItem});
			this.menuStrip.Name = "menuStrip";
			// 
			// toolsMenuItem
			// 
			this.toolsMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.audioEditorMenuItem,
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
