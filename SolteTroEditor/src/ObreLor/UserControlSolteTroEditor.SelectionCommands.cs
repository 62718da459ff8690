/*
 * Runs editor commands over the current selection and, when a command returns zero, resets the
 * playback range through SetPlaybackRangeAsync. Copy, Cut and Delete are public: they do nothing
 * and return 0 when hasSelection is false, and otherwise pass the command's result code back. The
 * private helpers fill a StringTable template with their arguments or the selection length, send
 * it under a numeric command id, and return 0 whatever the command reports.
 */
namespace ObreLor
{
	using System;
	using System.Threading.Tasks;
	using System.Windows.Forms;

	using AudioEditor;
	using Strings;

	public partial class UserControlSolteTroEditor : UserControl
	{
		public async Task<int> CopyAsync()
		{
		    if (!hasSelection)
                return 0;

			ulong start = selectionStart;
			ulong end = selectionEnd;

            // A zero result means success here, so the playback range is reset only on zero and
            // any nonzero code is returned unchanged.
            int result = await RunCommandAsync(MenuIds.Copy, start, end);

            if (result == 0)
                result = await SetPlaybackRangeAsync(true, selectionStart, selectionEnd);

			return result;
		}

		public async Task<int> CutAsync()
		{
		    if (!hasSelection)
                return 0;

            ulong start = selectionStart;

			ulong end = selectionEnd;

            int result = await RunCommandAsync(MenuIds.Cut, start, end);

            // After a cut, playback collapses to a zero-length range at selectionStart; for
            // example, cutting 100..250 leaves playback at 100..100.
            if (result == 0)
                result = await SetPlaybackRangeAsync(true, selectionStart, selectionStart);

            return result;
		}

		public async Task<int> DeleteAsync()
		{
		    if (!hasSelection)
                return 0;
			
			ulong start = selectionStart;

			ulong end = selectionEnd;

            int result = await RunCommandAsync(MenuIds.Delete, start, end);

            // Delete collapses playback to selectionStart in the same way as Cut.
            if (result == 0)
                result = await SetPlaybackRangeAsync(true, selectionStart, selectionStart);

            return result;
		}

		private async Task<int> SeekAsync(double amount)
		{
			ulong start = selectionStart;
			ulong end = selectionEnd;

            // The playback reset's result is discarded and 0 is returned even when the command
            // fails, so callers cannot detect failure from this method.
            if (await RunDoubleCommandAsync(112, start, end, amount) == 0)
                await SetPlaybackRangeAsync(true, start, end);

            return 0;
		}

		private async Task<int> SendFormattedDoubleAltAsync(double value)
		{
			ulong start = selectionStart;

			ulong end = selectionEnd;

            // The value is the template's only format argument, formatted with the current culture
            // because no provider is given.
            string command = string.Format(StringTable.GetString21(), value);

            if (await RunStringCommandAsync(109, start, end, command) == 0)
                await SetPlaybackRangeAsync(true, start, end);

            return 0;
		}

		private async Task<int> SendFormattedDoubleAsync(double value)
		{
			ulong start = selectionStart;
			ulong end = selectionEnd;
            string command = string.Format(StringTable.GetString20(), value);

            if (await RunStringCommandAsync(110, start, end, command) == 0)
                await SetPlaybackRangeAsync(true, start, end);

            return 0;
		}

		private async Task<int> DrawLabelAsync(int firstNumber, int secondNumber, char letter)
		{
			ulong start = selectionStart;
			ulong end = selectionEnd;

            string command = string.Format(StringTable.GetString22(), firstNumber, secondNumber, letter);

            if (await RunStringCommandAsync(117, start, end, command) == 0)
                await SetPlaybackRangeAsync(true, start, end);

            return 0;
        }

		private async Task<int> SendFormattedNumbersAltAsync(int firstNumber, int secondNumber, char letter)
		{
			ulong start = selectionStart;
			ulong end = selectionEnd;

            string command = string.Format(StringTable.GetString23(), firstNumber, secondNumber, letter);

            if (await RunStringCommandAsync(118, start, end, command) == 0)
                await SetPlaybackRangeAsync(true, start, end);

            return 0;
        }

		private async Task<int> DrawMarkerAsync(int firstNumber, int secondNumber, char letter, int thirdNumber)
		{
			ulong start = selectionStart;
			ulong end = selectionEnd;
			// This uses id 118, the same as SendFormattedNumbersAltAsync, and differs only in its
			// template and the fourth argument.
			string command = string.Format(StringTable.GetString24(), firstNumber, secondNumber, letter, thirdNumber);

            if (await RunStringCommandAsync(118, start, end, command) == 0)
                await SetPlaybackRangeAsync(true, start, end);

            return 0;
        }

		private async Task<int> RefreshAsync()
		{
			ulong start = selectionStart;
			ulong end = selectionEnd;
			ulong length = end - start;

			// Because length is unsigned, this test is true only when the bounds are equal; a
			// selection of 500..500 returns -1 before any command is sent.
			if (length <= 0)
				return -1;

			string command = string.Format(StringTable.GetString25(), length);

            if (await RunStringCommandAsync(107, start, end, command) == 0)
                await SetPlaybackRangeAsync(true, start, end);

            return 0;
		}

		private async Task<int> ApplyLengthCommandAsync()
		{
			ulong start = selectionStart;
			ulong end = selectionEnd;
			ulong length = end - start;

			if (length <= 0)
				return -1;

			// The template receives the length, not the end position, while start and end still go
			// to the command separately.
			string command = string.Format(StringTable.GetString26(), length);

            if (await RunStringCommandAsync(108, start, end, command) == 0)
                await SetPlaybackRangeAsync(true, start, end);

            return 0;
		}
    }
}
