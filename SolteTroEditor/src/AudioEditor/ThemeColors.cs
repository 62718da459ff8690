/*
 * Shared drawing colors held in static fields. They are not readonly, so assigning one changes it
 * for every later reader; LimeGreen, BrightGreen and GreenColor all hold the same opaque pure
 * green.
 */
using System.Drawing;

namespace AudioEditor
{
    class ThemeColors
    {
        public static Color BlackColor  = Color.FromArgb(255, 0, 0, 0);
        public static Color LimeGreen  = Color.FromArgb(255, 0, 255, 0);
        public static Color BrightGreen  = Color.FromArgb(255, 0, 255, 0);
        public static Color TealColor  = Color.FromArgb(255, 0, 128, 128);
        public static Color OliveColor  = Color.FromArgb(255, 128, 128, 0);
        public static Color MaroonColor  = Color.FromArgb(255, 128, 0, 0);
        public static Color GreenColor  = Color.FromArgb(255, 0, 255, 0);
        public static Color YellowColor  = Color.FromArgb(255, 255, 255, 0);
        public static Color RedColor = Color.FromArgb(255, 255, 0, 0);
        public static Color BackgroundColor = Color.White;
    }
}
