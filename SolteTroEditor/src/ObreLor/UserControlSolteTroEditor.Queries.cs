/*
 * Runs the editor's blocking getters on the thread pool and wraps editing commands that share one
 * pattern. Each command copies the current selection, awaits a command runner, and only on a zero
 * result sets the playback range over the samples it touched. LoadFileAsync clears the ready flag,
 * runs an import job, syncs, selects the middle of the loaded audio, and then reports completion.
 * RedoAndResetPlayback reloads and then refreshes playback through the timer handler.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using AudioEditor;
using Strings;

namespace ObreLor
{
    public partial class UserControlSolteTroEditor : UserControl
    {
        /// <summary>
        /// Task.Run moves the blocking getter off the UI thread, and awaiting hands its value back
        /// to the caller.
        /// </summary>
        public async Task<ulong> GetSavedBeginAsync()
        {
            return await Task.Run<ulong>(getSavedBegin);
        }

        public async Task<ulong> GetSavedEndAsync()
        {
            return await Task.Run<ulong>(getSavedEnd);
        }

        public async Task<string> GetLocalCacheFileAsync()
        {
            return await Task.Run<string>(getLocalCacheFile);
        }

        public async Task<int> GetSampleRateAsync()
        {
            return await Task.Run<int>(getSampleRate);
        }

        public async Task<ulong> GetSampleCountAsync()
        {
            return await Task.Run<ulong>(getSampleCount);
        }

        public async Task<int> ApplyIndexedCommandAsync(int index)
        {
            // The selection is copied before any await so that the range set afterwards matches
            // the region the command acted on, even if the selection changes meanwhile.
            ulong start = selectionStart;
            ulong end = selectionEnd;
            string label = string.Format(StringTable.GetString27(), index);
            int result = await RunStringCommandAsync(116, start, end, label);
            if (result == 0)
            {
                // The range call's own result is dropped here, so the command's result is what
                // gets returned.
                await SetPlaybackRangeAsync(true, start, end);
            }
            return result;
        }

        public async Task<int> InsertSilenceAsync(double seconds)
        {
            ulong start = selectionStart;
            int result = await RunDoubleCommandAsync(MenuIds.InsertSilence, start, 0ul, seconds);
            if (result == 0)
            {
                int rate = await GetSampleRateAsync();
                // The cast truncates the fraction: for example, 1.5 s at 44100 Hz gives 66150
                // samples, so the range runs from start to start + 66150.
                ulong length = (ulong)(seconds * rate);
                result = await SetPlaybackRangeAsync(true, start, start + length);
            }
            return result;
        }

        public async Task<int> LoadFileAsync(string filePath)
        {
            ImportJob job = new ImportJob();
            job.owner = this;
            job.fileName = filePath;
            // Nothing in this method sets isReady back to true.
            isReady = false;
            int result = await Task.Run<int>(job.run);
            if (result == 0)
            {
                result = await SyncAsync();
                if (result == 0)
                {
                    ulong sampleCount = await GetSampleCountAsync();
                    // This selects the middle 40% of the audio: for example, 1,000,000 samples
                    // gives a range from 300000 to 700000.
                    result = await SetPlaybackRangeAsync(true, (ulong)(sampleCount * 0.3), (ulong)(sampleCount * 0.7));
                }
            }
            // This is raised on both success and failure and carries the result code.
            SafeRaiseOperationCompleted(CommandIds.Import, result);
            return result;
        }

        public async Task<int> ApplyIndexedFlagAsync(int index)
        {
            ulong start = selectionStart;
            ulong end = selectionEnd;
            string label = string.Format(StringTable.GetString28(), index);
            int result = await RunStringCommandAsync(115, start, end, label);
            if (result == 0)
            {
                await SetPlaybackRangeAsync(true, start, end);
            }
            return result;
        }

        public async Task<int> ApplyParameterizedCommandAsync(string label, int index, int count, int flags)
        {
            ulong start = selectionStart;
            ulong end = selectionEnd;
            int result = await RunCommand4SIIIAsync(104, start, end, label, index, count, flags);
            if (result == 0)
            {
                // Unlike the indexed commands, a failed range update replaces the command's result
                // here.
                result = await SetPlaybackRangeAsync(true, start, end);
            }
            return result;
        }

        /// <summary>
        /// As async void, this cannot be awaited by callers. It disables the timer and runs its
        /// tick handler once directly after the reload.
        /// </summary>
        private async void RedoAndResetPlayback()
        {
            await ReloadAsync();
            playbackTimer.Enabled = false;
            onTimerTick(playbackTimer, new EventArgs());
        }

        public async Task<int> PasteAsync()
        {
            ulong start = selectionStart;
            int result = await RunCommandAsync(MenuIds.Paste, start, 0ul);
            if (result == 0)
            {
                // The count is read from the native side after the paste, so the range covers
                // exactly the inserted samples.
                ulong pastedCount = NativeEditor.GetClipboardSampleCount(nativeHandle);
                result = await SetPlaybackRangeAsync(true, start, start + pastedCount);
            }
            return result;
        }

    }
}
