/*
 * Runs the control's edit, file and processing commands asynchronously. Each operation fills a
 * small job object with the control and its arguments, runs the job's run method on the thread
 * pool through Task.Run, and treats a returned 0 as success. After a success, most paths await
 * SyncAsync and then set the playback range. Redo, playback, restore and save report their final
 * code through SafeRaiseOperationCompleted.
 */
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
            // The position is read once, before any await, so the insert and the collapsed
            // playback range use the same offset even if the selection changes in the meantime.
            ulong offset = this.selectionStart;
            NativeEditor.GetClipboardSampleCount(this.nativeHandle);

            int hr = await this.RunStringCommandAsync(MenuIds.InsertFile, offset, 0ul, path);
            if (hr == 0)
            {
                // Passing the offset as both bounds collapses the range to the insertion point.
                // The returned hr reflects only the insert command, because this call's result is
                // not kept.
                await this.SetPlaybackRangeAsync(true, offset, offset);
            }
            return hr;
        }
        public async Task<int> PlayRangeAsync(ulong from, ulong to)
        {
            var scope = new PlayRangeJob { owner = this, begin = from, end = to };
            // The timer is switched on before the job starts, and nothing in this method switches
            // it off again.
            this.playbackTimer.Enabled = true;

            int hr = await Task.Run<int>(scope.run);
            this.SafeRaiseOperationCompleted(CommandIds.PlayRange, hr);
            return hr;
        }
        private async Task<int> RedoAsync()
        {
            // When there is nothing to redo, -1 is reported and returned without running any job.
            if (!this.CanRedo())
            {
                this.SafeRaiseOperationCompleted(CommandIds.Redo, -1);
                return -1;
            }

            // Each later step runs only if the previous one returned 0, so hr holds the first
            // nonzero code.
            int hr = await Task.Run<int>(this.redoEdit);
            if (hr == 0)
            {
                hr = await this.SyncAsync();
                if (hr == 0)
                {
                    ulong start = await this.GetSavedBeginAsync();
                    ulong end = await this.GetSavedEndAsync();
                    hr = await this.SetPlaybackRangeAsync(true, start, end);
                }
            }

            this.SafeRaiseOperationCompleted(CommandIds.Redo, hr);
            return hr;
        }
        private async Task<int> ApplyToSelectionAsync()
        {
            ulong start = this.selectionStart;
            ulong end = this.selectionEnd;
            // The label is built from two string-table entries and passed as the command's text
            // argument.
            string label = string.Format(StringTable.GetString29(), (object)StringTable.GetString30());

            int hr = await this.RunStringCommandAsync(111, start, end, label);
            if (hr == 0)
            {
                await this.SetPlaybackRangeAsync(true, start, end);
            }
            return hr;
        }
        #endregion

        #region FILE
        public async Task<int> RestoreFromPcmFileAsync(string path)
        {
            var scope = new RestoreJob { owner = this, fileName = path };
            // The ready flag is cleared before the restore runs and is not set back here.
            this.isReady = false;

            int hr = await Task.Run<int>(scope.run);
            if (hr == 0)
            {
                hr = await this.SyncAsync();
                if (hr == 0)
                {
                    ulong count = await this.GetSampleCountAsync();
                    // The default range is the middle 30–70% of the samples, with the cast
                    // truncating each bound. For example, 1000 samples give 300..700, and 7
                    // samples give 2.1→2 and 4.9→4.
                    hr = await this.SetPlaybackRangeAsync(true, (ulong)(count * 0.3), (ulong)(count * 0.7));
                }
            }

            this.SafeRaiseOperationCompleted(CommandIds.Restore, hr);
            return hr;
        }
        public async Task<int> SaveFileAsync(string path)
        {
            var scope = new SaveJob { owner = this, fileName = path };

            int hr = await Task.Run<int>(scope.run);
            this.SafeRaiseOperationCompleted(CommandIds.Save, hr);
            return hr;
        }
        #endregion

        #region PROCESS
        /// <summary>
        /// All four Run*Async helpers share the same shape. They run the job, await SyncAsync only
        /// when the job returned 0, and otherwise pass the job's nonzero code back unchanged.
        /// </summary>
        private async Task<int> RunCommandAsync(int command, ulong begin, ulong end)
        {
            var scope = new CommandJob { owner = this, command = command, begin = begin, end = end };

            int hr = await Task.Run<int>(scope.run);
            if (hr == 0)
            {
                hr = await this.SyncAsync();
            }
            return hr;
        }
        private async Task<int> RunDoubleCommandAsync(int command, ulong start, ulong end, double value)
        {
            var scope = new DoubleCommandJob { owner = this, command = command, begin = start, end = end, value = value };

            int hr = await Task.Run<int>(scope.run);
            if (hr == 0)
            {
                hr = await this.SyncAsync();
            }
            return hr;
        }
        private async Task<int> RunStringCommandAsync(int command, ulong start, ulong end, string text)
        {
            var scope = new StringCommandJob { owner = this, command = command, begin = start, end = end, text = text };

            int hr = await Task.Run<int>(scope.run);
            if (hr == 0)
            {
                hr = await this.SyncAsync();
            }
            return hr;
        }
        /// <summary>
        /// The text and the three options are copied into the job, so the worker thread reads the
        /// job's fields rather than the caller's variables.
        /// </summary>
        private async Task<int> RunCommand4SIIIAsync(int command, ulong start, ulong end, string text, int optionA, int optionB, int optionC)
        {
            var scope = new Command4SIIIJob
            {
                owner = this,
                command = command,
                begin = start,
                end = end,
                text = text,
                optionA = optionA,
                optionB = optionB,
                optionC = optionC
            };

            int hr = await Task.Run<int>(scope.run);
            if (hr == 0)
            {
                hr = await this.SyncAsync();
            }
            return hr;
        }
        #endregion
    }
}
