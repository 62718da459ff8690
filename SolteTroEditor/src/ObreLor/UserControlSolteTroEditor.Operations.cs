/*
 * Wraps editor operations as async methods that each run their work on a thread-pool task through
 * Task.Run and return its integer status. Where a job needs arguments, they are first copied into
 * a job object whose run method does the work. Public operations report their outcome through
 * SafeRaiseOperationCompleted with a command id, while the private helpers only return the status.
 * UndoAsync chains several of these helpers and continues only while each returns 0.
 */
namespace ObreLor;

using System;
using AudioEditor;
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

	/// <summary>
	/// All job fields are set before Task.Run starts, so the worker sees a complete job. The status
	/// is reported only after the job finishes, and is then returned.
	/// </summary>
	public async Task<int> ExportRangeAsync(string filePath, ulong begin, ulong end) {
		SaveRangeJob scope = new SaveRangeJob();
		scope.owner = this;
		scope.fileName = filePath;
		scope.begin = begin;
		scope.end = end;
		int result = await Task.Run(() => scope.run());
		SafeRaiseOperationCompleted(CommandIds.SaveRange, result);
		return result;
	}

	/// <summary>
	/// The timer is switched off on the calling thread before the stop work is queued.
	/// </summary>
	private async Task<int> StopPlaybackAsync() {
		playbackTimer.Enabled = false;
		int result = await Task.Run(() => stopPlayback());
		SafeRaiseOperationCompleted(CommandIds.Stop, result);
		return result;
	}

	/// <summary>
	/// When CanUndo is false, nothing runs, and -1 is still reported and returned. Otherwise each
	/// step runs only if the previous one returned 0: undo, then sync, then restoring the playback
	/// range from the saved begin and end with selected set to true. The first non-zero status is
	/// the one reported.
	/// </summary>
	public async Task<int> UndoAsync() {
		if (!CanUndo()) {
			SafeRaiseOperationCompleted(CommandIds.Undo, -1);
			return -1;
		}
		int result = await Task.Run(() => undoEdit());
		if (result == 0) {
			result = await SyncAsync();
			if (result == 0) {
				ulong savedValue = await GetSavedBeginAsync();
				ulong endPosition = await GetSavedEndAsync();
				result = await SetPlaybackRangeAsync(true, savedValue, endPosition);
			}
		}
		SafeRaiseOperationCompleted(CommandIds.Undo, result);
		return result;
	}

	private async Task<int> FetchDrawDataAsync() {
		return await Task.Run(() => fetchDrawData());
	}

	/// <summary>
	/// Raises no completion event itself, so callers such as UndoAsync report the outcome.
	/// </summary>
	private async Task<int> SetPlaybackRangeAsync(bool selected, ulong start, ulong end) {
		SyncJob scope = new SyncJob();
		scope.owner = this;
		scope.selected = selected;
		scope.begin = start;
		scope.end = end;
		return await Task.Run(() => scope.run());
	}

	private async Task<int> SetZoomAsync(float scale) {
		ZoomJob scope = new ZoomJob();
		scope.owner = this;
		scope.scale = scale;
		return await Task.Run(() => scope.run());
	}
}
