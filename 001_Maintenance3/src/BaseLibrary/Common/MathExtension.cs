/*
 * Clamp bounds a value to min..max; when min exceeds max the result is always max.
 */
using System;
using System.Linq;

namespace BaseLibrary.Common
{
    public static class MathExtension
    {
        public static double Clamp(this double d, double min, double max)
        {
            return Math.Min(Math.Max(d, min), max);
        }

        public static int Clamp(this int d, int min, int max)
        {
            return Math.Min(Math.Max(d, min), max);
        }
    }
}
