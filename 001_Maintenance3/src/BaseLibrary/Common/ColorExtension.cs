using System.Linq;
using System.Windows.Media;

namespace BaseLibrary.Common
{
    public static class ColorExtension
    {
        /// <summary>
        /// Returns Hue in degrees from 0 up to 360, with Saturation and Value from 0 to 1.
        /// </summary>
        public static HSVColor ToHSV(this Color c)
        {
            float fr = c.R / 255.0f;
            float fg = c.G / 255.0f;
            float fb = c.B / 255.0f;

            float[] x = new float[] { fr, fg, fb };
            float max = x.Max();
            float min = x.Min();

            float h;

            // Greys have no hue, so they get 0.
            if (max == min)
            {
                h = 0;
            }
            else if (max == fr)
            {
                // Negative when blue exceeds green, e.g. r=1, g=0, b=0.5 gives -30, wrapped to 330.
                h = 60 * (fg - fb) / (max - min) + 0;
                if (h < 0)
                {
                    h += 360;
                }
            }
            else if (max == fg)
            {
                h = 60 * (fb - fr) / (max - min) + 120;
            }
            else
            {
                h = 60 * (fr - fg) / (max - min) + 240;
            }

            float s;

            // Black gets saturation 0, which avoids dividing by zero.
            if (max == 0)
            {
                s = 0;
            }
            else
            {
                s = (max - min) / max;
            }

            float v = max;

            return new HSVColor { Hue = h, Saturation = s, Value = v };
        }
    }
}
