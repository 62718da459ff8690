namespace AudioEditor
{
    internal class CommandIds
    {
        public const int Command1000 = 1000;
        public const int Command1001 = 1001;
        public const int Command1002 = 1002;
        public const int Command1003 = 1003;
        public const int Command1004 = 1004;
        public const int Command1005 = 1005;
        public const int Command1006 = 1006;
        public const int Command1007 = 1007;
    }
}
