/*
 * Exposes a native audio-editor library through static wrappers, each taking the IntPtr handle
 * returned by CreateEditor. Long operations such as import, save, playback, waveform fetching and
 * the generic RunCommand variants report through ProgressCallback, StatusCallback and
 * PlaybackCallback delegates marshaled as stdcall function pointers. Most wrappers pass the native
 * int or ulong back unchanged; only GetLocalCacheFile interprets a status code.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using Strings;

namespace AudioEditor
{
    internal class NativeEditor 
    {
        /// <summary>
        /// Every import uses stdcall and UTF-16 strings; the separate length arguments count UTF-16
        /// code units, matching the string.Length values the wrappers pass.
        /// </summary>
        [DllImport("SolteTroEditorDll_x64.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern int RegisterGT(string sPath, int nPath, string sPwd, int nPwd);

        //editor
        [DllImport("SolteTroEditorDll_x64.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern IntPtr NewAudioEditorInstance();
        [DllImport("SolteTroEditorDll_x64.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern int FreeAudioEditorInstance(IntPtr handle);

        /// <summary>
        /// These three report the format of the editor's internal sample buffer.
        /// </summary>
        [DllImport("SolteTroEditorDll_x64.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern int GetEditorInnerSampleRate(IntPtr handle);
        [DllImport("SolteTroEditorDll_x64.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern int GetEditorInnerChannels(IntPtr handle);
        [DllImport("SolteTroEditorDll_x64.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern int GetEditorInnerByteSizePerSample(IntPtr handle);

        /// <summary>
        /// The native side fills the caller's StringBuilder up to the capacity given in
        /// localCacheFileBuffLen.
        /// </summary>
        [DllImport("SolteTroEditorDll_x64.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern int GetEditorLocalCacheFile(IntPtr handle, StringBuilder localCacheFile, int localCacheFileBuffLen);
        [DllImport("SolteTroEditorDll_x64.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern int ClearCache(IntPtr handle);

        /// <summary>
        /// Positions and sample counts cross the boundary as 64-bit unsigned values.
        /// </summary>
        [DllImport("SolteTroEditorDll_x64.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern int SetCurrentSavedBeginPos(IntPtr handle, ulong begin);
        [DllImport("SolteTroEditorDll_x64.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern ulong GetCurrentSavedBeginPos(IntPtr handle);
        [DllImport("SolteTroEditorDll_x64.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern int SetCurrentSavedEndPos(IntPtr handle, ulong end);
        [DllImport("SolteTroEditorDll_x64.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern ulong GetCurrentSavedEndPos(IntPtr handle);
        [DllImport("SolteTroEditorDll_x64.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern int IsEnablePaste(IntPtr handle);
        [DllImport("SolteTroEditorDll_x64.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern ulong GetClipboardSamplesPerChannel(IntPtr handle);
        [DllImport("SolteTroEditorDll_x64.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern ulong GetEditorSamplesPerChannel(IntPtr handle);
        [DllImport("SolteTroEditorDll_x64.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern int IsEnableUndo(IntPtr handle);
        [DllImport("SolteTroEditorDll_x64.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern int IsEnableRedo(IntPtr handle);
        [DllImport("SolteTroEditorDll_x64.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern int Undo(IntPtr handle);
        [DllImport("SolteTroEditorDll_x64.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern int Redo(IntPtr handle);

        [DllImport("SolteTroEditorDll_x64.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern int ImportAudioFile(IntPtr handle, string audioFile, int nAudioFileLen, ProgressCallback progress, StatusCallback finish);
        [DllImport("SolteTroEditorDll_x64.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern int RestoreEditorFromPCMFile(IntPtr handle, string pcmFile, int nPcmFileLen, ProgressCallback progress, StatusCallback finish);
        [DllImport("SolteTroEditorDll_x64.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern int SaveToAudioFile(IntPtr handle, string audioFile, int nAudioFileLen, ProgressCallback progress, StatusCallback finish);
        [DllImport("SolteTroEditorDll_x64.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern int SaveSelectedToAudioFile(IntPtr handle, string audioFile, int nAudioFileLen, ulong begin, ulong end, ProgressCallback progress, StatusCallback finish);

        [DllImport("SolteTroEditorDll_x64.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern int IsPlaying(IntPtr handle);
        [DllImport("SolteTroEditorDll_x64.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern int Play(IntPtr handle, ulong begin, ulong end, ProgressCallback step, StatusCallback finish, PlaybackCallback poschanged);
        [DllImport("SolteTroEditorDll_x64.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern int StopPlay(IntPtr handle);

        [DllImport("SolteTroEditorDll_x64.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern int GetDrawData(IntPtr handle, double[] leftdata, int nLeftAreaLen, double[] rightdata, int nRightAreaLen, ProgressCallback progress, StatusCallback finish);

        /// <summary>
        /// The four RunCommand entry points share cmd, p1 and p2 and differ only in the extra
        /// string, double, or string-plus-three-ints they carry.
        /// </summary>
        [DllImport("SolteTroEditorDll_x64.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern int RunCommand0(IntPtr handle, int cmd, ulong p1, ulong p2, ProgressCallback progress, StatusCallback finish);
        [DllImport("SolteTroEditorDll_x64.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern int RunCommand1S(IntPtr handle, int cmd, ulong p1, ulong p2, string s1, int nS1Len, ProgressCallback progress, StatusCallback finish);
        [DllImport("SolteTroEditorDll_x64.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern int RunCommand1D(IntPtr handle, int cmd, ulong p1, ulong p2, double d1, ProgressCallback progress, StatusCallback finish);
        [DllImport("SolteTroEditorDll_x64.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern int RunCommand4SIII(IntPtr handle, int cmd, ulong p1, ulong p2, string s1, int nS1Len, int i1, int i2, int i3, ProgressCallback progress, StatusCallback finish);

        /// <summary>
        /// The marshaled function pointer stays valid only while its delegate object is reachable,
        /// so a caller must keep a reference to every delegate it passes for as long as the library
        /// may still invoke it, not just for the duration of the call.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void ProgressCallback(int nLeftProcessed, int nLeftTotal, int nRightProcessed, int nRightTotal);

        /// <summary>
        /// Receives a result code plus the sample rate and channel count.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void StatusCallback(int nResult, int nSampleRate, int nChannels);

        /// <summary>
        /// Receives the current and total playback positions and the channel count.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void PlaybackCallback(ulong currentpos, ulong totalpos, int nChannels);

        /// <summary>
        /// Private so the class serves only as a set of static methods.
        /// </summary>
        private NativeEditor()
        {
        }

        public static IntPtr CreateEditor()
        {
            // The two values come from StringTable and are passed with their lengths; the
            // registration result is discarded, so the return value reflects only instance
            // creation.
            String sPepper = StringTable.GetString0();
            String sPwd = StringTable.GetString1();

            RegisterGT(sPepper, sPepper.Length, sPwd, sPwd.Length);

            // The caller owns this handle and must release it once through FreeEditor.
            return NewAudioEditorInstance();
        }

        public static int FreeEditor(IntPtr handle)
        {
            // After this call the handle is no longer valid for any wrapper.
            return FreeAudioEditorInstance(handle);
        }

        public static int GetInnerSampleRate(IntPtr handle)
        {
            return GetEditorInnerSampleRate(handle);
        }

        public static int GetInnerChannels(IntPtr handle)
        {
            return GetEditorInnerChannels(handle);
        }

        public static int GetInnerByteSizePerSample(IntPtr handle)
        {
            return GetEditorInnerByteSizePerSample(handle);
        }

        public static string GetLocalCacheFile(IntPtr handle)
        {
            // The capacity is also passed as the length so the native side knows how many
            // characters it may write.
            StringBuilder sb = new StringBuilder(1024);

            int nRet = GetEditorLocalCacheFile(handle, sb, 1024);

            // Only status 0 yields the path; any other code returns null, so callers must check
            // for null.
            return (nRet == 0 ? sb.ToString() : null);
        }

        public static int ClearEditorCache(IntPtr handle)
        {
            return ClearCache(handle);
        }

        public static int SetSavedBeginPos(IntPtr handle, ulong begin)
        {
            return SetCurrentSavedBeginPos(handle, begin);
        }

        public static ulong GetSavedBeginPos(IntPtr handle)
        {
            return GetCurrentSavedBeginPos(handle);
        }

        public static int SetSavedEndPos(IntPtr handle, ulong end)
        {
            return SetCurrentSavedEndPos(handle, end);
        }

        public static ulong GetSavedEndPos(IntPtr handle)
        {
            return GetCurrentSavedEndPos(handle);
        }

        /// <summary>
        /// The Can and Check wrappers return the native int as-is rather than converting it to
        /// bool.
        /// </summary>
        public static int CanPaste(IntPtr handle)
        {
            return IsEnablePaste(handle);
        }

        public static ulong GetClipboardSampleCount(IntPtr handle)
        {
            return GetClipboardSamplesPerChannel(handle);
        }

        public static ulong GetSamplesPerChannel(IntPtr handle)
        {
            return GetEditorSamplesPerChannel(handle);
        }

        public static int CanUndo(IntPtr handle)
        {
            return IsEnableUndo(handle);
        }

        public static int CanRedo(IntPtr handle)
        {
            return IsEnableRedo(handle);
        }

        /// <summary>
        /// Named UndoEdit and RedoEdit because Undo and Redo are already the private extern names.
        /// </summary>
        public static int UndoEdit(IntPtr handle)
        {
            return Undo(handle);
        }

        public static int RedoEdit(IntPtr handle)
        {
            return Redo(handle);
        }

        /// <summary>
        /// Here the caller supplies the string length itself, whereas RunStringCommand and
        /// RunCommand4SIII compute it from the string.
        /// </summary>
        public static int ImportFile(IntPtr handle, string audioFile, int nAudioFileLen, ProgressCallback progress, StatusCallback finish)
        {
            return ImportAudioFile(handle, audioFile, nAudioFileLen, progress, finish);
        }

        public static int RestoreFromPcmFile(IntPtr handle, string pcmFile, int nPcmFileLen, ProgressCallback progress, StatusCallback finish)
        {
            return RestoreEditorFromPCMFile(handle, pcmFile, nPcmFileLen, progress, finish);
        }

        public static int SaveToFile(IntPtr handle, string audioFile, int nAudioFileLen, ProgressCallback progress, StatusCallback finish)
        {
            return SaveToAudioFile(handle, audioFile, nAudioFileLen, progress, finish);
        }

        /// <summary>
        /// begin and end select the range written out, using the same ulong position type as the
        /// saved-position accessors.
        /// </summary>
        public static int SaveSelectionToFile(IntPtr handle, string audioFile, int nAudioFileLen, ulong begin, ulong end, ProgressCallback progress, StatusCallback finish)
        {
            return SaveSelectedToAudioFile(handle, audioFile, nAudioFileLen, begin, end, progress, finish);
        }

        public static int CheckPlaying(IntPtr handle)
        {
            return IsPlaying(handle);
        }

        /// <summary>
        /// Adds a third delegate, poschanged, for position updates; all three must stay referenced
        /// while playback runs.
        /// </summary>
        public static int StartPlayback(IntPtr handle, ulong begin, ulong end, ProgressCallback step, StatusCallback finish, PlaybackCallback poschanged)
        {
            return Play(handle, begin, end, step, finish, poschanged);
        }

        public static int StopPlayback(IntPtr handle)
        {
            return StopPlay(handle);
        }

        public static int FetchDrawData(IntPtr handle, double[] leftdata, int nLeftAreaLen, double[] rightdata, int nRightAreaLen, ProgressCallback progress, StatusCallback finish)
        {
            // double is blittable, so the arrays are pinned rather than copied for the call and
            // values written into them are visible afterwards; the two lengths tell the library
            // how many slots each array has.
            return GetDrawData(handle, leftdata, nLeftAreaLen, rightdata, nRightAreaLen, progress, finish);
        }

        public static int RunCommand(IntPtr handle, int cmd, ulong p1, ulong p2, ProgressCallback progress, StatusCallback finish)
        {
            return RunCommand0(handle, cmd, p1, p2, progress, finish);
        }

        public static int RunStringCommand(IntPtr handle, int cmd, ulong p1, ulong p2, string s1, ProgressCallback progress, StatusCallback finish)
        {
            // s1.Length is read first, so a null s1 throws NullReferenceException here instead of
            // reaching the library.
            return RunCommand1S(handle, cmd, p1, p2, s1, s1.Length, progress, finish);
        }

        public static int RunDoubleCommand(IntPtr handle, int cmd, ulong p1, ulong p2, double d1, ProgressCallback progress, StatusCallback finish)
        {
            return RunCommand1D(handle, cmd, p1, p2, d1, progress, finish);
        }

        public static int RunCommand4SIII(IntPtr handle, int cmd, ulong p1, ulong p2, string s1, int i1, int i2, int i3, ProgressCallback progress, StatusCallback finish)
        {
            // This resolves to the private extern overload only because it passes the extra length
            // argument; without it the call would bind to this method and recurse.
            return RunCommand4SIII(handle, cmd, p1, p2, s1, s1.Length, i1, i2, i3, progress, finish);
        }
    }
}
