namespace ObreLor
{
	using System;
	using System.Threading.Tasks;
	using System.Windows.Forms;

	using Strings;

	public partial class UserControlSolteTroEditor : UserControl
	{
		public async Task<int> ApplyEffectsAsync()
		{
		    if (!hasSelection)
                return 0;

			ulong start = selectionStart;
			ulong end = selectionEnd;

            int result = await DrawRangeAsync(100, start, end);

            if (result == 0)
                result = await SetPlaybackRangeAsync(true, selectionStart, selectionEnd);

			return result;
		}

		public async Task<int> ResetAsync()
		{
		    if (!hasSelection)
                return 0;

            ulong start = selectionStart;

			ulong end = selectionEnd;

            int result = await DrawRangeAsync(101, start, end);

            if (result == 0)
                result = await SetPlaybackRangeAsync(true, selectionStart, selectionStart);

            return result;
		}

		public async Task<int> ClearAudioAsync()
		{
		    if (!hasSelection)
                return 0;
			
			ulong start = selectionStart;

			ulong end = selectionEnd;

            int result = await DrawRangeAsync(105, start, end);

            if (result == 0)
                result = await SetPlaybackRangeAsync(true, selectionStart, selectionStart);

            return result;
		}

		private async Task<int> SeekAsync(double amount)
		{
			ulong start = selectionStart;
			ulong end = selectionEnd;

            if (await DrawRangeValueAsync(112, start, end, amount) == 0)
                await SetPlaybackRangeAsync(true, start, end);

            return 0;
		}

		private async Task<int> SendFormattedDoubleAltAsync(double value)
		{
			ulong start = selectionStart;

			ulong end = selectionEnd;

            string command = string.Format(StringTable.GetString21(), value);

            if (await DrawNamedRangeAsync(109, start, end, command) == 0)
                await SetPlaybackRangeAsync(true, start, end);

            return 0;
		}

		private async Task<int> SendFormattedDoubleAsync(double value)
		{
			ulong start = selectionStart;
			ulong end = selectionEnd;
            string command = string.Format(StringTable.GetString20(), value);

            if (await DrawNamedRangeAsync(110, start, end, command) == 0)
                await SetPlaybackRangeAsync(true, start, end);

            return 0;
		}

		private async Task<int> DrawLabelAsync(int firstNumber, int secondNumber, char letter)
		{
			ulong start = selectionStart;
			ulong end = selectionEnd;

            string command = string.Format(StringTable.GetString22(), firstNumber, secondNumber, letter);

            if (await DrawNamedRangeAsync(117, start, end, command) == 0)
                await SetPlaybackRangeAsync(true, start, end);

            return 0;
        }

		private async Task<int> SendFormattedNumbersAltAsync(int firstNumber, int secondNumber, char letter)
		{
			ulong start = selectionStart;
			ulong end = selectionEnd;

            string command = string.Format(StringTable.GetString23(), firstNumber, secondNumber, letter);

            if (await DrawNamedRangeAsync(118, start, end, command) == 0)
                await SetPlaybackRangeAsync(true, start, end);

            return 0;
        }

		private async Task<int> DrawMarkerAsync(int firstNumber, int secondNumber, char letter, int thirdNumber)
		{
			ulong start = selectionStart;
			ulong end = selectionEnd;
			string command = string.Format(StringTable.GetString24(), firstNumber, secondNumber, letter, thirdNumber);

            if (await DrawNamedRangeAsync(118, start, end, command) == 0)
                await SetPlaybackRangeAsync(true, start, end);

            return 0;
        }

		private async Task<int> RefreshAsync()
		{
			ulong start = selectionStart;
			ulong end = selectionEnd;
			ulong length = end - start;

			if (length <= 0)
				return -1;

			string command = string.Format(StringTable.GetString25(), length);

            if (await DrawNamedRangeAsync(107, start, end, command) == 0)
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

			string command = string.Format(StringTable.GetString26(), length);

            if (await DrawNamedRangeAsync(108, start, end, command) == 0)
                await SetPlaybackRangeAsync(true, start, end);

            return 0;
		}
    }
}
