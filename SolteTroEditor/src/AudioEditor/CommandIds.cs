/*
 * Command identifiers numbered 1000 to 1007, a range that does not overlap the 100 to 119 menu
 * identifiers.
 */
namespace AudioEditor
{
    internal class CommandIds
    {
        public const int Save = 1000;
        public const int Undo = 1001;
        public const int Redo = 1002;
        public const int Import = 1003;
        public const int Restore = 1004;
        public const int SaveRange = 1005;
        public const int PlayRange = 1006;
        public const int Stop = 1007;
    }
}
