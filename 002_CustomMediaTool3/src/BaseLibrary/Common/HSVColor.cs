/*
 * Holds a colour as float hue, saturation and value. ToRGB turns it back into a WPF Color: it
 * picks one of six 60-degree hue sectors and builds the three channels from the helper values p, q
 * and t. FromRGB then scales each channel to 0-255 and clamps it into a byte. Saturation and Value
 * are used as 0-1 fractions, which is what ColorExtension.ToHSV produces.
 */
using System;
using System.Windows.Media;

namespace BaseLibrary.Common
{
    /// <summary>
    /// HSVで指定された色
    /// </summary>
    public struct HSVColor
    {
        public float Hue { get; set; }
        public float Saturation { get; set; }
        public float Value { get; set; }

        public static HSVColor FromHSV(float h, float s, float v)
        {
            return new HSVColor
            {
                Hue = h,
                Saturation = s,
                Value = v
            };
        }

        public override string ToString()
        {
            return string.Format("H:{0} S:{1} V:{2}", this.Hue, this.Saturation, this.Value);
        }

        /// <summary>
        /// HSVをRGBに変換する
        /// </summary>
        /// <returns></returns>
        public Color ToRGB()
        {
            // http://ja.wikipedia.org/wiki/HSV%E8%89%B2%E7%A9%BA%E9%96%93#.E7.9B.B8.E4.BA.92.E5.A4.89.E6.8F.9B
            // The hue is wrapped into 0-360 first, so 360 is 0 and -30 is 330.
            var h = (this.Hue % 360 + 360) % 360;
            // tH is the hue sector and f is the position inside it. For example, Hue 90, S 1 and V
            // 1 give tH 1, f 0.5, p 0, q 0.5 and t 0.5, so case 1 yields (0.5, 1, 0), which
            // becomes (127, 255, 0).
            var tH = (int)(h / 60d) % 6;
            var f = h / 60f - tH;
            var p = this.Value * (1f - this.Saturation);
            var q = this.Value * (1f - f * this.Saturation);
            var t = this.Value * (1f - (1f - f) * this.Saturation);

            switch (tH)
            {
                case 0:
                    return FromRGB(this.Value, t, p);
                case 1:
                    return FromRGB(q, this.Value, p);
                case 2:
                    return FromRGB(p, this.Value, t);
                case 3:
                    return FromRGB(p, q, this.Value);
                case 4:
                    return FromRGB(t, p, this.Value);
                case 5:
                    return FromRGB(this.Value, p, q);
                default:
                    throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// 小数値のRGBをColorに変換
        /// </summary>
        /// <param name="fr"></param>
        /// <param name="fg"></param>
        /// <param name="fb"></param>
        /// <returns></returns>
        private Color FromRGB(float fr, float fg, float fb)
        {
            fr *= 255; fg *= 255; fb *= 255;
            // Each channel is clamped to 0-255 before the byte cast, so out-of-range inputs
            // saturate instead of being cast directly. The cast drops the fraction, so 127.5
            // becomes 127.
            var r = (byte)(fr < 0 ? 0 : fr > 255 ? 255 : fr);
            var g = (byte)(fg < 0 ? 0 : fg > 255 ? 255 : fg);
            var b = (byte)(fb < 0 ? 0 : fb > 255 ? 255 : fb);
            return Color.FromRgb(r, g, b);
        }
    }
}
