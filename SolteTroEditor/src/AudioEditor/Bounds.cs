/*
 * Mutable holder for the four integer edges of a rectangle.
 */
namespace AudioEditor
{
    public class Bounds
    {
        public int Left;
        public int Top;
        public int Right;
        public int Bottom;
    }
}
