/*
 * Lets the user drag two bottom thumbs to set a sample range on the waveform, redraws on first
 * paint and on each timer tick, draws the arrow images for the four handle boxes, lays out the
 * child controls, and forwards calls to a native editor through nativeHandle. A thumb drag turns
 * the pixel position of the thumb's centre into a fraction of the waveform width, then into a
 * sample index. It keeps selectionStart no greater than selectionEnd, moves currentPosition to
 * selectionStart, redraws and raises the selection and position events. The drag flags are shared
 * with the other mouse handlers and are all cleared when the control gets a mouse up.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ObreLor
{
    public partial class UserControlSolteTroEditor : UserControl
    {
        /// <summary>
        /// Only the left button starts a drag. e.X is relative to the thumb, so storing it keeps
        /// the grabbed point under the pointer while the thumb moves.
        /// </summary>
        private void onLeftThumbMouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                dragOffset.X = e.X;
                isLeftThumbDragging = true;
            }
        }

        /// <summary>
        /// Runs on every mouse move over the thumb, but does work only while a left-button drag
        /// that began on this thumb is active.
        /// </summary>
        private void onLeftThumbMouseMove(object sender, MouseEventArgs e)
        {
            if (isLeftThumbDragging)
            {
                PictureBox ctrl = (PictureBox)sender;
                // The term e.X - dragOffset.X is how far the pointer has moved since the press,
                // and the thumb shifts by that amount. For example, a press at X=5 and a move to
                // X=12 raise Left by 7.
                ctrl.Left = e.X + ctrl.Left - dragOffset.X;
                // These checks keep the thumb's centre inside the waveform's horizontal span. With
                // the waveform at Left 0 and width 752, and a 16-pixel thumb, Left is clamped to
                // the range -8 to 744.
                if (ctrl.Left < waveformBox.Left - ctrl.Width / 2)
                    ctrl.Left = waveformBox.Left - ctrl.Width / 2;
                if (ctrl.Left > waveformBox.Left + waveformBox.Width - ctrl.Width / 2)
                    ctrl.Left = waveformBox.Left + waveformBox.Width - ctrl.Width / 2;

                // The fraction is the thumb centre's offset into the waveform divided by its
                // width. For example, Left 368 gives (368 + 8) / 752 = 0.5, and Left 744 gives
                // exactly 1.0.
                double f = (double)(ctrl.Left - waveformBox.Left + ctrl.Width / 2) / waveformBox.Width;
                // Clamping to 0..1 keeps the computed sample index between 0 and audioSamples.
                if (f < 0) f = 0;
                if (f > 1.0) f = 1.0;

                // The fraction scales the total sample count and is truncated toward zero. For
                // example, 0.5 of 1,000,000 samples gives 500000.
                selectionStart = (ulong)(f * audioSamples);
                // Dragging the start thumb past the end swaps the two values, so selectionEnd then
                // holds this thumb's sample. The thumbs do not trade roles.
                if (selectionStart > selectionEnd)
                {
                    ulong tmp = selectionStart;
                    selectionStart = selectionEnd;
                    selectionEnd = tmp;
                }
                // After every thumb move, the playback position snaps to the start of the
                // selection.
                currentPosition = selectionStart;
                RenderWaveform(false);
                // Both events use waveformBox as the sender, and the selection event is raised
                // before the position event.
                if (selectionChangedHandler != null) selectionChangedHandler(waveformBox, new EventArgs());
                if (positionChangedHandler != null) positionChangedHandler(waveformBox, new EventArgs());
            }
        }

        /// <summary>
        /// Only a left-button release ends this thumb's drag.
        /// </summary>
        private void onLeftThumbMouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left) isLeftThumbDragging = false;
        }

        private void onRightThumbMouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                dragOffset.X = e.X;
                isRightThumbDragging = true;
            }
        }

        /// <summary>
        /// Mirrors onLeftThumbMouseMove step for step, with the same clamping, fraction and swap
        /// rule, but writes selectionEnd instead of selectionStart.
        /// </summary>
        private void onRightThumbMouseMove(object sender, MouseEventArgs e)
        {
            if (isRightThumbDragging)
            {
                PictureBox ctrl = (PictureBox)sender;
                ctrl.Left = e.X + ctrl.Left - dragOffset.X;
                if (ctrl.Left < waveformBox.Left - ctrl.Width / 2)
                    ctrl.Left = waveformBox.Left - ctrl.Width / 2;
                if (ctrl.Left > waveformBox.Left + waveformBox.Width - ctrl.Width / 2)
                    ctrl.Left = waveformBox.Left + waveformBox.Width - ctrl.Width / 2;

                double f = (double)(ctrl.Left - waveformBox.Left + ctrl.Width / 2) / waveformBox.Width;
                if (f < 0) f = 0;
                if (f > 1.0) f = 1.0;

                // If this value falls below selectionStart, the swap below makes it the new start.
                selectionEnd = (ulong)(f * audioSamples);
                if (selectionStart > selectionEnd)
                {
                    ulong tmp = selectionStart;
                    selectionStart = selectionEnd;
                    selectionEnd = tmp;
                }
                // Even when the end thumb moves, the position is reset to selectionStart, not to
                // selectionEnd.
                currentPosition = selectionStart;
                RenderWaveform(false);
                if (selectionChangedHandler != null) selectionChangedHandler(waveformBox, new EventArgs());
                if (positionChangedHandler != null) positionChangedHandler(waveformBox, new EventArgs());
            }
        }

        private void onRightThumbMouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left) isRightThumbDragging = false;
        }

        /// <summary>
        /// A release anywhere on the control clears all four drag flags, including those of the two
        /// top handles. This stops a drag from staying active after a release that its own box did
        /// not receive.
        /// </summary>
        private void onControlMouseUp(object sender, MouseEventArgs e)
        {
            isStartHandleDragging = false;
            isEndHandleDragging = false;
            isLeftThumbDragging = false;
            isRightThumbDragging = false;
        }

        /// <summary>
        /// Only the first paint renders the waveform, places the handles and refreshes the ruler.
        /// Later paints do nothing here.
        /// </summary>
        private void onPaintRedraw(object sender, PaintEventArgs e)
        {
            if (isFirstPaint)
            {
                isFirstPaint = false;
                RenderWaveform(false);
                UpdateHandles();
                timeRuler.Refresh();
            }
        }

        /// <summary>
        /// Each tick of playbackTimer redraws and reports a position change, so listeners can
        /// follow the position while the timer runs.
        /// </summary>
        private void onTimerTick(object sender, EventArgs e)
        {
            RenderWaveform(false);
            if (positionChangedHandler != null) positionChangedHandler(waveformBox, new EventArgs());
        }

        /// <summary>
        /// Draws an inset pentagon with a flat top and sides that meet at a point at the bottom
        /// centre. It is filled orange-red with a mostly opaque black outline on a transparent
        /// background. The caller owns the returned bitmap, and the pen, brush, path and Graphics
        /// are disposed here.
        /// </summary>
        private Bitmap createDownArrowBitmap(int w, int h)
        {
            int penWidth = LogicalToDeviceUnits(1);
            Pen myPen = new Pen(Color.FromArgb(223, 0, 0, 0), penWidth);
            Brush myBrush = new SolidBrush(Color.OrangeRed);
            Bitmap myBitmap = new Bitmap(w, h);
            Graphics myGraphics = Graphics.FromImage(myBitmap);
            myGraphics.Clear(Color.Transparent);

            // The inset scales with DPI. For a 16x16 box at 100% scaling, gap is 2, w0 and h0 are
            // 12, and the tip lands at (8, 14).
            int gap = LogicalToDeviceUnits(2);
            int w0 = w - gap * 2;
            int h0 = h - gap * 2;
            System.Drawing.Drawing2D.GraphicsPath p = new System.Drawing.Drawing2D.GraphicsPath();
            // The path runs down the left side to mid height, slants to the bottom tip, slants
            // back up, climbs the right side and closes along the top edge.
            p.AddLine(gap, gap, gap, gap + h0 / 2);
            p.AddLine(gap, gap + h0 / 2, gap + w0 / 2, gap + h0);
            p.AddLine(gap + w0 / 2, gap + h0, gap + w0, gap + h0 / 2);
            p.AddLine(gap + w0, gap + h0 / 2, gap + w0, gap);
            p.AddLine(gap + w0, gap, gap, gap);
            myGraphics.FillPath(myBrush, p);
            myGraphics.DrawPath(myPen, p);
            myGraphics.Dispose();
            p.Dispose();
            myPen.Dispose();
            myBrush.Dispose();
            return myBitmap;
        }

        /// <summary>
        /// Vertical mirror of createDownArrowBitmap, with the point at the top centre and a flat
        /// bottom edge. The caller owns the returned bitmap.
        /// </summary>
        private Bitmap createUpArrowBitmap(int w, int h)
        {
            int penWidth = LogicalToDeviceUnits(1);
            Pen myPen = new Pen(Color.FromArgb(223, 0, 0, 0), penWidth);
            Brush myBrush = new SolidBrush(Color.OrangeRed);
            Bitmap myBitmap = new Bitmap(w, h);
            Graphics myGraphics = Graphics.FromImage(myBitmap);
            myGraphics.Clear(Color.Transparent);

            int gap = LogicalToDeviceUnits(2);
            int w0 = w - gap * 2;
            int h0 = h - gap * 2;
            System.Drawing.Drawing2D.GraphicsPath p = new System.Drawing.Drawing2D.GraphicsPath();
            // The path slants from the top apex to the left at mid height, goes down to the
            // bottom, across it, up the right side and back to the apex.
            p.AddLine(gap + w0 / 2, gap, gap, gap + h0 / 2);
            p.AddLine(gap, gap + h0 / 2, gap, gap + h0);
            p.AddLine(gap, gap + h0, gap + w0, gap + h0);
            p.AddLine(gap + w0, gap + h0, gap + w0, gap + h0 / 2);
            p.AddLine(gap + w0, gap + h0 / 2, gap + w0 / 2, gap);
            myGraphics.FillPath(myBrush, p);
            myGraphics.DrawPath(myPen, p);
            myGraphics.Dispose();
            p.Dispose();
            myPen.Dispose();
            myBrush.Dispose();
            return myBitmap;
        }

        /// <summary>
        /// All four handles take their size from startHandleTop, which matches their 16x16 layout
        /// size. The down arrow goes to the two top handles and the up arrow to the two bottom
        /// thumbs.
        /// </summary>
        private void updateThumbImages()
        {
            int w = startHandleTop.Width;
            int h = startHandleTop.Height;
            Bitmap b1 = createDownArrowBitmap(w, h);
            Bitmap b2 = createUpArrowBitmap(w, h);
            // Each bitmap is shared by two boxes, so the old image is disposed through only one
            // box of each pair. This avoids disposing a bitmap twice when this method set both
            // boxes.
            startHandleTop.Image?.Dispose();
            beginMarker.Image?.Dispose();
            startHandleTop.Image = b1;
            endHandleTop.Image = b1;
            beginMarker.Image = b2;
            bottomRightHandle.Image = b2;
        }

        /// <summary>
        /// LogicalToDeviceUnits returns new values after a DPI change, so the arrow images are
        /// redrawn at the new pen width and inset.
        /// </summary>
        private void onDpiChanged(object sender, EventArgs e)
        {
            updateThumbImages();
        }

        /// <summary>
        /// The components container holds the timer, the scroll panel and the ruler, which were
        /// created with it in initializeComponent.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the child control tree inside a scroll panel that fills the control, then wires
        /// the mouse, timer, load, resize and paint events. SuspendLayout and BeginInit calls
        /// bracket the property settings so layout and initialization run once, at the matching
        /// Resume and EndInit calls at the end.
        /// </summary>
        private void initializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            // Created with the components container so the timer is disposed together with it.
            this.playbackTimer = new System.Windows.Forms.Timer(this.components);
            this.scrollPanel = new AudioEditor.ScrollablePanel(this.components);
            this.timeRuler = new AudioEditor.TimeRuler(this.components);
            this.waveformBox = new System.Windows.Forms.PictureBox();
            this.bottomRightHandle = new System.Windows.Forms.PictureBox();
            this.beginMarker = new System.Windows.Forms.PictureBox();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.endHandleTop = new System.Windows.Forms.PictureBox();
            this.startHandleTop = new System.Windows.Forms.PictureBox();
            this.scrollPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.waveformBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bottomRightHandle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.beginMarker)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.endHandleTop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.startHandleTop)).BeginInit();
            this.SuspendLayout();
            // Only Tick is wired here; Interval and Enabled are not set in this method.
            this.playbackTimer.Tick += onTimerTick;
            this.scrollPanel.AutoScroll = true;
            this.scrollPanel.Controls.Add(this.timeRuler);
            this.scrollPanel.Controls.Add(this.waveformBox);
            this.scrollPanel.Controls.Add(this.bottomRightHandle);
            this.scrollPanel.Controls.Add(this.beginMarker);
            this.scrollPanel.Controls.Add(this.progressBar);
            this.scrollPanel.Controls.Add(this.endHandleTop);
            this.scrollPanel.Controls.Add(this.startHandleTop);
            this.scrollPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scrollPanel.Location = new System.Drawing.Point(0, 0);
            this.scrollPanel.Name = "panelWave";
            this.scrollPanel.Size = new System.Drawing.Size(770, 387);
            this.scrollPanel.TabIndex = 7;
            this.timeRuler.DurationTotal_Ms = 0.0;
            // The children stack vertically: top handles at y 0 to 16, the ruler from 16 to 46,
            // the waveform from 46 to 325, the bottom thumbs at 331 and the progress bar at 353.
            this.timeRuler.Location = new System.Drawing.Point(0, 16);
            this.timeRuler.Name = "rulerPanel";
            this.timeRuler.Size = new System.Drawing.Size(752, 30);
            this.timeRuler.TabIndex = 7;
            this.timeRuler.Text = "rulerPanel1";
            this.waveformBox.BackColor = System.Drawing.Color.Transparent;
            this.waveformBox.Location = new System.Drawing.Point(0, 46);
            this.waveformBox.Name = "picturePanel";
            this.waveformBox.Size = new System.Drawing.Size(752, 279);
            // StretchImage scales whatever image is rendered into the box to the box's current
            // size.
            this.waveformBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.waveformBox.TabIndex = 5;
            this.waveformBox.TabStop = false;
            this.waveformBox.MouseDown += OnMouseDown;
            this.waveformBox.MouseMove += OnMouseMove;
            this.waveformBox.MouseUp += OnMouseUp;
            this.bottomRightHandle.BackColor = System.Drawing.SystemColors.Control;
            this.bottomRightHandle.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bottomRightHandle.Location = new System.Drawing.Point(461, 331);
            this.bottomRightHandle.Name = "pictureLoopRightV";
            this.bottomRightHandle.Size = new System.Drawing.Size(16, 16);
            this.bottomRightHandle.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.bottomRightHandle.TabIndex = 4;
            this.bottomRightHandle.TabStop = false;
            this.bottomRightHandle.Visible = false;
            // This bottom thumb drives selectionEnd, and beginMarker below drives selectionStart.
            this.bottomRightHandle.MouseDown += onRightThumbMouseDown;
            this.bottomRightHandle.MouseMove += onRightThumbMouseMove;
            this.bottomRightHandle.MouseUp += onRightThumbMouseUp;
            this.beginMarker.BackColor = System.Drawing.SystemColors.Control;
            this.beginMarker.Cursor = System.Windows.Forms.Cursors.Hand;
            this.beginMarker.Location = new System.Drawing.Point(3, 331);
            this.beginMarker.Name = "pictureLoopLeftV";
            this.beginMarker.Size = new System.Drawing.Size(16, 16);
            this.beginMarker.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.beginMarker.TabIndex = 3;
            this.beginMarker.TabStop = false;
            this.beginMarker.Visible = false;
            this.beginMarker.MouseDown += onLeftThumbMouseDown;
            this.beginMarker.MouseMove += onLeftThumbMouseMove;
            this.beginMarker.MouseUp += onLeftThumbMouseUp;
            // Anchored bottom-left, so the bar keeps its distance from the bottom edge as the
            // panel resizes.
            this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.progressBar.BackColor = System.Drawing.SystemColors.Control;
            this.progressBar.Location = new System.Drawing.Point(0, 353);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(752, 12);
            this.progressBar.TabIndex = 2;
            this.endHandleTop.BackColor = System.Drawing.SystemColors.Control;
            this.endHandleTop.Cursor = System.Windows.Forms.Cursors.Hand;
            this.endHandleTop.Location = new System.Drawing.Point(461, 0);
            this.endHandleTop.Name = "pictureLoopLeft";
            this.endHandleTop.Size = new System.Drawing.Size(16, 16);
            this.endHandleTop.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.endHandleTop.TabIndex = 1;
            this.endHandleTop.TabStop = false;
            this.endHandleTop.Visible = false;
            // The top handles use their own handlers, separate from the thumb handlers in this
            // file.
            this.endHandleTop.MouseDown += OnEndHandleMouseDown;
            this.endHandleTop.MouseMove += OnEndHandleMouseMove;
            this.endHandleTop.MouseUp += OnEndHandleMouseUp;
            this.startHandleTop.BackColor = System.Drawing.SystemColors.Control;
            this.startHandleTop.Cursor = System.Windows.Forms.Cursors.Hand;
            this.startHandleTop.Location = new System.Drawing.Point(3, 3);
            this.startHandleTop.Name = "pictureLoopRight";
            this.startHandleTop.Size = new System.Drawing.Size(16, 16);
            this.startHandleTop.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.startHandleTop.TabIndex = 0;
            this.startHandleTop.TabStop = false;
            this.startHandleTop.Visible = false;
            this.startHandleTop.MouseDown += OnStartHandleMouseDown;
            this.startHandleTop.MouseMove += OnStartHandleMouseMove;
            this.startHandleTop.MouseUp += OnStartHandleMouseUp;
            // Font-based autoscaling with a 6x12 base font size scales these pixel positions and
            // sizes on screens with other fonts or DPI.
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.scrollPanel);
            this.Name = "UserControlSolteTroEditor";
            this.Size = new System.Drawing.Size(770, 387);
            this.Load += InitializeCallbacks;
            this.SizeChanged += OnResize;
            this.Paint += onPaintRedraw;
            this.MouseUp += onControlMouseUp;
            this.scrollPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.waveformBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bottomRightHandle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.beginMarker)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.endHandleTop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.startHandleTop)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Both channel buffer lengths are reset to 2048 before each call, and the buffers and
        /// progress and finish callbacks go to the native side. A result of 0 on a non-UI thread
        /// makes the UI thread run refreshView synchronously through Invoke. On the UI thread, no
        /// refresh happens here. The native result is returned unchanged.
        /// </summary>
        private int fetchDrawData()
        {
            leftLength = 2048;
            rightLength = 2048;
            int num = AudioEditor.NativeEditor.FetchDrawData(nativeHandle, leftChannel, leftLength, rightChannel, rightLength, drawProgressCallback, drawFinishCallback);
            if (num == 0 && InvokeRequired)
                Invoke(new MethodInvoker(refreshView));
            return num;
        }

        /// <summary>
        /// This is the only render call in this file that passes true.
        /// </summary>
        private void refreshView()
        {
            RenderWaveform(true);
        }

        /// <summary>
        /// This and the following wrappers pass nativeHandle to NativeEditor and return its result
        /// unchanged.
        /// </summary>
        private ulong getSampleCount()
        {
            return AudioEditor.NativeEditor.GetSamplesPerChannel(nativeHandle);
        }

        private int getSampleRate()
        {
            return AudioEditor.NativeEditor.GetInnerSampleRate(nativeHandle);
        }

        private ulong getSavedBegin()
        {
            return AudioEditor.NativeEditor.GetSavedBeginPos(nativeHandle);
        }

        private ulong getSavedEnd()
        {
            return AudioEditor.NativeEditor.GetSavedEndPos(nativeHandle);
        }

        private string getLocalCacheFile()
        {
            return AudioEditor.NativeEditor.GetLocalCacheFile(nativeHandle);
        }

        private int undoEdit()
        {
            return AudioEditor.NativeEditor.UndoEdit(nativeHandle);
        }

        private int redoEdit()
        {
            return AudioEditor.NativeEditor.RedoEdit(nativeHandle);
        }

        /// <summary>
        /// Stops playback first. If a modified listener exists and the call runs off the UI thread,
        /// the modified event is then raised on the UI thread through Invoke. A call on the UI
        /// thread raises no event here.
        /// </summary>
        private int stopPlayback()
        {
            int num = AudioEditor.NativeEditor.StopPlayback(nativeHandle);
            if (modifiedHandler != null && InvokeRequired)
                Invoke(new MethodInvoker(raiseModified));
            return num;
        }

        /// <summary>
        /// modifiedHandler is not checked for null here, so callers must check it first, as
        /// stopPlayback does.
        /// </summary>
        private void raiseModified()
        {
            modifiedHandler(this, new EventArgs());
        }
    }
}
