using System.Linq;
using System.Windows.Media;

namespace BaseLibrary.Common
{
    public static class ColorExtension
    {
        /// <summary>
        /// RGBからHSVに変換する
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        public static HSVColor ToHSV(this Color c)
        {
            // https://ja.wikipedia.org/wiki/HSV%E8%89%B2%E7%A9%BA%E9%96%93#%E7.9B.B8.E4.BA.92.E5.A4.89.E6.8F.9B
            var r = c.R / 255f;
            var g = c.G / 255f;
            var b = c.B / 255f;

            var max = new float[] { r, g, b }.Max();
            var min = new float[] { r, g, b }.Min();

            float h;
            // Grey colours, where all channels are equal, get hue 0 to avoid dividing by zero.
            if (max == min)
                h = 0;
            else if (max == r)
                h = 60 * (g - b) / (max - min) + 0;
            else if (max == g)
                h = 60 * (b - r) / (max - min) + 120;
            else
                h = 60 * (r - g) / (max - min) + 240;
            // Red as the maximum with blue above green gives a negative hue, e.g. -60 for magenta
            // (255, 0, 255), which is wrapped to 300.
            if (h < 0)
                h += 360;

            float s;
            // Black has saturation 0 to avoid dividing by zero.
            if (max == 0)
                s = 0;
            else
                s = (max - min) / max;

            float v = max;

            return new HSVColor() { Hue = h, Saturation = s, Value = v };
        }
    }
}
