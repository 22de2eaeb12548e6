/*
 * Mutable value-type point: assignment copies it, and a default one is (0, 0).
 */
namespace Common
{
    /// <summary>平面上的双精度点。</summary>
    public struct PointD
    {
        public double X;
        public double Y;

        public PointD(double x, double y)
        {
            X = x;
            Y = y;
        }
    }
}
