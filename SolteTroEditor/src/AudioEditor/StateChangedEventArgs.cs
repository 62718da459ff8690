/*
 * Event payload: selection begin and end, cursor, sample count and channels.
 */
using System;

namespace AudioEditor
{
    public class StateChangedEventArgs : EventArgs
    {
        public int BeginPos;
        public int EndPos;
        public int CursorPos;
        public int SampleCount;
        public int Channels;
    }
}
