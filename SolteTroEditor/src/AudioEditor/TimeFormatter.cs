/*
 * Splits a seconds value into hours, minutes, seconds and fraction digits for a StringTable
 * format.
 */
using System;
using Strings;

namespace AudioEditor
{
    class TimeFormatter
    {
        public static string FormatSeconds(double time)
        {
            // The cast truncates, so 3725.5 gives 1 hour, 2 minutes and 5 seconds.
            int num = (int)time;
            int hour = num / 3600;
            int minute = ((num / 60) % 60);
            int second = num % 60;

            string s1 = time.ToString(StringTable.GetString2());
            // With no '.' in the text, index is -1 and s2 becomes the whole string.
            int index = s1.LastIndexOf('.');
            string s2 = s1.Substring(index + 1);

            return string.Format(StringTable.GetString3(), hour, minute, second, s2);
        }
    }
}
