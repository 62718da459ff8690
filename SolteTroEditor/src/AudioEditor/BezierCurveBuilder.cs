/*
 * Fits a smooth chain of cubic Bézier curves through a list of points and returns, for each
 * consecutive pair of points, the two inner control points rounded to integer pixels.
 * ComputeBezierSegments solves a tridiagonal linear system for each segment's first control point
 * into cpn1. It then derives each second control point into cpn2 from the next segment's first
 * one, and packs both into BezierSegment objects. The data points are not copied into the result,
 * so a caller pairs segment i with dataPoints[i] and dataPoints[i+1].
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace AudioEditor
{
    class BezierCurveBuilder
    {
        /// <summary>
        /// First control points, one per segment; replaced by a new list at the start of every
        /// call, so the instance only ever holds the latest result.
        /// </summary>
        private List<FloatPoint> cpn1;
        /// <summary>
        /// Second control points, appended in segment order; the packing loop reads cpn2[i] for
        /// every i below n.
        /// </summary>
        private List<FloatPoint> cpn2;

        // 根据数据点计算贝塞尔控制点
        public List<BezierSegment> ComputeBezierSegments(List<FloatPoint> dataPoints)
        {
            // n is the segment count. At least two points are needed: with one point n is 0 and
            // with none n is -1, and the else branch then reads rhs at a negative index and throws
            // ArgumentOutOfRangeException. A null list throws at Count.
            int n = dataPoints.Count - 1;

            this.cpn1 = new List<FloatPoint>();
            this.cpn2 = new List<FloatPoint>();

            // Two points give a straight segment with controls at one and two thirds of the way,
            // e.g. (0,0) and (3,6) give (1,2) and then 2·(1,2)−(0,0) = (2,4).
            if (n == 1)
            {
                FloatPoint p1 = dataPoints[0];
                FloatPoint p2 = dataPoints[1];
                float x = (p1.X * 2.0f + p2.X) / 3.0f;
                float y = (p1.Y * 2.0f + p2.Y) / 3.0f;

                FloatPoint newp = FloatPoint.Create(x, y);
                cpn1.Add(newp);

                float x1 = (2.0f * x - p1.X);
                float y1 = (2.0f * y - p1.Y);
                FloatPoint newp2 = FloatPoint.Create(x1, y1);
                cpn2.Add(newp2);
            }
            else
            {
                for (int i = 0; i < n; i++)
                {
                    // NaN marks a first control point not yet solved; back substitution overwrites
                    // these from the last index down.
                    FloatPoint newp = FloatPoint.Create(float.NaN, float.NaN);
                    cpn1.Add(newp);
                }

                // rhs holds each row's right-hand side, and a, b and c hold its sub-diagonal,
                // main-diagonal and super-diagonal coefficients, one row per segment.
                List<FloatPoint> rhs = new List<FloatPoint>();
                List<float> a = new List<float>();
                List<float> b = new List<float>();
                List<float> c = new List<float>();

                for (int i = 0; i < n; i++)
                {
                    float rhsValueX = 0;
                    float rhsValueY = 0;

                    FloatPoint p1 = dataPoints[i];
                    FloatPoint p2 = dataPoints[i + 1];

                    // First row: 2·P1[0] + P1[1] = K0 + 2·K1. When n is 2 this branch takes row 0
                    // and row 1 falls to the last-row branch.
                    if (i == 0)
                    {
                        a.Add(0);
                        b.Add(2);
                        c.Add(1);
                        rhsValueX = p1.X + 2 * p2.X;
                        rhsValueY = p1.Y + 2 * p2.Y;
                    }
                    else if (i == n - 1)
                    {
                        // Last row: 2·P1[n−2] + 7·P1[n−1] = 8·K[n−1] + K[n].
                        a.Add(2);
                        b.Add(7);
                        c.Add(0);
                        rhsValueX = 8 * p1.X + p2.X;
                        rhsValueY = 8 * p1.Y + p2.Y;
                    }
                    else
                    {
                        // Interior rows: P1[i−1] + 4·P1[i] + P1[i+1] = 4·K[i] + 2·K[i+1], which
                        // keeps slope and curvature continuous where two curves meet.
                        a.Add(1);
                        b.Add(4);
                        c.Add(1);
                        rhsValueX = 4 * p1.X + 2 * p2.X;
                        rhsValueY = 4 * p1.Y + 2 * p2.Y;
                    }

                    FloatPoint newp = FloatPoint.Create(rhsValueX, rhsValueY);
                    rhs.Add(newp);
                }

                // Forward elimination subtracts m times the previous row to clear each
                // sub-diagonal entry. Every row is strictly diagonally dominant (2>1, 4>2, 7>2),
                // so the reduced b values stay non-zero.
                for (int i = 1; i < n; i++)
                {
                    FloatPoint rhsValue = rhs[i];
                    FloatPoint prevRhsValue = rhs[i - 1];

                    float prevRhsValueX = prevRhsValue.X;
                    float prevRhsValueY = prevRhsValue.Y;

                    float m = a[i] / b[i - 1];

                    float b1 = b[i] - m * c[i - 1];
                    b[i] = b1;
                    float rhsValueX = rhsValue.X - m * prevRhsValueX;
                    float rhsValueY = rhsValue.Y - m * prevRhsValueY;

                    FloatPoint newp = FloatPoint.Create(rhsValueX, rhsValueY);

                    rhs[i] = newp;
                }

                // After elimination the last row has a single unknown, so back substitution starts
                // there.
                FloatPoint lastRhsValue = rhs[n - 1];

                float lastb = b[n - 1];

                float rhsValueX2 = lastRhsValue.X / lastb;
                float rhsValueY2 = lastRhsValue.Y / lastb;

                FloatPoint newp2 = FloatPoint.Create(rhsValueX2, rhsValueY2);
                cpn1[n - 1] = newp2;

                // Example with x-values 0, 3, 6: rhs is 6 and 30, elimination gives m=1, b[1]=6
                // and rhs[1]=24, so P1[1]=24/6=4 and P1[0]=(6−1·4)/2=1.
                for (int i = n - 2; i >= 0; i--)
                {
                    FloatPoint vnex = cpn1[i + 1];

                    // A row whose successor is still NaN is skipped and keeps its NaN.
                    if (!float.IsNaN(vnex.X))
                    {
                        float ci = c[i];
                        float bi = b[i];
                        FloatPoint rhsValue = rhs[i];

                        float rhsValueX = (rhsValue.X - ci * vnex.X) / bi;
                        float rhsValueY = (rhsValue.Y - ci * vnex.Y) / bi;

                        FloatPoint newp = FloatPoint.Create(rhsValueX, rhsValueY);
                        cpn1[i] = newp;
                    }
                }


                // Each second control point mirrors the next segment's first control point about
                // their shared data point. The last one lies midway between the final point and
                // its own first control point. Continuing the example: P2[0]=2·3−4=2 and
                // P2[1]=(6+4)/2=5, giving controls 0,1,2,3 and 3,4,5,6.
                for (int i = 0; i < n; i++)
                {
                    if (i == n - 1)
                    {
                        FloatPoint p = dataPoints[i + 1];
                        FloatPoint p1 = cpn1[i];

                        if (!float.IsNaN(p1.X))
                        {
                            float x = (p.X + p1.X) / 2.0f;
                            float y = (p.Y + p1.Y) / 2.0f;

                            FloatPoint newp = FloatPoint.Create(x, y);
                            cpn2.Add(newp);
                        }
                    }
                    else
                    {
                        FloatPoint p = dataPoints[i + 1];
                        FloatPoint p1 = cpn1[i + 1];
                        if (!float.IsNaN(p1.X))
                        {
                            float x = 2.0f * p.X - p1.X;
                            float y = 2.0f * p.Y - p1.Y;

                            FloatPoint newp = FloatPoint.Create(x, y);
                            cpn2.Add(newp);
                        }
                    }
                }
            }

            List<BezierSegment> bezierNodes = new List<BezierSegment>();

            for (int i = 0; i < n; i++)
            {
                BezierSegment node = new BezierSegment();

                FloatPoint startcp = this.cpn1[i];
                FloatPoint endcp = this.cpn2[i];

                Point startpt = new Point();
                Point endpt = new Point();

                // Math.Round rounds halves to even, so 2.5 becomes 2 and 3.5 becomes 4. StartPoint
                // is the segment's first control point and EndPoint its second, not the curve's
                // end points.
                startpt.X = (int)Math.Round(startcp.X);
                startpt.Y = (int)Math.Round(startcp.Y);

                endpt.X = (int)Math.Round(endcp.X);
                endpt.Y = (int)Math.Round(endcp.Y);

                node.StartPoint = startpt;
                node.EndPoint = endpt;

                bezierNodes.Add(node);
            }

            return bezierNodes;
        }
    }
}
