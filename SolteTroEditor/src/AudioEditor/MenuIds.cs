/*
 * Menu item identifiers as consecutive integers from 100 to 119. Six carry action names; the other
 * fourteen are named only after their own value, so for those the name says nothing about the
 * action, and any code that compares against these constants depends on the number alone.
 */
namespace AudioEditor
{
    internal class MenuIds
    {
        public const int Copy = 100;
        public const int Cut = 101;
        public const int Paste = 102;
        public const int InsertFile = 103;
        public const int MenuItem104 = 104;
        public const int Delete = 105;
        public const int InsertSilence = 106;
        public const int MenuItem107 = 107;
        public const int MenuItem108 = 108;
        public const int MenuItem109 = 109;
        public const int MenuItem110 = 110;
        public const int MenuItem111 = 111;
        public const int MenuItem112 = 112;
        public const int MenuItem113 = 113;
        public const int MenuItem114 = 114;
        public const int MenuItem115 = 115;
        public const int MenuItem116 = 116;
        public const int MenuItem117 = 117;
        public const int MenuItem118 = 118;
        public const int MenuItem119 = 119;
    }
}
