namespace AppBase
{
    // ----------------------------------------------------------------------
    internal static class ChunkSizeDefaults
    {
        public static int GetValue()
        {
            return 4096;
        }
    }
}
