using AudioEditor;
using Strings;
using System;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ObreLor
{
    public partial class UserControlSolteTroEditor : UserControl
    {
        #region EDIT
        public async Task<int> InsertAtCursorAsync(string path)
        {
            ulong offset = this.selectionStart;
            NativeEditor.GetClipboardSampleCount(this.nativeHandle);

            int hr = await this.DrawNamedRangeAsync(103, offset, 0ul, path);
            if (hr == 0)
            {
                await this.SetPlaybackRangeAsync(true, offset, offset);
            }
            return hr;
        }
        public async Task<int> SeekRangeAsync(ulong from, ulong to)
        {
            var scope = new SegmentInvokeScope { owner = this, segmentFrom = from, segmentTo = to };
            this.playbackTimer.Enabled = true;

            int hr = await Task.Run<int>(scope.invokeSegmentRead);
            this.SafeRaisePositionEvent(1006, hr);
            return hr;
        }
        private async Task<int> ReloadAudioAsync()
        {
            if (!this.IsAudioPlaying())
            {
                this.SafeRaisePositionEvent(1002, -1);
                return -1;
            }

            int hr = await Task.Run<int>(this.getFrameCount);
            if (hr == 0)
            {
                hr = await this.InitializeAudioAsync();
                if (hr == 0)
                {
                    bool play = true;
                    ulong start = await this.GetLoopStartAsync();
                    ulong end = await this.GetLoopEndAsync();
                    hr = await this.SetPlaybackRangeAsync(play, start, end);
                }
            }

            this.SafeRaisePositionEvent(1002, hr);
            return hr;
        }
        private async Task<int> ApplyToSelectionAsync()
        {
            ulong start = this.selectionStart;
            ulong end = this.selectionEnd;
            string label = string.Format(StringTable.GetString29(), (object)StringTable.GetString30());

            int hr = await this.DrawNamedRangeAsync(111, start, end, label);
            if (hr == 0)
            {
                await this.SetPlaybackRangeAsync(true, start, end);
            }
            return hr;
        }
        #endregion

        #region FILE
        public async Task<int> OpenAudioAsync(string path)
        {
            var scope = new ReadFileDataScope { owner = this, fileData = path };
            this.isReady = false;

            int hr = await Task.Run<int>(scope.readFileData);
            if (hr == 0)
            {
                hr = await this.InitializeAudioAsync();
                if (hr == 0)
                {
                    ulong count = await this.GetSampleCountAsync();
                    hr = await this.SetPlaybackRangeAsync(true, (ulong)(count * 0.3), (ulong)(count * 0.7));
                }
            }

            this.SafeRaisePositionEvent(1004, hr);
            return hr;
        }
        public async Task<int> SaveFileAsync(string path)
        {
            var scope = new ReadFileHeaderScope { owner = this, fileHeader = path };

            int hr = await Task.Run<int>(scope.readFileHeader);
            this.SafeRaisePositionEvent(1000, hr);
            return hr;
        }
        #endregion

        #region PROCESS
        private async Task<int> DrawRangeAsync(int channel, ulong sampleFrom, ulong sampleTo)
        {
            var scope = new ProcessSegmentScope { owner = this, channel = channel, sampleFrom = sampleFrom, sampleTo = sampleTo };

            int hr = await Task.Run<int>(scope.processSegment);
            if (hr == 0)
            {
                hr = await this.InitializeAudioAsync();
            }
            return hr;
        }
        private async Task<int> DrawRangeValueAsync(int channel, ulong start, ulong end, double scale)
        {
            var scope = new ProcessRateScope { owner = this, rateChannel = channel, rateStart = start, rateEnd = end, rateScale = scale };

            int hr = await Task.Run<int>(scope.processRate);
            if (hr == 0)
            {
                hr = await this.InitializeAudioAsync();
            }
            return hr;
        }
        private async Task<int> DrawNamedRangeAsync(int channel, ulong start, ulong end, string label)
        {
            var scope = new ProcessNamedSegmentScope { owner = this, channelIndex = channel, sampleStart = start, sampleEnd = end, label = label };

            int hr = await Task.Run<int>(scope.processNamedSegment);
            if (hr == 0)
            {
                hr = await this.InitializeAudioAsync();
            }
            return hr;
        }
        private async Task<int> DrawSelectionAsync(int channel, ulong start, ulong end, string label, int optionA, int optionB, int optionC)
        {
            var scope = new ProcessFullScope
            {
                owner = this,
                fullChannel = channel,
                fullStart = start,
                fullEnd = end,
                fullLabel = label,
                fullOptionA = optionA,
                fullOptionB = optionB,
                fullOptionC = optionC
            };

            int hr = await Task.Run<int>(scope.processFull);
            if (hr == 0)
            {
                hr = await this.InitializeAudioAsync();
            }
            return hr;
        }
        #endregion
    }
}
