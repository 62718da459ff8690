/*
 * Holds one cubic segment's two control points as integer pixels.
 */
using System.Drawing;

namespace AudioEditor
{
    class BezierSegment
    {
        public Point StartPoint;
        public Point EndPoint;
    }
}
