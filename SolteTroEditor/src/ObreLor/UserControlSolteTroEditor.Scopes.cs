using System;
using System.Drawing;
using System.Windows.Forms;
using AudioEditor;

namespace ObreLor
{
    public partial class UserControlSolteTroEditor : UserControl
    {
        /// <summary>
        /// This hides the Control member. It scales by the primary screen's DPI relative to 96, so
        /// at 144 DPI a value of 10 becomes 15.
        /// </summary>
        private new int LogicalToDeviceUnits(int value)
        {
            using (Graphics graphics = Graphics.FromHwnd(IntPtr.Zero))
            {
                return (int)Math.Round(value * graphics.DpiX / 96f);
            }
        }

        /// <summary>
        /// Each job class holds its arguments in fields so that run() can be handed to Task.Run.
        /// Every native call receives the owner's handle and the owner's callbacks.
        /// </summary>
        private class ImportJob
        {
            public UserControlSolteTroEditor owner;
            public string fileName;

            public int run()
            {
                // The length passed here is the string's count of UTF-16 chars, not a byte count.
                return NativeEditor.ImportFile(this.owner.nativeHandle, this.fileName, this.fileName.Length, this.owner.commandProgressCallback, this.owner.commandFinishCallback);
            }
        }

        private class RestoreJob
        {
            public UserControlSolteTroEditor owner;
            public string fileName;

            public int run()
            {
                return NativeEditor.RestoreFromPcmFile(this.owner.nativeHandle, this.fileName, this.fileName.Length, this.owner.commandProgressCallback, this.owner.commandFinishCallback);
            }
        }

        private class SaveJob
        {
            public UserControlSolteTroEditor owner;
            public string fileName;

            public int run()
            {
                return NativeEditor.SaveToFile(this.owner.nativeHandle, this.fileName, this.fileName.Length, this.owner.commandProgressCallback, this.owner.commandFinishCallback);
            }
        }

        private class SaveRangeJob
        {
            public UserControlSolteTroEditor owner;
            public string fileName;
            public ulong begin;
            public ulong end;

            public int run()
            {
                return NativeEditor.SaveSelectionToFile(this.owner.nativeHandle, this.fileName, this.fileName.Length, this.begin, this.end, this.owner.commandProgressCallback, this.owner.commandFinishCallback);
            }
        }

        private class PlayRangeJob
        {
            public UserControlSolteTroEditor owner;
            public ulong begin;
            public ulong end;

            public int run()
            {
                // Playback uses the play finish and play position callbacks instead of the command
                // finish callback.
                return NativeEditor.StartPlayback(this.owner.nativeHandle, this.begin, this.end, this.owner.commandProgressCallback, this.owner.playFinishCallback, this.owner.playPositionCallback);
            }
        }

        private class CommandJob
        {
            public UserControlSolteTroEditor owner;
            public int command;
            public ulong begin;
            public ulong end;

            public int run()
            {
                return NativeEditor.RunCommand(this.owner.nativeHandle, this.command, this.begin, this.end, this.owner.commandProgressCallback, this.owner.commandFinishCallback);
            }
        }

        private class DoubleCommandJob
        {
            public UserControlSolteTroEditor owner;
            public int command;
            public ulong begin;
            public ulong end;
            public double value;

            public int run()
            {
                return NativeEditor.RunDoubleCommand(this.owner.nativeHandle, this.command, this.begin, this.end, this.value, this.owner.commandProgressCallback, this.owner.commandFinishCallback);
            }
        }

        private class StringCommandJob
        {
            public UserControlSolteTroEditor owner;
            public int command;
            public ulong begin;
            public ulong end;
            public string text;

            public int run()
            {
                return NativeEditor.RunStringCommand(this.owner.nativeHandle, this.command, this.begin, this.end, this.text, this.owner.commandProgressCallback, this.owner.commandFinishCallback);
            }
        }

        private class Command4SIIIJob
        {
            public UserControlSolteTroEditor owner;
            public int command;
            public ulong begin;
            public ulong end;
            public string text;
            public int optionA;
            public int optionB;
            public int optionC;

            public int run()
            {
                return NativeEditor.RunCommand4SIII(this.owner.nativeHandle, this.command, this.begin, this.end, this.text, this.optionA, this.optionB, this.optionC, this.owner.commandProgressCallback, this.owner.commandFinishCallback);
            }
        }

        private class SyncJob
        {
            public UserControlSolteTroEditor owner;
            public bool selected;
            public ulong begin;
            public ulong end;

            /// <summary>
            /// Invoke blocks this worker until the UI thread has run the delegate. Because of that,
            /// returning 0 means the UI state has already been applied, and the UI thread must not
            /// block while waiting for this job.
            /// </summary>
            public int run()
            {
                ulong samples = NativeEditor.GetSamplesPerChannel(this.owner.nativeHandle);
                int rate = NativeEditor.GetInnerSampleRate(this.owner.nativeHandle);
                // On a draw-data failure, the job returns before touching any UI state, so the
                // selection, length and isReady keep their previous values.
                int result = this.owner.fetchDrawData();
                if (result != 0)
                {
                    return result;
                }
                MethodInvoker sync = delegate ()
                {
                    UserControlSolteTroEditor editor = this.owner;
                    editor.audioSamples = samples;
                    // For example, 441000 samples at 44100 Hz give 10000 ms. A rate of 0 or below
                    // gives a length of 0 instead of dividing by zero.
                    editor.audioLengthMs = rate > 0 ? samples * 1000.0 / rate : 0.0;
                    editor.timeRuler.DurationTotal_Ms = editor.audioLengthMs;
                    editor.hasSelection = this.selected;
                    // Both ends are clamped to the sample count, so a range beyond the end of
                    // shortened audio is cut back to the end.
                    editor.selectionStart = Math.Min(this.begin, samples);
                    editor.selectionEnd = Math.Min(this.end, samples);
                    editor.currentPosition = editor.selectionStart;
                    // Writing the range back to the native editor makes the saved begin and end
                    // queries, which undo relies on, return this range.
                    NativeEditor.SetSavedBeginPos(editor.nativeHandle, editor.selectionStart);
                    NativeEditor.SetSavedEndPos(editor.nativeHandle, editor.selectionEnd);
                    // isReady is set before the redraw and the events, so handlers already see the
                    // ready state.
                    editor.isReady = true;
                    editor.Redraw();
                    editor.totalChangedHandler?.Invoke(editor, new EventArgs());
                    editor.selectionChangedHandler?.Invoke(editor, new EventArgs());
                    editor.positionChangedHandler?.Invoke(editor, new EventArgs());
                    editor.updatedHandler?.Invoke(editor, new EventArgs());
                };
                if (this.owner.InvokeRequired)
                {
                    this.owner.Invoke(sync);
                }
                else
                {
                    sync();
                }
                return 0;
            }
        }

        private class ZoomJob
        {
            public UserControlSolteTroEditor owner;
            public float scale;

            public int run()
            {
                MethodInvoker resize = delegate ()
                {
                    // Both controls get the same width so that ruler times line up with waveform
                    // pixels. For example, a client width of 800 at scale 1.5 gives 1200.
                    int width = (int)(this.owner.scrollPanel.ClientSize.Width * this.scale);
                    this.owner.waveformBox.Width = width;
                    this.owner.timeRuler.Width = width;
                    this.owner.Redraw();
                };
                if (this.owner.InvokeRequired)
                {
                    this.owner.Invoke(resize);
                }
                else
                {
                    resize();
                }
                return 0;
            }
        }
    }
}
