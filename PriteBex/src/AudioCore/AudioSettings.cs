using System;
using System.Resources;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Win32;
using App.Text;
using recorder;



namespace AudioCore
{
    //
    // ----------------------------------------------------------------------
    internal class AudioSettings : AppBase.SettingsBase
    {
        // ----------------------------------------------------------------------
        private static bool enabled = false;
        private static bool reservedFlag = false;
        // ----------------------------------------------------------------------
        private static long fixedNumber = 343205382L;
        private static string registryValueName = StringTable.TableString41();
        private static string extraText = StringTable.TableString54();

        // ======================================================================
        private static int defaultLimit = 120;

        private static int selectionNone = 0;
        private static int selectionFirst = 1;
        private static int selectionSecond = 2;
        private static int selectionThird = 3;

        // ======================================================================
        private static int modeFirst = 1;

        private static int modeSecond = 15;
        private static int modeThird = 16;

        // ======================================================================
        private static string word01 = StringTable.TableString55();
        private static string word02 = StringTable.TableString56();
        private static string word03 = StringTable.TableString57();
        private static string word04 = StringTable.TableString58();
        private static string word05 = StringTable.TableString59();
        private static string word06 = StringTable.TableString60();
        private static string word07 = StringTable.TableString61();
        private static string word08 = StringTable.TableString62();
        private static string word09 = StringTable.TableString63();
        private static string word10 = StringTable.TableString64();
        private static string word11 = StringTable.TableString65();
        private static string word12 = StringTable.TableString66();

        private static string word13 = StringTable.TableString67();
        private static string word14 = StringTable.TableString68();
        private static string word15 = StringTable.TableString69();
        private static string word16 = StringTable.TableString70();
        private static string word17 = StringTable.TableString71();
        private static string word18 = StringTable.TableString72();
        private static string word19 = StringTable.TableString73();
        private static string word20 = StringTable.TableString74();
        private static string word21 = StringTable.TableString75();
        private static string word22 = StringTable.TableString76();
        private static string word23 = StringTable.TableString77();
        private static string word24 = StringTable.TableString78();

        private static string word25 = StringTable.TableString79();
        private static string word26 = StringTable.TableString80();
        private static string word27 = StringTable.TableString81();
        private static string word28 = StringTable.TableString82();
        private static string word29 = StringTable.TableString83();
        private static string word30 = StringTable.TableString84();
        private static string word31 = StringTable.TableString85();
        private static string word32 = StringTable.TableString86();
        private static string word33 = StringTable.TableString87();
        private static string word34 = StringTable.TableString88();

        // ----------------------------------------------------------------------
        private static AudioSettings? instance = null;
        private static object lockObject = new();

        // ----------------------------------------------------------------------
        public static AudioSettings Instance()
        {
            if (instance == null)
            {
                lock (lockObject)
                {
                    if (instance == null)
                    {
                        instance = new AudioSettings();
                    }
                }
            }

            return instance;
        }

        // ----------------------------------------------------------------------
        public override int GetChunkSize()
        {
            return AppBase.ChunkSizeDefaults.GetValue();
        }

        // ----------------------------------------------------------------------
        public override int GetBlockSize()
        {
            return AppBase.BlockSizeDefaults.GetValue();
        }

        // ----------------------------------------------------------------------
        public bool IsEnabled()
        {
            return enabled;
        }

        // ----------------------------------------------------------------------
        /** 
         * @param[in]   key  key string you want to look into the resource file.
         * @return  strings at key.
         */
        public string GetLocalizedString(string key)
        {
            ResourceManager rs = new(StringTable.TableString29(), typeof(FormMain).Assembly);
            return rs.GetString(key) ?? StringTable.TableString2();
        }

        // ----------------------------------------------------------------------
        /** アプリケーションタイトルを返します。
         */
        public string GetApplicationTitle()
        {
            return GetResourceText(StringTable.TableString32());
        }

        // ----------------------------------------------------------------------
        public bool HasPremiumAccess()
        {
            if ( Instance().IsRegisteredInRegistry() == true)
            {
                return true;
            }
            if (Instance().IsSubscribed() == true)
            {
                return true;
            }
            return false;
        }

