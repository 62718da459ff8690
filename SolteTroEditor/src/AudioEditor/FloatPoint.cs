/*
 * Mutable float X/Y pair shared by reference; Create returns a new instance each call.
 */
namespace AudioEditor
{
    internal class FloatPoint
    {
        public float X;
        public float Y;

        public static FloatPoint Create(float x, float y)
        {
            return new FloatPoint { X = x, Y = y };
        }
    }
}
