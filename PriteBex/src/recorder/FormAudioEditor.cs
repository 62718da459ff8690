#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using App.Text;
using ObreLor;
using System.Threading.Tasks;

#endregion

namespace recorder
{
	public partial class FormAudioEditor : Form
	{
		/// <summary>
		/// When set before the form loads, this file is opened during Load; null leaves the editor
		/// empty.
		/// </summary>
		public string OpenedFile = null;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button btnOpen;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.Label labelNote;
		private System.Windows.Forms.LinkLabel linkLabel;
		private System.Windows.Forms.MenuStrip menuStrip;
		private System.Windows.Forms.ToolStripMenuItem fileMenuItem;
		private System.Windows.Forms.ToolStripMenuItem openMenuItem;
		private System.Windows.Forms.ToolStripMenuItem saveMenuItem;
		private System.Windows.Forms.ToolStripSeparator fileMenuSeparator;
		private System.Windows.Forms.ToolStripMenuItem closeMenuItem;
		private System.Windows.Forms.OpenFileDialog openFileDialog;
		private ObreLor.UserControlSolteTroEditor audioEditor;
		private System.Windows.Forms.SaveFileDialog saveFileDialog;
		private System.Windows.Forms.GroupBox groupRange;
		private System.Windows.Forms.TextBox textEnd;
		private System.Windows.Forms.Label labelEnd;
		private System.Windows.Forms.TextBox textStart;
		private System.Windows.Forms.Label labelStart;
		private System.Windows.Forms.Label labelStartUnit;
		private System.Windows.Forms.Label labelEndUnit;
		private System.Windows.Forms.Label labelLengthUnit;
		private System.Windows.Forms.TextBox textLength;
		private System.Windows.Forms.Label labelLength;
		private System.Windows.Forms.ContextMenuStrip contextMenu;
		private System.Windows.Forms.ToolStripMenuItem menuItemSecondAction;
		private System.Windows.Forms.ToolStripMenuItem menuItemFirstAction;
		private System.Windows.Forms.ToolStripMenuItem menuItemThirdAction;
		private System.Windows.Forms.ToolStripMenuItem menuItemOpenInto;
		private System.Windows.Forms.Label labelTotal;
		private System.Windows.Forms.TextBox textPosition;
		private System.Windows.Forms.Label labelPosition;
		private System.Windows.Forms.ToolStripMenuItem menuItemRange;
		private System.Windows.Forms.ToolStripSeparator contextSeparator;
		private System.Windows.Forms.ToolStripMenuItem menuItemExport;
		private System.Windows.Forms.ImageList imageListFirst;
		private System.Windows.Forms.ImageList imageListSecond;
		private System.Windows.Forms.ImageList imageListThird;
		private System.Windows.Forms.Label labelTotalUnit;
		private System.Windows.Forms.TextBox textTotal;
		private System.Windows.Forms.Label labelPositionUnit;

		public FormAudioEditor()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Returns 0 when the dialog is cancelled, otherwise the editor's load result.
		/// </summary>
		private async Task<int> OpenAudioFileAsync()
		{
			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				return await audioEditor.LoadFileAsync(openFileDialog.FileName);
			}
			return 0;
		}

		private async Task<int> SaveAudioFileAsync()
		{
			if (saveFileDialog.ShowDialog() == DialogResult.OK)
			{
				return await audioEditor.SaveFileAsync(saveFileDialog.FileName);
			}
			return 0;
		}

		private async void btnOpen_Click(object sender, System.EventArgs e)
		{
			await OpenAudioFileAsync();
		}