        // ----------------------------------------------------------------------
        public bool IsSupportedVersion(string value)
        {
            // ----------------------------------------------------------------------
            string prefix0 = StringTable.TableString37();
            if (value.StartsWith(prefix0))
            {
                string suffix = value.Substring(9);
                int number = 0;
                if (int.TryParse(suffix, out number) == true)
                {
                    if (number > 4021)
                    {
                        return true;
                    }
                }
            }

            // ----------------------------------------------------------------------
            string prefix1 = StringTable.TableString38();
            if (value.StartsWith(prefix1))
            {
                string suffix = value.Substring(13);
                int number = 0;
                if (int.TryParse(suffix, out number) == true)
                {
                    if (number > 3575)
                    {
                        return true;
                    }
                }
            }

            // ----------------------------------------------------------------------
            string prefix2 = StringTable.TableString39();
            if (value.StartsWith(prefix2))
            {
                string suffix = value.Substring(13);
                int number = 0;
                if (int.TryParse(suffix, out number) == true)
                {
                    if (number > 297)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        // ----------------------------------------------------------------------
        public int MapSelection(int selection)
        {
            int mode = modeFirst;
            if (selection == selectionFirst)
            {
                mode = modeFirst;
            }
            if (selection == selectionSecond)
            {
                mode = modeSecond;
            }
            if (selection == selectionThird)
            {
                mode = modeThird;
            }
            return mode;
        }
        // ----------------------------------------------------------------------
        public int ReverseMapSelection(int mode)
        {
            if (mode == modeFirst)
            {
                return selectionFirst;
            }
            if (mode == modeSecond)
            {
                return selectionSecond;
            }
            if (mode == modeThird)
            {
                return selectionThird;
            }
            return selectionNone;
        }

        // 
        public void ShowMessage(string message)
        {
            string title = Instance().GetApplicationTitle();
            MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        // ----------------------------------------------------------------------
        /** Address of the sign-in service (Register); by default the stand-in on this machine. */
        public string GetSignInEndpoint()
        {
            return Registry.GetValue(StringTable.TableString40(), "SignInEndpoint", null) as string ?? "http://127.0.0.1:47806/";
        }

        // ----------------------------------------------------------------------
        /** Get code without premium access: asks the sign-in service for a code, shows its answer. */
        public void ib(string endpoint)
        {
            ShowMessage(SendSignInRequest(endpoint, "code", "premium=0"));
        }

        // ----------------------------------------------------------------------
        /** Get code with premium access: asks the sign-in service for this copy's code, shows its answer. */
        public void ic(string endpoint)
        {
            ShowMessage(SendSignInRequest(endpoint, "code", "premium=1"));
        }

        // ----------------------------------------------------------------------
        /** One request to the sign-in service; returns its answer (a refusal included) or why none came.
         *  Nothing is stored, whatever the answer.
         */
        public string SendSignInRequest(string endpoint, string path, string body)
        {
            try
            {
                var request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(new Uri(new Uri(endpoint), path));
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                request.Timeout = request.ReadWriteTimeout = 5000;
                byte[] data = System.Text.Encoding.UTF8.GetBytes(body);
                using (System.IO.Stream stream = request.GetRequestStream())
                {
                    stream.Write(data, 0, data.Length);
                }
                using (System.Net.WebResponse response = request.GetResponse())
                {
                    return new System.IO.StreamReader(response.GetResponseStream()).ReadToEnd();
                }
            }
            catch (System.Net.WebException ex) when (ex.Response != null)
            {
                using (System.Net.WebResponse response = ex.Response)
                {
                    return new System.IO.StreamReader(response.GetResponseStream()).ReadToEnd();
                }
            }
            catch (Exception ex) when (ex is System.Net.WebException || ex is UriFormatException || ex is NotSupportedException)
            {
                return string.Format(ResourceGTWinFormStrings_Common.GetString03(), ex.Message);
            }
        }


        // ----------------------------------------------------------------------
        public bool IsRegisteredInRegistry()
        {

            var value = Registry.GetValue(StringTable.TableString40(), StringTable.TableString41(), null);
            if (value == null)
            {
                return false;
            }
            return true;
        }

        // ----------------------------------------------------------------------
        public int ApplyFlag(int flag)
        {
            if ( flag == 0)
            {
                Instance().SetFlag(false);
            }
            else
            {
                Instance().SetFlag(true);
            }

            return 0;
        }

        // ----------------------------------------------------------------------
        /** 録音した音声を保存するディレクトリ
         */
        public string GetOutputDirectory()
        {
            string directory = Instance().GetSavedDirectory();
            //
            if ( directory.CompareTo(StringTable.TableString2()) == 0)
            {
                directory = Instance().GetDefaultDirectory();
            }

            if (directory[directory.Length - 1] != '\\')
            {
                directory = directory + StringTable.TableString47();
            }

            return directory;
        }

        // ----------------------------------------------------------------------
        /** file name for storaging. Mono, Stereoの拡張子付きファイル名
         */
        public string BuildTimestampedName(DateTime time)
        {
            string stamp = time.ToString(StringTable.TableString48());
            int mode = Instance().GetNameMode();
            string label = Instance().GetModeLabel(mode);
            return stamp + label;
        }

        // ----------------------------------------------------------------------
        /** file name for storaging. Mono, Stereoの拡張子なしファイル名
         */
        public string FormatTimestamp(DateTime time)
        {
            return time.ToString(StringTable.TableString48());
        }
        // ----------------------------------------------------------------------
        public string GetModeLabel(int mode)
        {
            string label = StringTable.TableString49();
            switch(mode)
            {
                case 0:
                    label = StringTable.TableString49();
                    break;
                case 1:
                    label = StringTable.TableString50();
                    break;
                case 2:
                    label = StringTable.TableString51();
                    break;
                case 3:
                    label = StringTable.TableString52();
                    break;

                case 4:
                    label = StringTable.TableString53();
                    break;
                default:
                    label = StringTable.TableString49();
                    break;
            }

            return label;
        }

        // ----------------------------------------------------------------------
        /** サンプリングモード
         */
        public int GetSampleRate(int index)
        {
            int rate = 48000;
            switch (index)
            {
                case 0:
                    rate = 8000;
                    break;
                case 1:
                    rate = 11025;
                    break;
                case 2:
                    rate = 12000;
                    break;
                case 3:
                    rate = 16000;
                    break;
                case 4:
                    rate = 22050;
                    break;
                case 5:
                    rate = 24000;
                    break;
                case 6:
                    rate = 32000;
                    break;
                case 7:
                    rate = 44100;
                    break;
                case 8:
                    rate = 48000;
                    break;
                case 9:
                    rate = 88200;
                    break;
                case 10:
                    rate = 96000;
                    break;
                default:
                    rate = 48000;
                    break;
            }

            return rate;
        }

        // ----------------------------------------------------------------------
        public int GetChannelCount(int index)
        {
            int channels = 2;
            switch (index)
            {
                case 0:
                    channels = 1;
                    break;
                case 1:
                    channels = 2;
                    break;

                default:
                    channels = 2;
                    break;
            }

            return channels;
        }
        // ----------------------------------------------------------------------
        /** ビットレート
         */
        public int GetBitrate(int index)
        {
            int bitrate = 128;
            switch (index)
            {
                case 0:
                    bitrate = 32;
                    break;
                case 1:
                    bitrate = 40;
                    break;
                case 2:
                    bitrate = 48;
                    break;
                case 3:
                    bitrate = 56;
                    break;
                case 4:
                    bitrate = 64;
                    break;
                case 5:
                    bitrate = 80;
                    break;
                case 6:
                    bitrate = 96;
                    break;
                case 7:
                    bitrate = 112;
                    break;
                case 8:
                    bitrate = 128;
                    break;
                case 9:
                    bitrate = 160;
                    break;
                case 10:
                    bitrate = 192;
                    break;
                case 11:
                    bitrate = 224;
                    break;
                case 12:
                    bitrate = 256;
                    break;
                case 13:
                    bitrate = 320;
                    break;
                default:
                    bitrate = 128;
                    break;
            }

            // ----------------------------------------------------------------------
            /** KはKilo、MはMegaなので指示するのはKB/sかMB/sなどになる。Bytesでは無いから、気を付けること。
             */
            bitrate = bitrate * 1000;

            return bitrate;
        }
        // ======================================================================
    }


    // ======================================================================
    internal class ValidationService : AppBase.ValidationServiceBase
    {
        // ----------------------------------------------------------------------
        private static ValidationService? instance = null;
        private static object lockObject = new();

        // ----------------------------------------------------------------------
        private ValidationService()
        {
            configValue1 = StringTable.TableString94();
            configValue2 = StringTable.TableString95();
            configValue3 = StringTable.TableString96();
            configValue4 = StringTable.TableString97();
            configValue5 = StringTable.TableString98();
            configValue6 = StringTable.TableString99();
            configValue7 = StringTable.TableString100();
        }
        public static ValidationService Instance()
        {
            if (instance == null)
            {
                lock (lockObject)
                {
                    if (instance == null)
                    {
                        instance = new ValidationService();
                    }
                }
            }

            return instance;
        }

        // ----------------------------------------------------------------------
        public async Task<bool> ValidateAsync(string value)
        {
            return true;
        }

        // ----------------------------------------------------------------------
        public async Task<bool> ValidateWithLimitAsync(string value, long limit)
        {

            return true;
        }

        // ----------------------------------------------------------------------
        public async Task<bool> VerifyAsync(string value)
        {
            return true;
        }


        // ----------------------------------------------------------------------
    }
    // ======================================================================
}
