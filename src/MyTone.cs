/*
 * Holds a four-channel tone as floats, moves it to and from a binary stream as four Singles, and
 * converts it to XNA colour forms for drawing. ToVector4, toColors and toAlphaMultiplyColor each
 * derive a different form from the channels. Of the three, only ToVector4 uses gray.
 */
using System;
using System.IO;
using Microsoft.Xna.Framework;

namespace RPG
{
    [Serializable]
    public class MyTone : IBinarizable
    {
        public float red = 1;
        public float green = 1;
        public float blue = 1;
        public float gray = 1;

        public MyTone()
        {

        }
        public MyTone(float red, float green, float blue, float gray)
        {
            this.red = red;
            this.green = green;
            this.blue = blue;
            this.gray = gray;
        }
        public MyTone(BinaryReader br)
        {
            red = br.ReadSingle();
            green = br.ReadSingle();
            blue = br.ReadSingle();
            gray = br.ReadSingle();
        }

        public void binary_write(BinaryWriter bw)
        {
            bw.Write(red);
            bw.Write(green);
            bw.Write(blue);
            bw.Write(gray);
        }
        public override bool Equals(object target)
        {
            // Requires the exact runtime type MyTone, so an instance of a derived type never
            // compares equal. Channels are compared with exact float equality.
            if (target != null && target.GetType() == typeof(MyTone))
            {
                MyTone t = (MyTone)target;
                return t.red == this.red && t.green == this.green &&
                    t.blue == this.blue && t.gray == this.gray;
            }
            return false;
        }

        public void copy(MyTone tone)
        {
            this.blue = tone.blue;
            this.red = tone.red;
            this.gray = tone.gray;
            this.green = tone.green;
        }
        /// <summary>
        /// True only when all four channels are 0. A tone from the parameterless constructor, whose
        /// channels are all 1, returns false.
        /// </summary>
        public bool isDefault
        {
            get
            {
                return red == 0 && green == 0 && blue == 0 && gray == 0;
            }
        }

        public Vector4 ToVector4()
        {
            // Scales each channel by 1/255, so red 255 becomes 1 and red -51 becomes -0.2.
            return new Vector4(red, green, blue, gray) / 255;
        }

        public void toColors(out Color colorPlus, out Color colorMinus)
        {
            // Splits the signed channels into a positive part and a negative part, each on a 0..1
            // scale. A part gets alpha 255 only when some component is nonzero. For red -128 and
            // green 64, colorPlus holds green 64/255 and colorMinus holds red 128/255, both with
            // alpha 255. An all-zero tone leaves both fully transparent.
            colorPlus = new Color(red > 0 ? red / 255 : 0, green > 0 ? green / 255 : 0, blue > 0 ? blue / 255 : 0, 0);
            if (colorPlus.ToVector3().Length() > 0)
            {
                colorPlus.A = 255;
            }
            colorMinus = new Color(red < 0 ? -red / 255 : 0, green < 0 ? -green / 255 : 0, blue < 0 ? -blue / 255 : 0, 0);
            if (colorMinus.ToVector3().Length() > 0)
            {
                colorMinus.A = 255;
            }
        }

        public Vector4 toAlphaMultiplyColor()
        {
            // W stays 1, and each colour channel is scaled down relative to the strongest one.
            // Equal channels above 0 give all ones. Equal channels at or below 0 give 1 + red/256
            // each, so -64 gives 0.75.
            Vector4 multiplyColor = Vector4.One;
            if (red == green && red == blue)
            {
                if (red > 0)
                {
                    return multiplyColor;
                }
                else
                {
                    multiplyColor.X = 1.0f + red / 256;
                    multiplyColor.Y = 1.0f + red / 256;
                    multiplyColor.Z = 1.0f + red / 256;
                }
            }
            else if (red > green && red > blue)
            {
                // Red is strictly largest here: red 100, green 36, blue -28 gives (1, 0.75, 0.5).
                multiplyColor.X = 1;
                multiplyColor.Y = 1.0f - (red - green) / 256;
                multiplyColor.Z = 1.0f - (red - blue) / 256;
            }
            else if (green > blue)
            {
                // Reached when red is not strictly largest and green > blue, including ties such
                // as red = green = 50 with blue = 10, which gives (1, 1, 1 - 40/256).
                multiplyColor.X = 1.0f - (green - red) / 256;
                multiplyColor.Y = 1;
                multiplyColor.Z = 1.0f - (green - blue) / 256;
            }
            else
            {
                multiplyColor.X = 1.0f - (blue - red) / 256;
                multiplyColor.Y = 1.0f - (blue - green) / 256;
                multiplyColor.Z = 1;
            }
            return multiplyColor;
        }
    }
}
