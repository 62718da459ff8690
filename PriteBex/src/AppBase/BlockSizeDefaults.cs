namespace AppBase
{
    // ----------------------------------------------------------------------
    internal static class BlockSizeDefaults
    {
        public static int GetValue()
        {
            return 1024;
        }
    }
}
