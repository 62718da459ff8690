/*
 * Mutable holder for an integer width and height.
 */
namespace AudioEditor
{
    public class Dimensions
    {
        public int Width;
        public int Height;
    }
}
