/*
 * Draws a stereo waveform into a PictureBox and lets the user set a playback position and a sample
 * range with the mouse. RenderWaveform keeps a cached base bitmap at three times the box size
 * holding both channel lanes, drawn by DrawChannel over DrawBackground. Each call copies that
 * bitmap and paints the playhead and selection on the copy, so a non-forced call redraws only
 * these overlays. The position and range live in shared fields (currentPosition, selectionStart,
 * selectionEnd, hasSelection), counted in samples out of audioSamples. The mouse handlers on the
 * box and on the handle PictureBoxes update those fields, call RenderWaveform(false), move the
 * handles through UpdateHandles and raise the selection and position callbacks, while OnResize
 * stacks the controls vertically.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ObreLor
{
    /// <summary>
    /// ObreLor用のユーザーコントロールクラス
    /// </summary>
    public partial class UserControlSolteTroEditor : UserControl
    {
        /// <summary>
        /// 波形データと範囲選択を初期化する
        /// </summary>
        public int ResetState()
        {
            // Zeroes a fixed 2048 entries of each channel buffer, so both arrays must hold at
            // least that many elements.
            for (int i = 0; i < 2048; i++)
            {
                leftChannel[i] = 0.0;
                rightChannel[i] = 0.0;
            }
            // With both lengths at zero, DrawChannel returns right after painting its background,
            // so the render below shows empty black lanes with their centre lines.
            leftLength = 0;
            rightLength = 0;
            hasSelection = false;
            selectionStart = 0;
            selectionEnd = 0;
            // Forced so the cached base bitmap is rebuilt from the cleared buffers instead of
            // being reused; UpdateHandles then hides all handles because hasSelection is now
            // false.
            RenderWaveform(true);
            UpdateHandles();
            audioLengthMs = 0.0;
            timeRuler.DurationTotal_Ms = audioLengthMs;
            return 0;
        }

        public int ClearCache()
        {
            // Passes the stored native handle through and returns the native result unchanged.
            return AudioEditor.NativeEditor.ClearEditorCache(nativeHandle);
        }

        public Boolean CanPaste()
        {
            // The native call returns zero when pasting is not possible; any nonzero value maps to
            // true.
            if (AudioEditor.NativeEditor.CanPaste(nativeHandle) == 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 波形を再生成して再描画する
        /// </summary>
        public int Redraw()
        {
            // Rebuilds the base bitmap, repositions the handles and refreshes the ruler; the value
            // returned is UpdateHandles' result, which is 0.
            RenderWaveform(true);
            int ret = UpdateHandles();
            timeRuler.Refresh();
            return ret;
        }

        /// <summary>
        /// Returns -1 without drawing when the box has no width or height, otherwise 0; force
        /// chooses whether the cached channel image is redrawn or only the overlays.
        /// </summary>
        private int RenderWaveform(bool force)
        {
            // The bitmap is three times the box size in each direction, so a 400x200 box gives
            // 1200x600; pen widths, offsets and font sizes further down are in these bitmap
            // pixels.
            int bmp_width = waveformBox.Width * 3;
            int bmp_height = waveformBox.Height * 3;
            if (bmp_width <= 0)
            {
                return -1;
            }
            if (bmp_height <= 0)
            {
                return -1;
            }
            // With no cached image yet, a full redraw happens even when the caller passed false.
            if (waveBitmap == null)
            {
                force = true;
            }
            Bitmap bmp;
            Rectangle rect_l, rect_r;
            PaintEventArgs paint_l, paint_r;
            if (force)
            {
                if (waveBitmap != null)
                {
                    waveBitmap.Dispose();
                    waveBitmap = null;
                }
                waveBitmap = new Bitmap(
                    bmp_width,
                    bmp_height
                );

                Graphics graph = Graphics.FromImage(waveBitmap);
                // The top half of the bitmap is the lane for the first channel and the bottom half
                // is the lane for the second; with a 600-pixel height each lane is 300 pixels, the
                // second starting at y 300.
                rect_l = new Rectangle(
                    0,
                    0,
                    bmp_width,
                    bmp_height / 2
                );
                // DrawBackground and DrawChannel take their area from ClipRectangle, so the
                // rectangle in each PaintEventArgs is what keeps a channel inside its own half of
                // the shared Graphics.
                paint_l = new PaintEventArgs(graph, rect_l);

                rect_r = new Rectangle(
                    0,
                    bmp_height / 2,
                    bmp_width,
                    bmp_height / 2
                );
                paint_r = new PaintEventArgs(graph, rect_r);

                DrawChannel(paint_l, leftChannel, leftLength, Strings.StringTable.GetString6());
                DrawChannel(paint_r, rightChannel, rightLength, Strings.StringTable.GetString7());

                // A 6-pixel white divider drawn after both channels so it lies on top of their
                // fills.
                Pen pn = new Pen(Color.White, 6);
                Point p1 = new Point(0, bmp_height / 2);
                Point p2 = new Point(bmp_width, bmp_height / 2);
                graph.DrawLine(pn, p1, p2);
                pn.Dispose();
                graph.Dispose();
            }

            // The image currently shown is disposed before a new one replaces it; the cached
            // waveBitmap is a separate object and is kept.
            if (waveformBox.Image != null)
            {
                waveformBox.Image.Dispose();
            }
            GC.Collect();

            // waveBitmapを複製する
            bmp = null;
            // Overlays are painted on a copy, so the cached base bitmap never contains a playhead
            // or selection and can be reused by later non-forced calls.
            bmp = new Bitmap(waveBitmap);

            // graph, rect, paintを更新する
            Graphics graph2 = Graphics.FromImage(bmp);
            Rectangle rect_all = new Rectangle(
                0,
                0,
                bmp_width,
                bmp_height
            );
            PaintEventArgs paint = new PaintEventArgs(graph2, rect_all);

            // 再生位置の描画
            if (audioSamples != 0)
            {
                // The position becomes a fraction of the total, e.g. sample 22050 of 88200 gives
                // 0.25; this step is skipped when audioSamples is 0 because the division would be
                // by zero.
                double start = (double)currentPosition / (double)audioSamples;
                DrawPlayhead(paint, start);
            }
            // 範囲の描画
            if (hasSelection == true && audioSamples != 0)
            {
                // The range is converted to fractions the same way and drawn after the playhead,
                // so the translucent fill covers it.
                double start = (double)selectionStart / (double)audioSamples;
                double end = (double)selectionEnd / (double)audioSamples;
                DrawSelection(paint, start, end);
            }
            graph2.Dispose();
            // The box now holds the copy, which is disposed at the start of the next call.
            waveformBox.Image = bmp;

            return 0;
        }

        /// <summary>
        /// 範囲の始点や終点の位置を再設定する。
        /// </summary>
        /// <returns></returns>
        private int UpdateHandles()
        {
            // Handle positions use the box's on-screen width, not the tripled bitmap width.
            if (hasSelection == true)
            {
                int w = startHandleTop.Size.Width;

                startHandleTop.Visible = true;
                beginMarker.Visible = true;
                endHandleTop.Visible = true;
                bottomRightHandle.Visible = true;

                // Centres the handle on the sample's x position: with the box at Left 0 and width
                // 400, selectionStart 44100 of 88200 and a 10-pixel handle, Left = 0 + 200 - 5 =
                // 195.
                startHandleTop.Left = waveformBox.Left + (int)(waveformBox.Width * ((double)selectionStart / (double)audioSamples)) - w / 2;
                // The marker below the box follows the start handle, and the bottom-right handle
                // follows the end handle, so each pair stays vertically aligned.
                beginMarker.Left = startHandleTop.Left;
                endHandleTop.Left = waveformBox.Left + (int)(waveformBox.Width * ((double)selectionEnd / (double)audioSamples)) - w / 2;
                bottomRightHandle.Left = endHandleTop.Left;
            }
            else
            {
                startHandleTop.Visible = false;
                beginMarker.Visible = false;
                endHandleTop.Visible = false;
                bottomRightHandle.Visible = false;
            }
            return 0;
        }

        /// <summary>
        /// Fills the clip rectangle black and draws a 3-pixel green horizontal line through its
        /// middle; always returns 0.
        /// </summary>
        private int DrawBackground(PaintEventArgs pe)
        {
            Rectangle rect = pe.ClipRectangle;
            SolidBrush brush = new SolidBrush(Color.Black);
            pe.Graphics.FillRectangle(brush, rect);

            // 横中央の横線一行を引く
            int rect_x = rect.X;
            int rect_y = rect.Y;
            int rect_width = rect.Width;
            int rect_height = rect.Height;
            // For the lower lane of a 600-pixel bitmap (y 300, height 300) the centre line falls
            // at y 450.
            int rect_center_y = rect_y + rect_height / 2;
            Pen pen = new Pen(AudioEditor.ThemeColors.LimeGreen, 3);
            Point pos1 = new Point(rect_x, rect_center_y);
            Point pos2 = new Point(rect_x + rect_width, rect_center_y);
            pe.Graphics.DrawLine(pen, pos1, pos2);
            brush.Dispose();
            pen.Dispose();
            return 0;
        }

        /// <summary>
        /// 4点を通るベジェ曲線を描画する
        /// </summary>
        /// <param name="pe"></param>
        /// <returns></returns>
        private int DrawCurve(PaintEventArgs pe)
        {
            // Places four points across the clip rectangle and asks BezierCurveBuilder for control
            // points, then draws one smooth red curve through all four.
            Rectangle rect = pe.ClipRectangle;
            int rect_x = rect.X;
            int rect_y = rect.Y;
            int rect_width = rect.Width;
            int rect_height = rect.Height;
            Pen pen = new Pen(AudioEditor.ThemeColors.RedColor, 3);

            List<AudioEditor.FloatPoint> points = new List<AudioEditor.FloatPoint>();
            AudioEditor.FloatPoint p1 = new AudioEditor.FloatPoint();
            AudioEditor.FloatPoint p2 = new AudioEditor.FloatPoint();
            AudioEditor.FloatPoint p3 = new AudioEditor.FloatPoint();
            AudioEditor.FloatPoint p4 = new AudioEditor.FloatPoint();
            // For a rectangle at 0,0 sized 1200x300 the points are (0,150), (600,75), (800,225)
            // and (960,300).
            p1.X = rect_x;
            p1.Y = rect_y + rect_height / 2;
            p2.X = rect_x + rect_width / 2;
            p2.Y = rect_y + rect_height / 4;
            p3.X = rect_x + rect_width * 2 / 3;
            p3.Y = rect_y + rect_height * 3 / 4;
            p4.X = rect_x + rect_width * 4 / 5;
            p4.Y = rect_y + rect_height;
            points.Add(p1);
            points.Add(p2);
            points.Add(p3);
            points.Add(p4);

            AudioEditor.BezierCurveBuilder builder = new AudioEditor.BezierCurveBuilder();
            List<AudioEditor.BezierSegment> segments = builder.ComputeBezierSegments(points);

            // DrawBeziers takes a start point plus three points per segment, so three segments
            // need 1 + 3x3 = 10 points; each segment's StartPoint and EndPoint become the two
            // control points between consecutive points, and segments must hold at least three
            // entries.
            Point[] bezier_points = new Point[10];
            bezier_points[0].X = (int)points[0].X;
            bezier_points[0].Y = (int)points[0].Y;
            bezier_points[1] = segments[0].StartPoint;
            bezier_points[2] = segments[0].EndPoint;
            bezier_points[3].X = (int)points[1].X;
            bezier_points[3].Y = (int)points[1].Y;
            bezier_points[4] = segments[1].StartPoint;
            bezier_points[5] = segments[1].EndPoint;
            bezier_points[6].X = (int)points[2].X;
            bezier_points[6].Y = (int)points[2].Y;
            bezier_points[7] = segments[2].StartPoint;
            bezier_points[8] = segments[2].EndPoint;
            bezier_points[9].X = (int)points[3].X;
            bezier_points[9].Y = (int)points[3].Y;
            pe.Graphics.DrawBeziers(pen, bezier_points);
            return 0;
        }

        /// <summary>
        /// Draws one channel lane: buf_w holds the samples and wx how many are valid. Returns -100
        /// when nothing is loaded and 0 when wx is zero or less, both after the background is
        /// painted.
        /// </summary>
        private int DrawChannel(PaintEventArgs pe, double[] buf_w, int wx, string name)
        {
            DrawBackground(pe);
            if (!isLoaded)
            {
                return -100;
            }
            if (wx <= 0)
            {
                return 0;
            }

            Rectangle rect = pe.ClipRectangle;

            int rect_x = rect.X;
            int rect_y = rect.Y;
            int rect_width = rect.Width;
            int rect_height = rect.Height;
            // The label is drawn 18 bitmap pixels in from the lane's top-left corner with a
            // 27-unit font.
            Font font = new Font(Strings.StringTable.GetString4(), 27f);
            SolidBrush brush = new SolidBrush(Color.White);
            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Near;
            pe.Graphics.DrawString(name, font, brush, rect_x + 18, rect_y + 18, sf);
            font.Dispose();
            brush.Dispose();
            sf.Dispose();

            // 波形の描画
            int split_margin = 0;
            // One bar every barSpacing pixels, plus one more so the last bar reaches the right
            // edge: width 1200 with barSpacing 6 gives 200 + 1 = 201 bars at x 0 to 1200.
            // barSpacing must not be zero.
            int split_count = (rect_width - split_margin * 2) / barSpacing;
            split_count++;
            int split_count_from_c_api = 0;
            float bin_size = 0.0f;

            split_count_from_c_api = split_count;

            // Samples per bar as a float, e.g. 2048 / 201 ≈ 10.19; the inner loop truncates this
            // to 10, and each bar starts at (int)(x * 10.19).
            bin_size = (float)wx / split_count;
            double[] split_wave_d_array = new double[split_count_from_c_api];
            for (int x = 0; x < split_count; x++)
            {
                double area = 0.0;
                double area_sqrt = 0.0;
                int bin_pos = (int)(x * bin_size);
                int ibinsz = (int)(bin_size);
                // The bar's height value is the square root of the sum of squared samples in its
                // bin, so it grows with both loudness and bin length; positions are clamped to the
                // range 0 to leftLength - 1.
                for (int i = 0; i < ibinsz; i++)
                {
                    int pos = bin_pos + i;
                    if (pos < 0)
                    {
                        pos = 0;
                    }
                    if (pos > leftLength - 1)
                    {
                        pos = leftLength - 1;
                    }
                    double d = buf_w[pos];
                    area += d * d;
                }
                // When there are fewer samples than bars, bin_size is below 1 and the integer bin
                // is empty, so the single sample at the bar's start is used directly, sign
                // included.
                if (ibinsz == 0)
                {
                    int pos = bin_pos;
                    if (pos < 0)
                    {
                        pos = 0;
                    }
                    if (pos > leftLength - 1)
                    {
                        pos = leftLength - 1;
                    }
                    area_sqrt = buf_w[pos];
                }
                else
                {
                    area_sqrt = Math.Sqrt(area);
                }
                split_wave_d_array[x] = area_sqrt;
            }

            // The peak over all bars is used to normalise the bars; it stays 0 for a silent
            // channel.
            double max = 0.0f;
            for (int x = 0; x < split_count; x++)
            {
                double d = split_wave_d_array[x];
                if (d > max)
                {
                    max = d;
                }
            }

            double max_base = max;
            // A zero peak is replaced by 1 so the division below is defined; every bar is then 0
            // and the shape collapses onto the centre line.
            if (max_base == 0)
            {
                max_base = 1.0f;
            }

            // 区間ごとの描画
            Point[] top_points = new Point[split_count];
            Point[] bottom_points = new Point[split_count];
            for (int x = 0; x < split_count; x++)
            {
                int pos_x = rect_x + x * barSpacing;
                double top_rate = split_wave_d_array[x];
                top_rate /= max_base;

                // The normalised value is centred vertically: 0.5 puts the top edge at a quarter
                // of the lane height and the bottom edge at three quarters, and 1.0 spans the full
                // lane.
                double bottom_rate = (1.0f - top_rate) / 2;
                double top_rate2 = ((1.0f - top_rate) / 2) + top_rate;

                int top_pos = (int)(rect_y + bottom_rate * rect_height);
                int bottom_pos = (int)(rect_y + top_rate2 * rect_height);

                Point ppos_top = new Point(pos_x + split_margin, top_pos);
                Point ppos_bottom = new Point(pos_x + split_margin, bottom_pos);

                top_points[x] = ppos_top;
                bottom_points[x] = ppos_bottom;
            }

            // Top points run left to right and bottom points run right to left, so together they
            // trace one closed outline; with three bars the order is T0 T1 T2 B2 B1 B0.
            Point[] draw_points = new Point[split_count * 2];
            for (int i = 0; i < split_count; i++)
            {
                draw_points[i] = top_points[i];
            }
            for (int i = split_count - 1; i >= 0; i--)
            {
                // Maps i = split_count - 1 to index split_count and i = 0 to the last index, 2 *
                // split_count - 1.
                int draw_point_pos = split_count * 2 - 1 - i;
                draw_points[draw_point_pos] = bottom_points[i];
            }

            SolidBrush br = new SolidBrush(AudioEditor.ThemeColors.BrightGreen);
            pe.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            // FillClosedCurve draws a smooth curve through the outline points; the antialias
            // setting stays on the shared Graphics object, so the second channel is drawn with it
            // too.
            pe.Graphics.FillClosedCurve(br, draw_points);
            br.Dispose();
            return 0;
        }

        /// <summary>
        /// 範囲を白くする
        /// </summary>
        /// <param name="pe">pe</param>
        /// <returns>常に0</returns>
        private int DrawSelection(PaintEventArgs pe, double start, double end)
        {
            // start and end are fractions of the lane width, clamped to 0..1; an end of exactly 0
            // draws nothing.
            if (start < 0.0)
            {
                start = 0.0f;
            }
            if (end == 0.0)
            {
                return 0;
            }
            if (start > 1.0)
            {
                start = 1.0f;
            }
            if (end > 1.0)
            {
                end = 1.0f;
            }

            Rectangle rect = pe.ClipRectangle;

            int rect_x = rect.X;
            int rect_y = rect.Y;
            int rect_width = rect.Width;
            int rect_height = rect.Height;
            // With a lane 1200 wide, start 0.25 and end 0.5 give x 300 and 600, a 300-pixel-wide
            // rectangle.
            int start_pos = (int)(rect_x + start * rect_width);
            int end_pos = (int)(rect_x + end * rect_width);
            Rectangle range_rect = new Rectangle(start_pos, rect_y, end_pos - start_pos, rect_height);

            // A white fill at alpha 100 of 255 lightens the waveform underneath, and 3-pixel solid
            // white lines mark both edges.
            SolidBrush brush = new SolidBrush(Color.FromArgb(100, 255, 255, 255));
            pe.Graphics.FillRectangle(brush, range_rect);

            int penWidth = 3;
            Pen pen = new Pen(Color.White, penWidth);
            pe.Graphics.DrawLine(pen, start_pos, rect_y, start_pos, rect_y + rect_height);
            pe.Graphics.DrawLine(pen, end_pos, rect_y, end_pos, rect_y + rect_height);
            brush.Dispose();
            pen.Dispose();

            return 0;
        }


        /// <summary>
        /// 現在再生しているポイントを描画する
        /// </summary>
        /// <param name="pe"></param>
        /// <returns></returns>
        private int DrawPlayhead(PaintEventArgs pe, double start)
        {
            // The fraction is clamped to 0..1 and the line runs from y 0 to the rectangle's
            // height, which matches the full-bitmap rectangle RenderWaveform passes in.
            if (start < 0.0)
            {
                start = 0.0f;
            }
            if (start > 1.0)
            {
                start = 1.0f;
            }

            Rectangle rect = pe.ClipRectangle;

            int rect_width = rect.Width;
            int rect_height = rect.Height;

            if (currentPosition >= 0)
            {
                Pen pen = new Pen(Color.Yellow, 3);
                // GDI+ measures dash lengths in pen widths, so with a 3-pixel pen this gives
                // 9-pixel dashes and 3-pixel gaps.
                float[] fs = new float[] { 3, 1 };
                pen.DashPattern = fs;
                Point pos1 = new Point((int)(rect_width * start), 0);
                Point pos2 = new Point((int)(rect_width * start), rect_height);
                pe.Graphics.DrawLine(pen, pos1, pos2);
                pen.Dispose();
            }

            return 0;
        }

        /// <summary>
        /// コントロールのサイズが変更した時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnResize(object sender, EventArgs e)
        {
            // Space kept below the controls for a horizontal scroll bar plus 4 pixels; it is
            // dropped when the progress bar already matched the control's width before this call.
            int scroll_bar_height = SystemInformation.HorizontalScrollBarHeight + 4;

            // Widths are only ever increased to the control's width here, never reduced.
            if (timeRuler.Width < this.Size.Width)
            {
                timeRuler.Width = this.Size.Width;
            }
            if (waveformBox.Width < this.Size.Width)
            {
                waveformBox.Width = this.Size.Width;
            }
            int progress_width = progressBar.Width;
            if (progress_width < this.Size.Width)
            {
                progressBar.Width = this.Size.Width;
            }
            if (progress_width == this.Size.Width)
            {
                scroll_bar_height = 0;
            }
            timeRuler.Left = 0;
            waveformBox.Left = 0;
            progressBar.Left = 0;
            // The waveform box gets whatever height remains after the handle row, ruler, marker
            // row, progress bar and reserved space.
            waveformBox.Height = this.Size.Height - startHandleTop.Height - timeRuler.Height - beginMarker.Height - progressBar.Height - scroll_bar_height;
            // Stacked top to bottom: start and end handles, time ruler, waveform box, the marker
            // and bottom-right handle row, then the progress bar.
            startHandleTop.Top = endHandleTop.Top = 0;
            timeRuler.Top = startHandleTop.Top + startHandleTop.Height;
            waveformBox.Top = timeRuler.Top + timeRuler.Height;
            beginMarker.Top = bottomRightHandle.Top = waveformBox.Top + waveformBox.Height;
            progressBar.Top = beginMarker.Top + beginMarker.Height;
        }

        /// <summary>
        /// 波形がクリックされたとき
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnMouseDown(object sender, MouseEventArgs e)
        {
            // Clamps the pointer x to 0..box width, then maps it to a sample, e.g. x 100 in a
            // 400-wide box with 88200 samples gives 22050; the raw e.X is kept so the release can
            // be compared with it.
            float max = waveformBox.Width;
            float sender_pos_x = e.X;
            if (sender_pos_x < 0.0f)
            {
                sender_pos_x = 0.0f;
            }
            if (sender_pos_x > max)
            {
                sender_pos_x = max;
            }

            if (e.Button == MouseButtons.Left)
            {
                isDragging = true;
                selectionStart = (ulong)(sender_pos_x * (float)audioSamples / max);
                dragStartX = e.X;
            }
        }

        /// <summary>
        /// 波形をドラッグ中
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            float max = waveformBox.Width;
            float sender_pos_x = e.X;
            if (sender_pos_x < 0.0f)
            {
                sender_pos_x = 0.0f;
            }
            if (sender_pos_x > max)
            {
                sender_pos_x = max;
            }

            // ドラッグした瞬間に対応する範囲の終点も変化させる
            if (e.Button == MouseButtons.Left && isDragging == true)
            {
                // While dragging, the end follows the pointer with no sorting, so start may be
                // past end until the button is released; the playhead jumps to the start.
                hasSelection = true;
                selectionEnd = (ulong)(sender_pos_x * (float)audioSamples / max);
                currentPosition = selectionStart;
                RenderWaveform(false);
                UpdateHandles();
                // Both callbacks receive the waveform box as sender and empty event data.
                if (selectionChangedHandler != null)
                {
                    selectionChangedHandler(waveformBox, new EventArgs());
                }
                if (positionChangedHandler != null)
                {
                    positionChangedHandler(waveformBox, new EventArgs());
                }
            }
        }

        /// <summary>
        /// 波形から手を離した
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnMouseUp(object sender, MouseEventArgs e)
        {
            float max = waveformBox.Width;
            float sender_pos_x = e.X;
            if (sender_pos_x < 0.0f)
            {
                sender_pos_x = 0.0f;
            }
            if (sender_pos_x > max)
            {
                sender_pos_x = max;
            }

            // ドラッグしていないマウスアップ処理だった場合は
            // 範囲を解除し、再生ポイントを移動する
            if (e.Button == MouseButtons.Left)
            {
                // A release after a press on the box ends the drag, sets the end from the release
                // x and sorts the pair so selectionStart <= selectionEnd.
                if (isDragging == true)
                {
                    isDragging = false;

                    // もし範囲を確定させるだけだった場合
                    if (e.X == dragStartX)
                    {
                        // 範囲確定をtrue
                        hasSelection = true;

                        //終点を設定する
                        selectionEnd = (ulong)(sender_pos_x * (float)audioSamples / max);

                        // 始点が終点を超えてしまっていた場合は、
                        // 終点値を始点値、始点値を終点値にしてスワップする
                        if (selectionStart > selectionEnd)
                        {
                            // Swap so the range always runs forward, e.g. start 5000 and end 2000
                            // become 2000 and 5000.
                            ulong tmp = selectionStart;
                            selectionStart = selectionEnd;
                            selectionEnd = tmp;
                        }
                        currentPosition = selectionStart;

                        // 画像データの再生成と再描画を行う。
                        // ただし、波形データは再生成しない
                        RenderWaveform(false);
                        UpdateHandles();

                        // 範囲選択が変更されたイベントコールバック関数の呼び出し
                        if (selectionChangedHandler != null)
                        {
                            selectionChangedHandler(waveformBox, new EventArgs());
                        }
                        if (positionChangedHandler != null)
                        {
                            positionChangedHandler(waveformBox, new EventArgs());
                        }
                    }
                    else
                    {
                        // End sample taken from the clamped release x, computed the same way as
                        // the start at mouse-down.
                        ulong range_end_2 = (ulong)(sender_pos_x * (float)audioSamples / max);

                        // 範囲確定をtrue
                        hasSelection = true;

                        selectionEnd = range_end_2;

                        // 始点が終点を超えてしまっていた場合は、
                        // 終点値を始点値、始点値を終点値にしてスワップする
                        if (selectionStart > selectionEnd)
                        {
                            ulong tmp = selectionStart;
                            selectionStart = selectionEnd;
                            selectionEnd = tmp;
                        }
                        currentPosition = selectionStart;

                        // 画像データの再生成と再描画を行う。
                        // ただし、波形データは再生成しない
                        RenderWaveform(false);
                        UpdateHandles();

                        // 範囲選択が変更されたイベントコールバック関数の呼び出し
                        if (selectionChangedHandler != null)
                        {
                            selectionChangedHandler(waveformBox, new EventArgs());
                        }
                        if (positionChangedHandler != null)
                        {
                            positionChangedHandler(waveformBox, new EventArgs());
                        }
                    }
                }
                else
                {
                    // ドラッグしていなかった場合、範囲設定をfalseにする
                    hasSelection = false;

                    // 再生ポイントを変更する
                    currentPosition = (ulong)(sender_pos_x * (float)audioSamples / max);

                    // 範囲無効
                    hasSelection = false;

                    // 画像データの再生成と再描画を行う。
                    // ただし、波形データは再生成しない
                    RenderWaveform(false);
                    // With no press on the box beforehand, the release only moves the playhead to
                    // the clicked sample, UpdateHandles hides the handles, and only the position
                    // callback fires.
                    UpdateHandles();

                    // ロケーションが変更されたイベントコールバック関数の呼び出し
                    if (positionChangedHandler != null)
                    {
                        positionChangedHandler(waveformBox, new EventArgs());
                    }
                    return;
                }
            }
        }

        /// <summary>
        /// 始点ハンドルのMouseDown
        /// </summary>
        /// <param name="sender">始点ハンドル</param>
        /// <param name="e">イベント引数</param>
        private void OnStartHandleMouseDown(object sender, MouseEventArgs e)
        {
            // 左クリックされた時で
            if (e.Button == MouseButtons.Left)
            {
                // 開始位置を現在のクリック位置に設定
                dragOffset.X = e.X;
                // dragOffset.X holds the press x in the handle's own coordinates, so the handle
                // keeps the same spot under the pointer while it moves.
                isStartHandleDragging = true;
            }
        }

        /// <summary>
        /// 始点ハンドルがマウスで動かされている時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnStartHandleMouseMove(object sender, MouseEventArgs e)
        {
            // 左クリックされた時で
            if (isStartHandleDragging == true)
            {
                PictureBox btn = (PictureBox)sender;
                // e.X is relative to the handle, so it moves by e.X - dragOffset.X: a press at 5
                // and a move to 12 shift it 7 pixels right; it is clamped so its centre stays
                // between the box's left and right edges.
                btn.Left = e.X + btn.Left - dragOffset.X;
                int min = waveformBox.Left - btn.Width / 2;
                int max = waveformBox.Left + waveformBox.Width - btn.Width / 2;
                if (btn.Left < min)
                {
                    btn.Left = min;
                }
                if (btn.Left > max)
                {
                    btn.Left = max;
                }

                // The handle's centre as a fraction of the box: a 10-pixel handle at Left 195 over
                // a box at 0 with width 400 gives (195 - 0 + 5) / 400 = 0.5.
                double pos_rate = (double)(btn.Left - waveformBox.Left + (btn.Width / 2)) / (double)waveformBox.Width;
                if (pos_rate < 0)
                {
                    pos_rate = 0;
                }
                if (pos_rate > 1.0f)
                {
                    pos_rate = 1.0f;
                }
                selectionStart = (ulong)(pos_rate * audioSamples);

                // ハンドルを移動した瞬間に対応する範囲も変化させる
                if (selectionStart > selectionEnd)
                {
                    // A start dragged past the end is swapped to keep selectionStart <=
                    // selectionEnd before the playhead is moved to the start.
                    ulong tmp = selectionStart;
                    selectionStart = selectionEnd;
                    selectionEnd = tmp;
                }
                currentPosition = selectionStart;
                // Only the overlays are redrawn; UpdateHandles is not called, so handle positions
                // stay where this drag put them.
                RenderWaveform(false);
                if (selectionChangedHandler != null)
                {
                    selectionChangedHandler(waveformBox, new EventArgs());
                }
                if (positionChangedHandler != null)
                {
                    positionChangedHandler(waveformBox, new EventArgs());
                }
            }
        }

        /// <summary>
        /// 始点ハンドルから手を離した
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnStartHandleMouseUp(object sender, MouseEventArgs e)
        {
            // マウスの左ボタンが離された時
            if (e.Button == MouseButtons.Left)
            {
                // Ending the drag here stops later mouse moves over the handle from changing the
                // range.
                isStartHandleDragging = false;
            }
        }

        /// <summary>
        /// 終点ハンドルのMouseDown
        /// </summary>
        /// <param name="sender">終点ハンドル</param>
        /// <param name="e">イベント引数</param>
        private void OnEndHandleMouseDown(object sender, MouseEventArgs e)
        {
            // 左クリックされた時で
            if (e.Button == MouseButtons.Left)
            {
                // 開始位置を現在のクリック位置に設定
                dragOffset.X = e.X;
                // Same as the start handle: stores the press x so the end handle keeps its grip
                // point while it moves.
                isEndHandleDragging = true;
            }
        }

        /// <summary>
        /// 終点ハンドルがマウスで動かされている時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnEndHandleMouseMove(object sender, MouseEventArgs e)
        {
            // 左クリックされた時で
            if (isEndHandleDragging == true)
            {
                PictureBox btn = (PictureBox)sender;
                // Moved and clamped the same way as the start handle, then its centre is turned
                // into a fraction of the box width.
                btn.Left = e.X + btn.Left - dragOffset.X;
                int min = waveformBox.Left - btn.Width / 2;
                int max = waveformBox.Left + waveformBox.Width - btn.Width / 2;
                if (btn.Left < min)
                {
                    btn.Left = min;
                }
                if (btn.Left > max)
                {
                    btn.Left = max;
                }

                double pos_rate = (double)(btn.Left - waveformBox.Left + (btn.Width / 2)) / (double)waveformBox.Width;
                if (pos_rate < 0)
                {
                    pos_rate = 0;
                }
                if (pos_rate > 1.0f)
                {
                    pos_rate = 1.0f;
                }
                // The fraction becomes the end sample, e.g. 0.75 of 88200 gives 66150; if this
                // falls before the start, the two are swapped below.
                selectionEnd = (ulong)(pos_rate * audioSamples);

                // ハンドルを移動した瞬間に対応する範囲も変化させる
                if (selectionStart > selectionEnd)
                {
                    ulong tmp = selectionStart;
                    selectionStart = selectionEnd;
                    selectionEnd = tmp;
                }
                currentPosition = selectionStart;
                RenderWaveform(false);
                if (selectionChangedHandler != null)
                {
                    selectionChangedHandler(waveformBox, new EventArgs());
                }
                if (positionChangedHandler != null)
                {
                    positionChangedHandler(waveformBox, new EventArgs());
                }
            }
        }

        /// <summary>
        /// 終点ハンドルから手を離した
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnEndHandleMouseUp(object sender, MouseEventArgs e)
        {
            // マウスの左ボタンが離された時
            if (e.Button == MouseButtons.Left)
            {
                // Ending the drag here means later mouse moves over the end handle no longer
                // change the range.
                isEndHandleDragging = false;
            }
        }
    }
}
