using System;
using System.Resources;
using Microsoft.Win32;
using App.Text;

namespace AppBase
{
    // ----------------------------------------------------------------------
    /** Settings of the program, kept in the registry key of StringTable 40. */
    internal abstract partial class SettingsBase
    {
        // ----------------------------------------------------------------------
        private bool subscribed = false;

        // ----------------------------------------------------------------------
        public abstract int GetChunkSize();

        // ----------------------------------------------------------------------
        public abstract int GetBlockSize();

        // ----------------------------------------------------------------------
        /** Columns of an id -> name list bound to a combo box. */
        public const string KEY_COLUMN_ID = "id";
        public const string KEY_COLUMN_NAME = "name";

        // ----------------------------------------------------------------------
        /** Text of the common strings resource at key, or empty. */
        public string GetResourceText(string key)
        {
            ResourceManager rs = new(StringTable.TableString29(), GetType().Assembly);
            return rs.GetString(key) ?? StringTable.TableString2();
        }

        // ----------------------------------------------------------------------
        /** The billing answer, set through ApplyFlag. */
        public bool IsSubscribed()
        {
            return subscribed;
        }

        // ----------------------------------------------------------------------
        public void SetFlag(bool flag)
        {
            subscribed = flag;
        }

        // ----------------------------------------------------------------------
        /** Directory the user chose for recordings, or empty. */
        public string GetSavedDirectory()
        {
            return Registry.GetValue(StringTable.TableString40(), "SavedDirectory", null) as string ?? StringTable.TableString2();
        }

        // ----------------------------------------------------------------------
        public string GetDefaultDirectory()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
        }

        // ----------------------------------------------------------------------
        /** Kind of the channel label in file names (GetModeLabel). */
        public int GetNameMode()
        {
            return Registry.GetValue(StringTable.TableString40(), "NameMode", null) as int? ?? 0;
        }
    }
}