		private async void btnSave_Click(object sender, System.EventArgs e)
		{
			await SaveAudioFileAsync();
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private async void FormAudioEditor_Load(object sender, System.EventArgs e)
		{
			audioEditor.MatchesAudioNames(StringTable.TableString0(), StringTable.TableString653());
			PrepareEditor();
			if (OpenedFile != null)
			{
				// The file is awaited, so CompleteLoad below reads the loaded file's rate and
				// length.
				await audioEditor.LoadFileAsync(OpenedFile);
			}
			CompleteLoad();
		}

		private void PrepareEditor()
		{
			float dpi;
			using (Graphics graphics = CreateGraphics())
			{
				dpi = graphics.DpiX;
			}

			ImageList imageList = imageListFirst;
			// At 192 DPI and above the third list is used, from 144 the second, otherwise the
			// first. Each list must keep the same image order, because the indices below are
			// fixed.
			if (dpi >= 192)
				imageList = imageListThird;
			else if (dpi >= 144)
				imageList = imageListSecond;

			menuItemFirstAction.Image = imageList.Images[0];
			menuItemSecondAction.Image = imageList.Images[1];
			menuItemThirdAction.Image = imageList.Images[2];
			menuItemOpenInto.Image = imageList.Images[3];
			menuItemRange.Image = imageList.Images[4];
			menuItemExport.Image = imageList.Images[5];
		}

		private void CompleteLoad()
		{
			// The handlers are called directly so the boxes match the editor even if it raised no
			// event while loading. Filling textStart and textEnd fires their TextChanged, which
			// writes the range back into the editor.
			audioEditor_TotalChanged(audioEditor, EventArgs.Empty);
			audioEditor_SelectionChanged(audioEditor, EventArgs.Empty);
			audioEditor_PositionChanged(audioEditor, EventArgs.Empty);
		}

		private void textStart_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Only digits, punctuation and control characters get through; control characters are
			// kept so Backspace and similar keys still work.
			if (!Char.IsNumber(e.KeyChar) && !Char.IsPunctuation(e.KeyChar) && !Char.IsControl(e.KeyChar))
			{
				e.Handled = true;
				return;
			}

			// Among punctuation only '.' is accepted, and only while the box holds no '.' yet.
			if (Char.IsPunctuation(e.KeyChar))
			{
				if (e.KeyChar == '.')
				{
					if (((TextBox)sender).Text.LastIndexOf('.') != -1)
					{
						e.Handled = true;
						return;
					}
				}
				else
				{
					e.Handled = true;
				}
			}
		}

		private void textEnd_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (!Char.IsNumber(e.KeyChar) && !Char.IsPunctuation(e.KeyChar) && !Char.IsControl(e.KeyChar))
			{
				e.Handled = true;
				return;
			}

