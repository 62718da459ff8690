namespace ObreLor;

using System;
using System.Threading.Tasks;
using System.Windows.Forms;

public partial class UserControlSolteTroEditor : UserControl {

	public delegate void ActionRequestedHandler(object sender, EventArgs e);
	public delegate void SelectionChangedHandler(object sender, EventArgs e);
	public delegate void PositionChangedHandler(object sender, EventArgs e);
	public delegate void AudioDataEventHandler(object sender, AudioEditor.StateChangedEventArgs e);
	public delegate void ProgressEventHandler(object sender, AudioEditor.Bounds e);
	public delegate void NotificationEventHandler(object sender, AudioEditor.Dimensions e);
	public delegate void RefreshRequestedHandler(object sender, EventArgs e);
	public delegate void ItemActivatedHandler(object sender, EventArgs e);

	public async Task<int> ExportRangeAsync(string filePath, ulong offset, ulong length) {
		ReadSegmentScope scope = new ReadSegmentScope();
		scope.owner = this;
		scope.segmentName = filePath;
		scope.segmentStart = offset;
		scope.segmentEnd = length;
		int result = await Task.Run(() => scope.readSegment());
		SafeRaisePositionEvent(1005, result);
		return result;
	}

	private async Task<int> DisableAndRunAsync() {
		playbackTimer.Enabled = false;
		int result = await Task.Run(() => queryFlags());
		SafeRaisePositionEvent(1007, result);
		return result;
	}

	public async Task<int> PlayAsync() {
		if (!HasAudioData()) {
			SafeRaisePositionEvent(1001, -1);
			return -1;
		}
		int result = await Task.Run(() => getBitDepth());
		if (result == 0) {
			result = await InitializeAudioAsync();
			if (result == 0) {
				bool isReady = true;
				ulong savedValue = await GetLoopStartAsync();
				ulong endPosition = await GetLoopEndAsync();
				result = await SetPlaybackRangeAsync(isReady, savedValue, endPosition);
			}
		}
		SafeRaisePositionEvent(1001, result);
		return result;
	}

	private async Task<int> ComputeValueAsync() {
		return await Task.Run(() => processAudioSegment());
	}

	private async Task<int> SetPlaybackRangeAsync(bool verbose, ulong start, ulong count) {
		PlaybackSyncScope scope = new PlaybackSyncScope();
		scope.owner = this;
		scope.isSelecting = verbose;
		scope.rangeStart = start;
		scope.rangeEnd = count;
		return await Task.Run(() => scope.trySyncInvoke());
	}

	private async Task<int> SetZoomAsync(float volume) {
		ResizeScope scope = new ResizeScope();
		scope.owner = this;
		scope.scaleFactor = volume;
		return await Task.Run(() => scope.tryResizeInvoke());
	}
}
