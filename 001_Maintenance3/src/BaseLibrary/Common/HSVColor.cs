/*
 * Holds a hue, saturation and value triple and turns it back into a WPF RGB Color with the
 * six-sector HSV formula. Each channel is clamped to 0-255.
 */
using System;
using System.Windows.Media;

namespace BaseLibrary.Common
{
    public struct HSVColor
    {
        public float Hue { get; set; }
        public float Saturation { get; set; }
        public float Value { get; set; }

        public static HSVColor FromHSV(float h, float s, float v)
        {
            return new HSVColor { Hue = h, Saturation = s, Value = v };
        }

        public override string ToString()
        {
            return string.Format("H:{0} S:{1} V:{2}", Hue, Saturation, Value);
        }

        public Color ToRGB()
        {
            // Hue is wrapped into 0-360 first, so 360 is 0 and -30 is 330. Hi is the 60-degree
            // sector, e.g. Hue 90 gives Hi 1 and f 0.5.
            float h = (Hue % 360 + 360) % 360;
            // The % 6 folds a sector index of 6 back to 0.
            int Hi = (int)(h / 60d) % 6;
            float f = (h / 60f) - Hi;
            // p is the lowest channel, q falls and t rises across the sector. For Hue 90, S 1, V
            // 1: p 0, q 0.5, t 0.5, so case 1 gives (127, 255, 0).
            float p = Value * (1 - Saturation);
            float q = Value * (1 - f * Saturation);
            float t = Value * (1 - (1 - f) * Saturation);

            switch (Hi)
            {
                case 0: return FromRGB(Value, t, p);
                case 1: return FromRGB(q, Value, p);
                case 2: return FromRGB(p, Value, t);
                case 3: return FromRGB(p, q, Value);
                case 4: return FromRGB(t, p, Value);
                case 5: return FromRGB(Value, p, q);
            }
            // Reached only when Hi falls outside 0-5.
            throw new InvalidOperationException();
        }

        private Color FromRGB(float fr, float fg, float fb)
        {
            fr *= 255;
            fg *= 255;
            fb *= 255;
            // Saturation or value outside 0-1 is clipped here, and the cast truncates, so 127.5
            // becomes 127.
            byte r = (byte)(fr < 0 ? 0 : (fr > 255 ? 255 : fr));
            byte g = (byte)(fg < 0 ? 0 : (fg > 255 ? 255 : fg));
            byte b = (byte)(fb < 0 ? 0 : (fb > 255 ? 255 : fb));
            return Color.FromRgb(r, g, b);
        }
    }
}