			if (Char.IsPunctuation(e.KeyChar))
			{
				if (e.KeyChar == '.')
				{
					if (((TextBox)sender).Text.LastIndexOf('.') != -1)
					{
						e.Handled = true;
						return;
					}
				}
				else
				{
					e.Handled = true;
				}
			}
		}

		private void textLength_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (!Char.IsNumber(e.KeyChar) && !Char.IsPunctuation(e.KeyChar) && !Char.IsControl(e.KeyChar))
			{
				e.Handled = true;
				return;
			}

			if (Char.IsPunctuation(e.KeyChar))
			{
				if (e.KeyChar == '.')
				{
					if (((TextBox)sender).Text.LastIndexOf('.') != -1)
					{
						e.Handled = true;
						return;
					}
				}
				else
				{
					e.Handled = true;
				}
			}
		}

		private void textPosition_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (!Char.IsNumber(e.KeyChar) && !Char.IsPunctuation(e.KeyChar) && !Char.IsControl(e.KeyChar))
			{
				e.Handled = true;
				return;
			}

			if (Char.IsPunctuation(e.KeyChar))
			{
				if (e.KeyChar == '.')
				{
					if (((TextBox)sender).Text.LastIndexOf('.') != -1)
					{
						e.Handled = true;
						return;
					}
				}
				else
				{
					e.Handled = true;
				}
			}
		}

		private void textStart_TextChanged(object sender, System.EventArgs e)
		{
			UpdateSelection(true);
		}

		private void textEnd_TextChanged(object sender, System.EventArgs e)
		{
			UpdateSelection(true);
		}

		private void textLength_TextChanged(object sender, System.EventArgs e)
		{
			double startSeconds;
			double lengthSeconds;

			if (double.TryParse(textStart.Text, out startSeconds) && double.TryParse(textLength.Text, out lengthSeconds))
			{
				// Length is turned into an end time; setting textEnd raises its TextChanged, which
				// runs UpdateSelection again.
				double endSeconds = startSeconds + lengthSeconds;
				textEnd.Text = endSeconds.ToString(StringTable.TableString123());
			}

			// Passing false keeps this call from writing back into the length box the user is
			// typing in.
			UpdateSelection(false);
		}

		private void UpdateSelection(bool updateLength)
		{
			int rate = audioEditor.AudioSampleRate;
			double startSeconds;
			double endSeconds;

			// The editor's selection changes only when both boxes parse and end is strictly after
			// start; otherwise the editor keeps its previous range.
			if (double.TryParse(textStart.Text, out startSeconds) && double.TryParse(textEnd.Text, out endSeconds) && endSeconds > startSeconds)
			{
				if (updateLength)
				{
					double lengthSeconds = endSeconds - startSeconds;
					textLength.Text = lengthSeconds.ToString(StringTable.TableString123());
				}

				// Seconds become sample indices by multiplying by the rate and truncating toward
				// zero, so 1.5 s at 44100 Hz gives 66150.
				UInt64 start = (UInt64)(startSeconds * rate);
				UInt64 end = (UInt64)(endSeconds * rate);

				audioEditor.BeginPosition = start;
				audioEditor.EndPosition = end;
				audioEditor.Selected = true;
			}
		}

		private void UpdatePosition()
		{
			int rate = audioEditor.AudioSampleRate;
			double seconds;

			if (double.TryParse(textPosition.Text, out seconds))
			{
				UInt64 position = (UInt64)(seconds * rate);
				audioEditor.SetCurrentPosition(position);
			}
		}

		private async void menuItemOpenInto_Click(object sender, System.EventArgs e)
		{
			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				await audioEditor.InsertAtCursorAsync(openFileDialog.FileName);
			}
		}

		private async void menuItemThirdAction_Click(object sender, System.EventArgs e)
		{
			await audioEditor.PasteAsync();
		}

		private async void menuItemFirstAction_Click(object sender, System.EventArgs e)
		{
			await audioEditor.CutAsync();
		}

		private void FormAudioEditor_FormClosed(object sender, FormClosedEventArgs e)
		{
			// The handler is detached before the audio is closed, so the editor can no longer call
			// back into this form.
			audioEditor.RemoveModifiedHandler(audioEditor_Modified);
			audioEditor.CloseAudioAsync();
		}

		private void contextMenu_Opened(object sender, System.EventArgs e)
		{
			menuItemThirdAction.Enabled = true;
		}

		private void textPosition_TextChanged(object sender, System.EventArgs e)
		{
			UpdatePosition();
		}

		private async void menuItemSecondAction_Click(object sender, System.EventArgs e)
		{
			await audioEditor.CopyAsync();
		}

		private void audioEditor_Load(object sender, System.EventArgs e)
		{
		}

		private async void menuItemExport_Click(object sender, System.EventArgs e)
		{
			await audioEditor.StopAsync();
		}

		private async void menuItemRange_Click(object sender, System.EventArgs e)
		{
			ulong start = audioEditor.BeginPosition;
			ulong end = audioEditor.EndPosition;
			ulong position = audioEditor.GetCurrentPosition();

			// Playback starts at the cursor only when it lies strictly inside the selection;
			// otherwise it starts at the selection start.
			if (position > start && position < end)
				await audioEditor.PlayRangeAsync(position, end);
			else
				await audioEditor.PlayRangeAsync(start, end);
		}

		private async void openMenuItem_Click(object sender, System.EventArgs e)
		{
			await OpenAudioFileAsync();
		}

		private async void saveMenuItem_Click(object sender, System.EventArgs e)
		{
			await SaveAudioFileAsync();
		}

		private void closeMenuItem_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void audioEditor_SelectionChanged(object sender, System.EventArgs e)
		{
			int rate = audioEditor.AudioSampleRate;
			UInt64 start = audioEditor.BeginPosition;
			UInt64 end = audioEditor.EndPosition;
			Double startSeconds = (Double)start / rate;
			Double endSeconds = (Double)end / rate;

			textStart.Text = startSeconds.ToString(StringTable.TableString123());
			textEnd.Text = endSeconds.ToString(StringTable.TableString123());
		}

		private void audioEditor_PositionChanged(object sender, System.EventArgs e)
		{
			int rate = audioEditor.AudioSampleRate;
			Double positionSeconds = (Double)audioEditor.GetCurrentPosition() / rate;

			textPosition.Text = positionSeconds.ToString(StringTable.TableString123());
		}

		private void audioEditor_TotalChanged(object sender, System.EventArgs e)
		{
			int rate = audioEditor.AudioSampleRate;
			// The division is done in double, so a rate of zero gives infinity or NaN instead of
			// throwing.
			Double totalSeconds = (Double)audioEditor.AudioSamples / rate;
			textTotal.Text = totalSeconds.ToString(StringTable.TableString123());
		}

		private void audioEditor_Notify(object sender, AudioEditor.StateChangedEventArgs e)
		{
		}

		private void audioEditor_Notify(object sender, AudioEditor.Bounds e)
		{
		}

		private void audioEditor_Notify(object sender, AudioEditor.Dimensions e)
		{
		}

		private void audioEditor_Updated(object sender, System.EventArgs e)
		{
		}

		private void audioEditor_Modified(object sender, System.EventArgs e)
		{
		}

		private void FormAudioEditor_DpiChanged(object sender, DpiChangedEventArgs e)
		{
			// Picks the image list again for the new DPI.
			PrepareEditor();
		}

		private void groupRange_Enter(object sender, System.EventArgs e)
		{
		}

		private void linkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				Process.Start(linkLabel.Text);
			}
			catch (Win32Exception)
			{
				// No program here opens addresses: show it instead.
				MessageBox.Show(linkLabel.Text, Text);
			}
		}


		/// <summary>
		///		使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The container owns the context menu and the image lists created with it.
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAudioEditor));
			this.btnOpen = new System.Windows.Forms.Button();
			this.btnSave = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.labelNote = new System.Windows.Forms.Label();
			this.linkLabel = new System.Windows.Forms.LinkLabel();
			this.menuStrip = new System.Windows.Forms.MenuStrip();
			this.fileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.openMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.fileMenuSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.closeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.groupRange = new System.Windows.Forms.GroupBox();
			this.labelTotalUnit = new System.Windows.Forms.Label();
			this.labelTotal = new System.Windows.Forms.Label();
			this.textTotal = new System.Windows.Forms.TextBox();
			this.labelPositionUnit = new System.Windows.Forms.Label();
			this.textPosition = new System.Windows.Forms.TextBox();
			this.labelPosition = new System.Windows.Forms.Label();
			this.labelLengthUnit = new System.Windows.Forms.Label();
			this.textLength = new System.Windows.Forms.TextBox();
			this.labelLength = new System.Windows.Forms.Label();
			this.labelStartUnit = new System.Windows.Forms.Label();
			this.labelEndUnit = new System.Windows.Forms.Label();
			this.textEnd = new System.Windows.Forms.TextBox();
			this.labelEnd = new System.Windows.Forms.Label();
			this.textStart = new System.Windows.Forms.TextBox();
			this.labelStart = new System.Windows.Forms.Label();
			this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.menuItemFirstAction = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemSecondAction = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemThirdAction = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemOpenInto = new System.Windows.Forms.ToolStripMenuItem();
			this.contextSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.menuItemRange = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemExport = new System.Windows.Forms.ToolStripMenuItem();
			this.audioEditor = new ObreLor.UserControlSolteTroEditor();
			this.imageListFirst = new System.Windows.Forms.ImageList(this.components);
			this.imageListSecond = new System.Windows.Forms.ImageList(this.components);
			this.imageListThird = new System.Windows.Forms.ImageList(this.components);
			this.menuStrip.SuspendLayout();
			this.groupRange.SuspendLayout();
			this.contextMenu.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnOpen
			// 
			resources.ApplyResources(this.btnOpen, StringTable.TableString124());
			this.btnOpen.Name = StringTable.TableString124();
			this.btnOpen.UseVisualStyleBackColor = true;
			this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
			// 
			// btnSave
			// 
			resources.ApplyResources(this.btnSave, StringTable.TableString125());
			this.btnSave.Name = StringTable.TableString125();
			this.btnSave.UseVisualStyleBackColor = true;
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnClose
			// 
			resources.ApplyResources(this.btnClose, StringTable.TableString17());
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Name = StringTable.TableString17();
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// labelNote
			// 
			resources.ApplyResources(this.labelNote, StringTable.TableString126());
			this.labelNote.Name = StringTable.TableString126();
			// 
			// linkLabel
			// 
			resources.ApplyResources(this.linkLabel, StringTable.TableString127());
			this.linkLabel.Name = StringTable.TableString127();
			this.linkLabel.TabStop = true;
			this.linkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel_LinkClicked);
			// 
			// menuStrip
			// 
			resources.ApplyResources(this.menuStrip, StringTable.TableString128());
			this.menuStrip.ImageScalingSize = new System.Drawing.Size(32, 32);
			this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileMenuItem});
			this.menuStrip.Name = StringTable.TableString128();
			// 
			// fileMenuItem
			// 
			resources.ApplyResources(this.fileMenuItem, StringTable.TableString129());
			this.fileMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openMenuItem, this.saveMenuItem, this.fileMenuSeparator, this.closeMenuItem});
            this.fileMenuItem.Name = StringTable.TableString129();
			// 
			// openMenuItem
			// 
			resources.ApplyResources(this.openMenuItem, StringTable.TableString130());
			this.openMenuItem.Name = StringTable.TableString130();
			this.openMenuItem.Click += new System.EventHandler(this.openMenuItem_Click);
			// 
			// saveMenuItem
			// 
			resources.ApplyResources(this.saveMenuItem, StringTable.TableString131());
			this.saveMenuItem.Name = StringTable.TableString131();
			this.saveMenuItem.Click += new System.EventHandler(this.saveMenuItem_Click);
			// 
			// fileMenuSeparator
			// 
			resources.ApplyResources(this.fileMenuSeparator, StringTable.TableString132());
			this.fileMenuSeparator.Name = StringTable.TableString132();
			// 
			// closeMenuItem
			// 
			resources.ApplyResources(this.closeMenuItem, StringTable.TableString133());
			this.closeMenuItem.Name = StringTable.TableString133();
			this.closeMenuItem.Click += new System.EventHandler(this.closeMenuItem_Click);
			// 
			// openFileDialog
			// 
			resources.ApplyResources(this.openFileDialog, StringTable.TableString134());
			// 
			// saveFileDialog
			// 
			this.saveFileDialog.DefaultExt = StringTable.TableString135();
			resources.ApplyResources(this.saveFileDialog, StringTable.TableString136());
			// 
			// groupRange
			// 
			resources.ApplyResources(this.groupRange, StringTable.TableString137());
			this.groupRange.Controls.Add(this.labelTotalUnit);
			this.groupRange.Controls.Add(this.labelTotal);
			this.groupRange.Controls.Add(this.textTotal);
			this.groupRange.Controls.Add(this.labelPositionUnit);
			this.groupRange.Controls.Add(this.textPosition);
			this.groupRange.Controls.Add(this.labelPosition);
			this.groupRange.Controls.Add(this.labelLengthUnit);
			this.groupRange.Controls.Add(this.textLength);
			this.groupRange.Controls.Add(this.labelLength);
			this.groupRange.Controls.Add(this.labelStartUnit);
			this.groupRange.Controls.Add(this.labelEndUnit);
			this.groupRange.Controls.Add(this.textEnd);
			this.groupRange.Controls.Add(this.labelEnd);
			this.groupRange.Controls.Add(this.textStart);
			this.groupRange.Controls.Add(this.labelStart);
			this.groupRange.Name = StringTable.TableString137();
			this.groupRange.TabStop = false;
			this.groupRange.Enter += new System.EventHandler(this.groupRange_Enter);
			// 
			// labelTotalUnit
			// 
			resources.ApplyResources(this.labelTotalUnit, StringTable.TableString138());
			this.labelTotalUnit.Name = StringTable.TableString138();
			// 
			// labelTotal
			// 
			resources.ApplyResources(this.labelTotal, StringTable.TableString139());
			this.labelTotal.Name = StringTable.TableString139();
			// 
			// textTotal
			// 
			resources.ApplyResources(this.textTotal, StringTable.TableString140());
			this.textTotal.Name = StringTable.TableString140();
			this.textTotal.ReadOnly = true;
			// 
			// labelPositionUnit
			// 
			resources.ApplyResources(this.labelPositionUnit, StringTable.TableString141());
			this.labelPositionUnit.Name = StringTable.TableString141();
			// 
			// textPosition
			// 
			resources.ApplyResources(this.textPosition, StringTable.TableString142());
			this.textPosition.Name = StringTable.TableString142();
			this.textPosition.TextChanged += new System.EventHandler(this.textPosition_TextChanged);
			this.textPosition.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textPosition_KeyPress);
			// 
			// labelPosition
			// 
			resources.ApplyResources(this.labelPosition, StringTable.TableString143());
			this.labelPosition.Name = StringTable.TableString143();
			// 
			// labelLengthUnit
			// 
			resources.ApplyResources(this.labelLengthUnit, StringTable.TableString144());
			this.labelLengthUnit.Name = StringTable.TableString144();
			// 
			// textLength
			// 
			resources.ApplyResources(this.textLength, StringTable.TableString145());
			this.textLength.Name = StringTable.TableString145();
			this.textLength.TextChanged += new System.EventHandler(this.textLength_TextChanged);
			this.textLength.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textLength_KeyPress);
			// 
			// labelLength
			// 
			resources.ApplyResources(this.labelLength, StringTable.TableString146());
			this.labelLength.Name = StringTable.TableString146();
			// 
			// labelStartUnit
			// 
			resources.ApplyResources(this.labelStartUnit, StringTable.TableString147());
			this.labelStartUnit.Name = StringTable.TableString147();
			// 
			// labelEndUnit
			// 
			resources.ApplyResources(this.labelEndUnit, StringTable.TableString148());
			this.labelEndUnit.Name = StringTable.TableString148();
			// 
			// textEnd
			// 
			resources.ApplyResources(this.textEnd, StringTable.TableString149());
			this.textEnd.Name = StringTable.TableString149();
			this.textEnd.TextChanged += new System.EventHandler(this.textEnd_TextChanged);
			this.textEnd.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textEnd_KeyPress);
			// 
			// labelEnd
			// 
			resources.ApplyResources(this.labelEnd, StringTable.TableString150());
			this.labelEnd.Name = StringTable.TableString150();
			// 
			// textStart
			// 
			resources.ApplyResources(this.textStart, StringTable.TableString151());
			this.textStart.Name = StringTable.TableString151();
			this.textStart.TextChanged += new System.EventHandler(this.textStart_TextChanged);
			this.textStart.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textStart_KeyPress);
			// 
			// labelStart
			// 
			resources.ApplyResources(this.labelStart, StringTable.TableString152());
			this.labelStart.Name = StringTable.TableString152();
			// 
			// contextMenu
			// 
			resources.ApplyResources(this.contextMenu, StringTable.TableString153());
			this.contextMenu.ImageScalingSize = new System.Drawing.Size(32, 32);
			this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemFirstAction,
            this.menuItemSecondAction,
            this.menuItemThirdAction,
            this.menuItemOpenInto,
            this.contextSeparator,
            this.menuItemRange,
            this.menuItemExport});
			this.contextMenu.Name = StringTable.TableString153();
			this.contextMenu.Opened += new System.EventHandler(this.contextMenu_Opened);
			// 
			// menuItemFirstAction
			// 
			resources.ApplyResources(this.menuItemFirstAction, StringTable.TableString154());
			this.menuItemFirstAction.Name = StringTable.TableString154();
			this.menuItemFirstAction.Click += new System.EventHandler(this.menuItemFirstAction_Click);
			// 
			// menuItemSecondAction
			// 
			resources.ApplyResources(this.menuItemSecondAction, StringTable.TableString155());
			this.menuItemSecondAction.Name = StringTable.TableString155();
			this.menuItemSecondAction.Click += new System.EventHandler(this.menuItemSecondAction_Click);
			// 
			// menuItemThirdAction
			// 
			resources.ApplyResources(this.menuItemThirdAction, StringTable.TableString156());
			this.menuItemThirdAction.Name = StringTable.TableString156();
			this.menuItemThirdAction.Click += new System.EventHandler(this.menuItemThirdAction_Click);
			// 
			// menuItemOpenInto
			// 
			resources.ApplyResources(this.menuItemOpenInto, StringTable.TableString157());
			this.menuItemOpenInto.Name = StringTable.TableString157();
			this.menuItemOpenInto.Click += new System.EventHandler(this.menuItemOpenInto_Click);
			// 
			// contextSeparator
			// 
			resources.ApplyResources(this.contextSeparator, StringTable.TableString158());
			this.contextSeparator.Name = StringTable.TableString158();
			// 
			// menuItemRange
			// 
			resources.ApplyResources(this.menuItemRange, StringTable.TableString159());
			this.menuItemRange.Name = StringTable.TableString159();
			this.menuItemRange.Click += new System.EventHandler(this.menuItemRange_Click);
			// 
			// menuItemExport
			// 
			resources.ApplyResources(this.menuItemExport, StringTable.TableString160());
			this.menuItemExport.Name = StringTable.TableString160();
			this.menuItemExport.Click += new System.EventHandler(this.menuItemExport_Click);
			// 
			// audioEditor
			// 
			resources.ApplyResources(this.audioEditor, StringTable.TableString161());
			this.audioEditor.BackColor = System.Drawing.Color.Transparent;
			this.audioEditor.BeginPosition = ((ulong)(0ul));
			this.audioEditor.ContextMenuStrip = this.contextMenu;
			this.audioEditor.WavePointSpacing = 12;
			this.audioEditor.EndPosition = ((ulong)(0ul));
			this.audioEditor.Name = StringTable.TableString161();
			this.audioEditor.SetCurrentPosition(0ul);
			this.audioEditor.Selected = false;
			this.audioEditor.AddSelectionChangedHandler(new ObreLor.UserControlSolteTroEditor.ActionRequestedHandler(this.audioEditor_SelectionChanged));
			this.audioEditor.AddTotalChangedHandler(new ObreLor.UserControlSolteTroEditor.SelectionChangedHandler(this.audioEditor_TotalChanged));
			this.audioEditor.AddPositionChangedHandler(new ObreLor.UserControlSolteTroEditor.PositionChangedHandler(this.audioEditor_PositionChanged));
			this.audioEditor.AddProgressChangedHandler(new ObreLor.UserControlSolteTroEditor.AudioDataEventHandler(this.audioEditor_Notify));
			this.audioEditor.AddRangeStatusHandler(new ObreLor.UserControlSolteTroEditor.ProgressEventHandler(this.audioEditor_Notify));
			this.audioEditor.AddOperationCompletedHandler(new ObreLor.UserControlSolteTroEditor.NotificationEventHandler(this.audioEditor_Notify));
			this.audioEditor.AddUpdatedHandler(new ObreLor.UserControlSolteTroEditor.RefreshRequestedHandler(this.audioEditor_Updated));
			this.audioEditor.AddModifiedHandler(new ObreLor.UserControlSolteTroEditor.ItemActivatedHandler(this.audioEditor_Modified));
			this.audioEditor.Load += new System.EventHandler(this.audioEditor_Load);
			// 
			// imageListFirst
			// 
			this.imageListFirst.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageListFirst.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject(StringTable.TableString162())));
			this.imageListFirst.TransparentColor = System.Drawing.Color.Transparent;
			this.imageListFirst.Images.SetKeyName(0, StringTable.TableString163());
			this.imageListFirst.Images.SetKeyName(1, StringTable.TableString164());
			this.imageListFirst.Images.SetKeyName(2, StringTable.TableString165());
			this.imageListFirst.Images.SetKeyName(3, StringTable.TableString166());
			this.imageListFirst.Images.SetKeyName(4, StringTable.TableString167());
			this.imageListFirst.Images.SetKeyName(5, StringTable.TableString168());
			this.imageListFirst.Images.SetKeyName(6, StringTable.TableString169());
			// 
			// imageListSecond
			// 
			this.imageListSecond.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageListSecond.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject(StringTable.TableString170())));
			this.imageListSecond.TransparentColor = System.Drawing.Color.Transparent;
			this.imageListSecond.Images.SetKeyName(0, StringTable.TableString171());
			this.imageListSecond.Images.SetKeyName(1, StringTable.TableString172());
			this.imageListSecond.Images.SetKeyName(2, StringTable.TableString173());
			this.imageListSecond.Images.SetKeyName(3, StringTable.TableString174());
			this.imageListSecond.Images.SetKeyName(4, StringTable.TableString175());
			this.imageListSecond.Images.SetKeyName(5, StringTable.TableString176());
			this.imageListSecond.Images.SetKeyName(6, StringTable.TableString177());
			// 
			// imageListThird
			// 
			this.imageListThird.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageListThird.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject(StringTable.TableString178())));
			this.imageListThird.TransparentColor = System.Drawing.Color.Transparent;
			this.imageListThird.Images.SetKeyName(0, StringTable.TableString179());
			this.imageListThird.Images.SetKeyName(1, StringTable.TableString180());
			this.imageListThird.Images.SetKeyName(2, StringTable.TableString181());
			this.imageListThird.Images.SetKeyName(3, StringTable.TableString182());
			this.imageListThird.Images.SetKeyName(4, StringTable.TableString183());
			this.imageListThird.Images.SetKeyName(5, StringTable.TableString184());
			this.imageListThird.Images.SetKeyName(6, StringTable.TableString185());
			// 
			// FormAudioEditor
			// 
			resources.ApplyResources(this, StringTable.TableString14());
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnClose;
			this.Controls.Add(this.groupRange);
			this.Controls.Add(this.audioEditor);
			this.Controls.Add(this.linkLabel);
			this.Controls.Add(this.labelNote);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.btnOpen);
			this.Controls.Add(this.menuStrip);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MainMenuStrip = this.menuStrip;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = StringTable.TableString186();
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormAudioEditor_FormClosed);
			this.Load += new System.EventHandler(this.FormAudioEditor_Load);
			this.menuStrip.ResumeLayout(false);
			this.menuStrip.PerformLayout();
			this.groupRange.ResumeLayout(false);
			this.groupRange.PerformLayout();
			this.contextMenu.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
