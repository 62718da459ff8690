/*
 * Wraps a native audio editor handle in a Windows Forms control. It keeps the selection, the
 * playback cursor and the total sample count as local fields, and clamps every position a caller
 * sets to that total. Callers subscribe to eight handler chains through add/remove method pairs.
 * Callbacks from the native side pass through Safe* wrappers, which marshal onto the UI thread
 * before updating the progress bar or raising a chain. InitializeCallbacks must run before native
 * work so that nativeHandle exists; until then every NativeEditor call receives IntPtr.Zero.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading.Tasks;
using AudioEditor;
using Strings;

namespace ObreLor
{
    [ToolboxBitmap(typeof(UserControlSolteTroEditor), "ImageIcon")]
    public partial class UserControlSolteTroEditor : UserControl
    {
        /// <summary>
        /// Adds to the chain without a lock. CompareExchange writes the combined delegate only if
        /// the field still holds the value that was read, and returns what it found. If another
        /// thread changed the field in between, the returned value differs from previous, and the
        /// loop retries on top of that newer chain. Combine with a null chain yields the handler
        /// itself. Adding the same handler twice subscribes it twice.
        /// </summary>
        public void AddSelectionChangedHandler(ActionRequestedHandler handler)
        {
            ActionRequestedHandler current = this.selectionChangedHandler;
            ActionRequestedHandler previous;
            do
            {
                previous = current;
                ActionRequestedHandler value = (ActionRequestedHandler)Delegate.Combine(previous, handler);
                current = System.Threading.Interlocked.CompareExchange(ref this.selectionChangedHandler, value, previous);
            }
            while (current != previous);
        }

        /// <summary>
        /// Works like the add loop, but Delegate.Remove drops the last occurrence of the handler.
        /// Removing a handler that is not subscribed leaves the chain as it was. Removing the only
        /// subscriber leaves the field null, and the raise sites check for null before invoking.
        /// </summary>
        public void RemoveSelectionChangedHandler(ActionRequestedHandler handler)
        {
            ActionRequestedHandler current = this.selectionChangedHandler;
            ActionRequestedHandler previous;
            do
            {
                previous = current;
                ActionRequestedHandler value = (ActionRequestedHandler)Delegate.Remove(previous, handler);
                current = System.Threading.Interlocked.CompareExchange(ref this.selectionChangedHandler, value, previous);
            }
            while (current != previous);
        }

        public void AddTotalChangedHandler(SelectionChangedHandler handler)
        {
            SelectionChangedHandler current = this.totalChangedHandler;
            SelectionChangedHandler previous;
            do
            {
                previous = current;
                SelectionChangedHandler value = (SelectionChangedHandler)Delegate.Combine(previous, handler);
                current = System.Threading.Interlocked.CompareExchange(ref this.totalChangedHandler, value, previous);
            }
            while (current != previous);
        }

        public void RemoveTotalChangedHandler(SelectionChangedHandler handler)
        {
            SelectionChangedHandler current = this.totalChangedHandler;
            SelectionChangedHandler previous;
            do
            {
                previous = current;
                SelectionChangedHandler value = (SelectionChangedHandler)Delegate.Remove(previous, handler);
                current = System.Threading.Interlocked.CompareExchange(ref this.totalChangedHandler, value, previous);
            }
            while (current != previous);
        }

        public void AddPositionChangedHandler(PositionChangedHandler handler)
        {
            PositionChangedHandler current = this.positionChangedHandler;
            PositionChangedHandler previous;
            do
            {
                previous = current;
                PositionChangedHandler value = (PositionChangedHandler)Delegate.Combine(previous, handler);
                current = System.Threading.Interlocked.CompareExchange(ref this.positionChangedHandler, value, previous);
            }
            while (current != previous);
        }

        public void RemovePositionChangedHandler(PositionChangedHandler handler)
        {
            PositionChangedHandler current = this.positionChangedHandler;
            PositionChangedHandler previous;
            do
            {
                previous = current;
                PositionChangedHandler value = (PositionChangedHandler)Delegate.Remove(previous, handler);
                current = System.Threading.Interlocked.CompareExchange(ref this.positionChangedHandler, value, previous);
            }
            while (current != previous);
        }

        public void AddProgressChangedHandler(AudioDataEventHandler handler)
        {
            AudioDataEventHandler current = this.progressChangedHandler;
            AudioDataEventHandler previous;
            do
            {
                previous = current;
                AudioDataEventHandler value = (AudioDataEventHandler)Delegate.Combine(previous, handler);
                current = System.Threading.Interlocked.CompareExchange(ref this.progressChangedHandler, value, previous);
            }
            while (current != previous);
        }

        public void RemoveProgressChangedHandler(AudioDataEventHandler handler)
        {
            AudioDataEventHandler current = this.progressChangedHandler;
            AudioDataEventHandler previous;
            do
            {
                previous = current;
                AudioDataEventHandler value = (AudioDataEventHandler)Delegate.Remove(previous, handler);
                current = System.Threading.Interlocked.CompareExchange(ref this.progressChangedHandler, value, previous);
            }
            while (current != previous);
        }

        public void AddRangeStatusHandler(ProgressEventHandler handler)
        {
            ProgressEventHandler current = this.rangeStatusHandler;
            ProgressEventHandler previous;
            do
            {
                previous = current;
                ProgressEventHandler value = (ProgressEventHandler)Delegate.Combine(previous, handler);
                current = System.Threading.Interlocked.CompareExchange(ref this.rangeStatusHandler, value, previous);
            }
            while (current != previous);
        }

        public void RemoveRangeStatusHandler(ProgressEventHandler handler)
        {
            ProgressEventHandler current = this.rangeStatusHandler;
            ProgressEventHandler previous;
            do
            {
                previous = current;
                ProgressEventHandler value = (ProgressEventHandler)Delegate.Remove(previous, handler);
                current = System.Threading.Interlocked.CompareExchange(ref this.rangeStatusHandler, value, previous);
            }
            while (current != previous);
        }

        public void AddOperationCompletedHandler(NotificationEventHandler handler)
        {
            NotificationEventHandler current = this.operationCompletedHandler;
            NotificationEventHandler previous;
            do
            {
                previous = current;
                NotificationEventHandler value = (NotificationEventHandler)Delegate.Combine(previous, handler);
                current = System.Threading.Interlocked.CompareExchange(ref this.operationCompletedHandler, value, previous);
            }
            while (current != previous);
        }

        public void RemoveOperationCompletedHandler(NotificationEventHandler handler)
        {
            NotificationEventHandler current = this.operationCompletedHandler;
            NotificationEventHandler previous;
            do
            {
                previous = current;
                NotificationEventHandler value = (NotificationEventHandler)Delegate.Remove(previous, handler);
                current = System.Threading.Interlocked.CompareExchange(ref this.operationCompletedHandler, value, previous);
            }
            while (current != previous);
        }

        public void AddUpdatedHandler(RefreshRequestedHandler handler)
        {
            RefreshRequestedHandler current = this.updatedHandler;
            RefreshRequestedHandler previous;
            do
            {
                previous = current;
                RefreshRequestedHandler value = (RefreshRequestedHandler)Delegate.Combine(previous, handler);
                current = System.Threading.Interlocked.CompareExchange(ref this.updatedHandler, value, previous);
            }
            while (current != previous);
        }

        public void RemoveUpdatedHandler(RefreshRequestedHandler handler)
        {
            RefreshRequestedHandler current = this.updatedHandler;
            RefreshRequestedHandler previous;
            do
            {
                previous = current;
                RefreshRequestedHandler value = (RefreshRequestedHandler)Delegate.Remove(previous, handler);
                current = System.Threading.Interlocked.CompareExchange(ref this.updatedHandler, value, previous);
            }
            while (current != previous);
        }

        public void AddModifiedHandler(ItemActivatedHandler handler)
        {
            ItemActivatedHandler current = this.modifiedHandler;
            ItemActivatedHandler previous;
            do
            {
                previous = current;
                ItemActivatedHandler value = (ItemActivatedHandler)Delegate.Combine(previous, handler);
                current = System.Threading.Interlocked.CompareExchange(ref this.modifiedHandler, value, previous);
            }
            while (current != previous);
        }

        public void RemoveModifiedHandler(ItemActivatedHandler handler)
        {
            ItemActivatedHandler current = this.modifiedHandler;
            ItemActivatedHandler previous;
            do
            {
                previous = current;
                ItemActivatedHandler value = (ItemActivatedHandler)Delegate.Remove(previous, handler);
                current = System.Threading.Interlocked.CompareExchange(ref this.modifiedHandler, value, previous);
            }
            while (current != previous);
        }

        /// <summary>
        /// Stores the native handle that every later NativeEditor call receives. The return value
        /// is always 0, whatever the native call produced.
        /// </summary>
        public int CreateEditor()
        {
            nativeHandle = NativeEditor.CreateEditor();
            return 0;
        }

        /// <summary>
        /// The spacing is scaled to device units before the components are built. At 192 DPI, for
        /// example, the logical 3 becomes 6, replacing the field initializer.
        /// </summary>
        public UserControlSolteTroEditor()
        {
            this.barSpacing = this.LogicalToDeviceUnits(3);
            this.initializeComponent();
            this.updateThumbImages();
        }

        /// <summary>
        /// Creates the native editor first, so nativeHandle is set before any callback can arrive.
        /// Each delegate is held in a field, which keeps it reachable for as long as the control
        /// is. The command, playback and finish callbacks point at the Safe* wrappers, which
        /// marshal onto the UI thread.
        /// </summary>
        private void InitializeCallbacks(object sender, EventArgs e)
        {
            this.CreateEditor();
            this.commandProgressCallback = new NativeEditor.ProgressCallback(this.SafeRaiseProgressEvent);
            this.commandFinishCallback = new NativeEditor.StatusCallback(this.SafeRaiseRangeEvent);
            this.playPositionCallback = new NativeEditor.PlaybackCallback(this.SafeSetCachedPosition);
            this.playFinishCallback = new NativeEditor.StatusCallback(this.SafeSetPlaybackFinished);
            this.drawProgressCallback = new NativeEditor.ProgressCallback(this.OnDrawDataProgress);
            this.drawFinishCallback = new NativeEditor.StatusCallback(this.OnDrawDataFinished);
        }

        /// <summary>
        /// The getter returns device units, while the setter takes logical units. At 200% scaling,
        /// setting 3 reads back as 6.
        /// </summary>
        [Category("GTSetting")]
        [Description("Wave point space(px)")]
        public int WavePointSpacing
        {
            get
            {
                return this.barSpacing;
            }
            set
            {
                this.barSpacing = this.LogicalToDeviceUnits(value);
                this.RenderWaveform(true);
            }
        }

        /// <summary>
        /// Returns the same 2048 as maxPointCount, which is also the length of each channel buffer.
        /// </summary>
        [Category("GTSetting")]
        [Description("Max point count")]
        public int MaxPointCount
        {
            get
            {
                return 2048;
            }
        }

        [Category("GTSetting")]
        [Description("AudioLength(ms)")]
        public double AudioLengthMs
        {
            get
            {
                return this.audioLengthMs;
            }
        }

        [Category("GTSetting")]
        [Description("AudioSamples")]
        public ulong AudioSamples
        {
            get
            {
                return this.audioSamples;
            }
        }

        /// <summary>
        /// Queried from the native editor on every read rather than cached.
        /// </summary>
        [Category("GTSetting")]
        [Description("AudioSampleRate")]
        public int AudioSampleRate
        {
            get
            {
                return NativeEditor.GetInnerSampleRate(this.nativeHandle);
            }
        }

        /// <summary>
        /// Setting this re-renders with false, as the position setters do, then repositions the
        /// handles.
        /// </summary>
        [Category("GTSetting")]
        [Description("Selected")]
        public bool Selected
        {
            get
            {
                return this.hasSelection;
            }
            set
            {
                this.hasSelection = value;
                this.RenderWaveform(false);
                this.UpdateHandles();
            }
        }

        /// <summary>
        /// Holds a sample index no greater than audioSamples, not a fraction. If audioSamples is
        /// 1000, setting 1500 stores 1000. The value is not checked against EndPosition, so begin
        /// may exceed end; SyncAsync handles that case.
        /// </summary>
        [Category("GTSetting")]
        [Description("begin position(0..1)")]
        public ulong BeginPosition
        {
            get
            {
                return this.selectionStart;
            }
            set
            {
                if (value > this.audioSamples)
                {
                    value = this.audioSamples;
                }
                this.selectionStart = value;
                // The local field is updated and drawn before the native editor is told, so the
                // saved native position always matches the clamped value.
                this.RenderWaveform(false);
                this.UpdateHandles();
                NativeEditor.SetSavedBeginPos(this.nativeHandle, this.selectionStart);
            }
        }

        [Category("GTSetting")]
        [Description("End position(0..1)")]
        public ulong EndPosition
        {
            get
            {
                return this.selectionEnd;
            }
            // Clamped to audioSamples the same way as BeginPosition, then passed to the native
            // editor as the saved end.
            set
            {
                if (value > this.audioSamples)
                {
                    value = this.audioSamples;
                }
                this.selectionEnd = value;
                this.RenderWaveform(false);
                this.UpdateHandles();
                NativeEditor.SetSavedEndPos(this.nativeHandle, this.selectionEnd);
            }
        }

        /// <summary>
        /// Returns the cached cursor. SetCachedPosition updates it during playback, and
        /// SetCurrentPosition updates it on request.
        /// </summary>
        public ulong GetCurrentPosition()
        {
            return this.currentPosition;
        }

        /// <summary>
        /// Clamps to audioSamples and redraws, but does not pass the position to the native editor.
        /// </summary>
        public void SetCurrentPosition(ulong position)
        {
            if (position > this.audioSamples)
            {
                position = this.audioSamples;
            }
            this.currentPosition = position;
            this.RenderWaveform(false);
            this.UpdateHandles();
        }

        /// <summary>
        /// Sets isLoaded only when both strings equal their StringTable entries under
        /// culture-sensitive CompareTo; any mismatch clears it. A null argument throws. The return
        /// value is always 0.
        /// </summary>
        public int MatchesAudioNames(string first, string second)
        {
            int firstResult = first.CompareTo(StringTable.GetString0());
            int secondResult = second.CompareTo(StringTable.GetString5());
            if (firstResult == 0 && secondResult == 0)
            {
                this.isLoaded = true;
            }
            else
            {
                this.isLoaded = false;
            }
            return 0;
        }

        private void RaiseOperationCompleted(int command, int result)
        {
            // The command travels in Width and the result in Height, so subscribers must read
            // those two fields back in that order.
            Dimensions value = new Dimensions();
            value.Width = command;
            value.Height = result;
            this.operationCompletedHandler?.Invoke(this, value);
        }

        /// <summary>
        /// Skips the thread hop entirely when no one is subscribed. Control.Invoke blocks the
        /// calling thread until the UI thread has run the delegate. The return after it keeps the
        /// event from being raised a second time on the original thread.
        /// </summary>
        private void SafeRaiseOperationCompleted(int command, int result)
        {
            if (this.operationCompletedHandler != null)
            {
                if (base.InvokeRequired)
                {
                    base.Invoke(new MethodInvoker(delegate ()
                    {
                        this.RaiseOperationCompleted(command, result);
                    }));
                    return;
                }
                this.RaiseOperationCompleted(command, result);
            }
        }

        /// <summary>
        /// Maps step index of count plus percent within that step onto an overall value from 0 to
        /// 100. A count of 0 is treated as 1 to avoid dividing by zero. With count 4, index 3 and
        /// percent 50: step is 25, partial is 12.5, and (2*25 + 12.5) truncates to 62. The index is
        /// treated as 1-based. Only the upper bound is clamped.
        /// </summary>
        private void RaiseProgressEvent(int percent, int status, int index, int count)
        {
            if (count == 0)
            {
                count = 1;
            }
            float step = 100f / count;
            float partial = step * (percent / 100f);
            int progress = (int)((index - 1) * step + partial);
            if (progress > 100)
            {
                progress = 100;
            }
            this.progressBar.Value = progress;
            // BeginPos carries the same -100 as invalidValue. The other fields carry the raw
            // arguments, and Channels receives count after the zero substitution.
            StateChangedEventArgs value = new StateChangedEventArgs();
            value.BeginPos = -100;
            value.EndPos = percent;
            value.CursorPos = status;
            value.SampleCount = index;
            value.Channels = count;
            this.progressChangedHandler?.Invoke(this, value);
        }

        /// <summary>
        /// The native progress callback lands here. Touching progressBar off the UI thread is not
        /// allowed in Windows Forms, so the call is marshalled first when needed.
        /// </summary>
        private void SafeRaiseProgressEvent(int percent, int status, int index, int count)
        {
            if (base.InvokeRequired)
            {
                base.Invoke(new MethodInvoker(delegate ()
                {
                    this.RaiseProgressEvent(percent, status, index, count);
                }));
                return;
            }
            this.RaiseProgressEvent(percent, status, index, count);
        }

        /// <summary>
        /// When current reaches total, the progress bar is reset to 0 before the event is raised.
        /// </summary>
        private void RaiseRangeEvent(int first, int current, int total)
        {
            if (current == total)
            {
                this.progressBar.Value = 0;
            }
            // Left carries -100, as BeginPos does in the progress event. Top, Right and Bottom
            // carry first, current and total in that order.
            Bounds value = new Bounds();
            value.Left = -100;
            value.Top = first;
            value.Right = current;
            value.Bottom = total;
            this.rangeStatusHandler?.Invoke(this, value);
        }

        /// <summary>
        /// The native command-finish callback lands here and is marshalled to the UI thread before
        /// the progress bar is touched.
        /// </summary>
        private void SafeRaiseRangeEvent(int first, int current, int total)
        {
            if (base.InvokeRequired)
            {
                base.Invoke(new MethodInvoker(delegate ()
                {
                    this.RaiseRangeEvent(first, current, total);
                }));
                return;
            }
            this.RaiseRangeEvent(first, current, total);
        }

        private void OnDrawDataProgress(int percent, int status, int index, int count)
        {
            bool flag = base.InvokeRequired;
        }

        private void OnDrawDataFinished(int first, int current, int total)
        {
        }

        /// <summary>
        /// Contains no await, so it runs synchronously to completion. It only clears the
        /// start-handle drag flag.
        /// </summary>
        private async void SetPlaybackFinished(int first, int current, int total)
        {
            this.isStartHandleDragging = false;
        }

        /// <summary>
        /// The native playback-finish callback lands here.
        /// </summary>
        private void SafeSetPlaybackFinished(int first, int current, int total)
        {
            if (base.InvokeRequired)
            {
                base.Invoke(new MethodInvoker(delegate ()
                {
                    this.SetPlaybackFinished(first, current, total);
                }));
                return;
            }
            this.SetPlaybackFinished(first, current, total);
        }

        /// <summary>
        /// Stores only the playback position. It does not redraw or move the handles, so the
        /// display catches up only when something else renders.
        /// </summary>
        private void SetCachedPosition(ulong position, ulong end, int cursor)
        {
            this.currentPosition = position;
        }

        /// <summary>
        /// The native playback-position callback lands here, marshalled to the UI thread so that
        /// currentPosition is written there.
        /// </summary>
        private void SafeSetCachedPosition(ulong position, ulong end, int cursor)
        {
            if (base.InvokeRequired)
            {
                base.Invoke(new MethodInvoker(delegate ()
                {
                    this.SetCachedPosition(position, end, cursor);
                }));
                return;
            }
            this.SetCachedPosition(position, end, cursor);
        }

        /// <summary>
        /// When the end is not after the begin, the range is widened by 4410 samples from the
        /// begin. For example, begin 1000 and end 500 gives the range 1000 to 5410. Otherwise the
        /// stored end is used as is.
        /// </summary>
        private async Task<int> SyncAsync()
        {
            ulong start = this.BeginPosition;
            ulong end = (this.selectionEnd <= start) ? (start + 4410UL) : this.selectionEnd;
            int result = await this.SetPlaybackRangeAsync(false, start, end);
            return result;
        }

        public async Task<string> GetAudioInfoAsync()
        {
            return await this.GetLocalCacheFileAsync();
        }

        /// <summary>
        /// isReady starts true, and nothing in this part of the class changes it.
        /// </summary>
        public bool IsReady()
        {
            return this.isReady;
        }

        /// <summary>
        /// A nonzero native result means true. CanRedo and IsPlaying follow the same rule.
        /// </summary>
        public bool CanUndo()
        {
            return NativeEditor.CanUndo(this.nativeHandle) != 0;
        }

        public bool CanRedo()
        {
            return NativeEditor.CanRedo(this.nativeHandle) != 0;
        }

        public async Task<int> StopAsync()
        {
            return await this.StopPlaybackAsync();
        }

        public async Task<int> ExportAudioAsync(string path)
        {
            return await this.SaveFileAsync(path);
        }

        public bool IsPlaying()
        {
            return NativeEditor.CheckPlaying(this.nativeHandle) != 0;
        }

        public async Task<int> ReloadAsync()
        {
            return await this.RedoAsync();
        }

        /// <summary>
        /// Stops playback first and ignores its result. The value returned is the one from
        /// ClearCache.
        /// </summary>
        public async Task<int> CloseAudioAsync()
        {
            await this.StopPlaybackAsync();
            return this.ClearCache();
        }

        /// <summary>
        /// Passes all four arguments through unchanged and returns the command's integer result.
        /// </summary>
        public async Task<int> ProcessAudioAsync(string label, int index, int count, int flags)
        {
            return await this.ApplyParameterizedCommandAsync(label, index, count, flags);
        }

        /// <summary>
        /// Forwards the ratio unchanged.
        /// </summary>
        public async Task<int> SetVolumeAsync(double ratio)
        {
            return await this.SendFormattedDoubleAltAsync(ratio);
        }

        /// <summary>
        /// Stays IntPtr.Zero until CreateEditor runs, and every native call in this class passes
        /// it.
        /// </summary>
        private IntPtr nativeHandle = IntPtr.Zero;
        /// <summary>
        /// Overwritten in the constructor by the DPI-scaled value, so it holds device units.
        /// </summary>
        private int barSpacing = 3;
        /// <summary>
        /// Both channel buffers are sized to maxPointCount.
        /// </summary>
        private double[] leftChannel = new double[2048];
        private double[] rightChannel = new double[2048];
        private Bitmap waveBitmap;
        private const int defaultPointSpacing = 3;
        private const int maxPointCount = 2048;
        /// <summary>
        /// Each handler field is mutated only through its compare-exchange add/remove pair, and is
        /// read once at each raise site with the null-conditional operator.
        /// </summary>
        private ActionRequestedHandler selectionChangedHandler;
        private SelectionChangedHandler totalChangedHandler;
        private PositionChangedHandler positionChangedHandler;
        private AudioDataEventHandler progressChangedHandler;
        private ProgressEventHandler rangeStatusHandler;
        private NotificationEventHandler operationCompletedHandler;
        private RefreshRequestedHandler updatedHandler;
        private ItemActivatedHandler modifiedHandler;
        /// <summary>
        /// These callback fields hold the delegates created in InitializeCallbacks for as long as
        /// the control is reachable.
        /// </summary>
        private NativeEditor.PlaybackCallback playPositionCallback;
        private NativeEditor.StatusCallback playFinishCallback;
        private NativeEditor.ProgressCallback commandProgressCallback;
        private NativeEditor.StatusCallback commandFinishCallback;
        private NativeEditor.ProgressCallback drawProgressCallback;
        private NativeEditor.StatusCallback drawFinishCallback;
        /// <summary>
        /// The -100 written by RaiseProgressEvent and RaiseRangeEvent has the same value as this
        /// constant.
        /// </summary>
        private const int invalidValue = -100;
        private bool isLoaded;
        private const int invalidLimit = -100000;
        private int leftLength;
        private int rightLength;
        private double audioLengthMs;
        private int dragStartX;
        private bool isDragging;
        private bool hasSelection;
        /// <summary>
        /// Selection bounds and the cursor are sample indices, each kept no greater than
        /// audioSamples by its setter.
        /// </summary>
        private ulong selectionStart;
        private ulong selectionEnd;
        private ulong currentPosition;
        /// <summary>
        /// The upper bound for every position setter. While it is 0, every position clamps to 0.
        /// </summary>
        private ulong audioSamples;
        private Point dragOffset;
        private bool isStartHandleDragging;
        private bool isEndHandleDragging;
        private bool isLeftThumbDragging;
        private bool isRightThumbDragging;
        private bool isFirstPaint = true;
        private bool isReady = true;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox startHandleTop;
        private System.Windows.Forms.PictureBox endHandleTop;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.PictureBox beginMarker;
        private System.Windows.Forms.PictureBox bottomRightHandle;
        private System.Windows.Forms.PictureBox waveformBox;
        private System.Windows.Forms.Timer playbackTimer;
        private ScrollablePanel scrollPanel;
        private TimeRuler timeRuler;
    }
}
