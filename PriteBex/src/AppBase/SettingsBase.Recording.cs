using System.Windows.Forms;
using Microsoft.Win32;
using App.Text;

namespace AppBase
{
    // ----------------------------------------------------------------------
    /** Recording settings (FormSettings) and hot keys (FormSettingHotKey), kept in the registry key of StringTable 40. */
    internal abstract partial class SettingsBase
    {
        // ----------------------------------------------------------------------
        /** Indices of AAC and ALAC in the recording format list. */
        public const int mi_ALAC = 5;
        public const int mi_AAC = 6;

        // ----------------------------------------------------------------------
        public const Keys DefaultHotKeyRecordStart = Keys.Control | Keys.Alt | Keys.R;
        public const Keys DefaultHotKeyRecordPause = Keys.Control | Keys.Alt | Keys.P;
        public const Keys DefaultHotKeyNextChapter = Keys.Control | Keys.Alt | Keys.N;
        public const Keys DefaultHotKeyPrevChapter = Keys.Control | Keys.Alt | Keys.B;
        public const Keys DefaultHotKeyMarkAdd = Keys.Control | Keys.Alt | Keys.M;

        // ----------------------------------------------------------------------
        private static int GetSetting(string name, int defaultValue)
        {
            return Registry.GetValue(StringTable.TableString40(), name, null) as int? ?? defaultValue;
        }

        private static void SetSetting(string name, int value)
        {
            Registry.SetValue(StringTable.TableString40(), name, value);
        }

        // ----------------------------------------------------------------------
        public int GetAudioQuality() => GetSetting("AudioQuality", 0);
        public void SetAudioQuality(int index) => SetSetting("AudioQuality", index);
        public int GetSampleRateIndex() => GetSetting("SampleRate", 8);
        public void SetSampleRateIndex(int index) => SetSetting("SampleRate", index);
        public int GetChannelIndex() => GetSetting("Channel", 1);
        public void SetChannelIndex(int index) => SetSetting("Channel", index);
        /** Index of the recording format (mi_AAC, mi_ALAC, ...). */
        public int GetAudioCodec() => GetSetting("AudioCodec", 8);
        public void SetAudioCodec(int index) => SetSetting("AudioCodec", index);

        public bool GetEchoCancel() => GetSetting("EchoCancel", 1) != 0;
        public void SetEchoCancel(bool on) => SetSetting("EchoCancel", on ? 1 : 0);
        public bool GetAacProQuality() => GetSetting("AacProQuality", 0) != 0;
        public void SetAacProQuality(bool on) => SetSetting("AacProQuality", on ? 1 : 0);
        public bool GetAlwaysShowFront() => GetSetting("AlwaysShowFront", 0) != 0;
        public void SetAlwaysShowFront(bool on) => SetSetting("AlwaysShowFront", on ? 1 : 0);
        public bool GetSilenceTrim() => GetSetting("SilenceTrim", 0) != 0;
        public void SetSilenceTrim(bool on) => SetSetting("SilenceTrim", on ? 1 : 0);
        public bool GetNoiseCancel() => GetSetting("NoiseCancel", 1) != 0;
        public void SetNoiseCancel(bool on) => SetSetting("NoiseCancel", on ? 1 : 0);
        public bool GetSilenceRecording() => GetSetting("SilenceRecording", 0) != 0;
        public void SetSilenceRecording(bool on) => SetSetting("SilenceRecording", on ? 1 : 0);

        // ----------------------------------------------------------------------
        public Keys GetHotKeyRecordStart() => (Keys)GetSetting("HotKeyRecordStart", (int)DefaultHotKeyRecordStart);
        public void SetHotKeyRecordStart(Keys key) => SetSetting("HotKeyRecordStart", (int)key);
        public Keys GetHotKeyRecordPause() => (Keys)GetSetting("HotKeyRecordPause", (int)DefaultHotKeyRecordPause);
        public void SetHotKeyRecordPause(Keys key) => SetSetting("HotKeyRecordPause", (int)key);
        public Keys GetHotKeyNextChapter() => (Keys)GetSetting("HotKeyNextChapter", (int)DefaultHotKeyNextChapter);
        public void SetHotKeyNextChapter(Keys key) => SetSetting("HotKeyNextChapter", (int)key);
        public Keys GetHotKeyPrevChapter() => (Keys)GetSetting("HotKeyPrevChapter", (int)DefaultHotKeyPrevChapter);
        public void SetHotKeyPrevChapter(Keys key) => SetSetting("HotKeyPrevChapter", (int)key);
        public Keys GetHotKeyMarkAdd() => (Keys)GetSetting("HotKeyMarkAdd", (int)DefaultHotKeyMarkAdd);
        public void SetHotKeyMarkAdd(Keys key) => SetSetting("HotKeyMarkAdd", (int)key);
    }
}
