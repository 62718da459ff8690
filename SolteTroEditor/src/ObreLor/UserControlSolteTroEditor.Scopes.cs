using System;
using System.Drawing;
using System.Windows.Forms;
using AudioEditor;

namespace ObreLor
{
    public partial class UserControlSolteTroEditor : UserControl
    {
        private new int LogicalToDeviceUnits(int value)
        {
            using (Graphics graphics = Graphics.FromHwnd(IntPtr.Zero))
            {
                return (int)Math.Round(value * graphics.DpiX / 96f);
            }
        }

        private class ImportJob
        {
            public UserControlSolteTroEditor owner;
            public string fileName;

            public int readFileName()
            {
                return NativeEditor.ImportFile(this.owner.nativeHandle, this.fileName, this.fileName.Length, this.owner.playbackCallback, this.owner.seekCallback);
            }
        }

        private class ReadFileDataScope
        {
            public UserControlSolteTroEditor owner;
            public string fileData;

            public int readFileData()
            {
                return NativeEditor.RestoreFromPcmFile(this.owner.nativeHandle, this.fileData, this.fileData.Length, this.owner.playbackCallback, this.owner.seekCallback);
            }
        }

        private class ReadFileHeaderScope
        {
            public UserControlSolteTroEditor owner;
            public string fileHeader;

            public int readFileHeader()
            {
                return NativeEditor.SaveToFile(this.owner.nativeHandle, this.fileHeader, this.fileHeader.Length, this.owner.playbackCallback, this.owner.seekCallback);
            }
        }

        private class ReadSegmentScope
        {
            public UserControlSolteTroEditor owner;
            public string segmentName;
            public ulong segmentStart;
            public ulong segmentEnd;

            public int readSegment()
            {
                return NativeEditor.SaveSelectionToFile(this.owner.nativeHandle, this.segmentName, this.segmentName.Length, this.segmentStart, this.segmentEnd, this.owner.playbackCallback, this.owner.seekCallback);
            }
        }

        private class SegmentInvokeScope
        {
            public UserControlSolteTroEditor owner;
            public ulong segmentFrom;
            public ulong segmentTo;

            public int invokeSegmentRead()
            {
                return NativeEditor.StartPlayback(this.owner.nativeHandle, this.segmentFrom, this.segmentTo, this.owner.playbackCallback, this.owner.positionCallback, this.owner.progressCallback);
            }
        }

        private class ProcessSegmentScope
        {
            public UserControlSolteTroEditor owner;
            public int channel;
            public ulong sampleFrom;
            public ulong sampleTo;

            public int processSegment()
            {
                return NativeEditor.RunCommand(this.owner.nativeHandle, this.channel, this.sampleFrom, this.sampleTo, this.owner.playbackCallback, this.owner.seekCallback);
            }
        }

        private class ProcessRateScope
        {
            public UserControlSolteTroEditor owner;
            public int rateChannel;
            public ulong rateStart;
            public ulong rateEnd;
            public double rateScale;

            public int processRate()
            {
                return NativeEditor.RunDoubleCommand(this.owner.nativeHandle, this.rateChannel, this.rateStart, this.rateEnd, this.rateScale, this.owner.playbackCallback, this.owner.seekCallback);
            }
        }

        private class ProcessNamedSegmentScope
        {
            public UserControlSolteTroEditor owner;
            public int channelIndex;
            public ulong sampleStart;
            public ulong sampleEnd;
            public string label;

            public int processNamedSegment()
            {
                return NativeEditor.RunStringCommand(this.owner.nativeHandle, this.channelIndex, this.sampleStart, this.sampleEnd, this.label, this.owner.playbackCallback, this.owner.seekCallback);
            }
        }

        private class ProcessFullScope
        {
            public UserControlSolteTroEditor owner;
            public int fullChannel;
            public ulong fullStart;
            public ulong fullEnd;
            public string fullLabel;
            public int fullOptionA;
            public int fullOptionB;
            public int fullOptionC;

            public int processFull()
            {
                return NativeEditor.RunCommand4SIII(this.owner.nativeHandle, this.fullChannel, this.fullStart, this.fullEnd, this.fullLabel, this.fullOptionA, this.fullOptionB, this.fullOptionC, this.owner.playbackCallback, this.owner.seekCallback);
            }
        }

        private class PlaybackSyncScope
        {
            public UserControlSolteTroEditor owner;
            public bool isSelecting;
            public ulong rangeStart;
            public ulong rangeEnd;

            public int trySyncInvoke()
            {
                ulong samples = NativeEditor.GetSamplesPerChannel(this.owner.nativeHandle);
                int rate = NativeEditor.GetInnerSampleRate(this.owner.nativeHandle);
                int result = this.owner.processAudioSegment();
                if (result != 0)
                {
                    return result;
                }
                MethodInvoker sync = delegate ()
                {
                    UserControlSolteTroEditor editor = this.owner;
                    editor.audioSamples = samples;
                    editor.audioLengthMs = rate > 0 ? samples * 1000.0 / rate : 0.0;
                    editor.playbackState.DurationTotal_Ms = editor.audioLengthMs;
                    editor.hasSelection = this.isSelecting;
                    editor.selectionStart = Math.Min(this.rangeStart, samples);
                    editor.selectionEnd = Math.Min(this.rangeEnd, samples);
                    editor.currentPosition = editor.selectionStart;
                    NativeEditor.SetSavedBeginPos(editor.nativeHandle, editor.selectionStart);
                    NativeEditor.SetSavedEndPos(editor.nativeHandle, editor.selectionEnd);
                    editor.isReady = true;
                    editor.Redraw();
                    editor.selectionChangedHandler?.Invoke(editor, new EventArgs());
                    editor.positionChangedHandler?.Invoke(editor, new EventArgs());
                    editor.positionChanged?.Invoke(editor, new EventArgs());
                    editor.sampleStatusHandler?.Invoke(editor, new EventArgs());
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

        private class ResizeScope
        {
            public UserControlSolteTroEditor owner;
            public float scaleFactor;

            public int tryResizeInvoke()
            {
                MethodInvoker resize = delegate ()
                {
                    int width = (int)(this.owner.scrollPanel.ClientSize.Width * this.scaleFactor);
                    this.owner.waveformBox.Width = width;
                    this.owner.playbackState.Width = width;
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
