/*
 * Checks MyTone's value equality, copy and isDefault, its conversions to a Vector4 and to Colors,
 * and that MyColor's Clone gives a separate copy.
 */
using Microsoft.Xna.Framework;
using RPG;
using Xunit;

namespace RPG.Tests
{
    public class ToneTests
    {
        [Fact]
        public void Equals_copy_and_isDefault()
        {
            MyTone tone = new MyTone(10, -20, 30, 40);
            Assert.True(tone.Equals(new MyTone(10, -20, 30, 40)));
            Assert.False(tone.Equals(new MyTone(10, -20, 30, 41)));
            // The same four numbers in a MyColor are not equal to the tone, so Equals takes the
            // type into account.
            Assert.False(tone.Equals(new MyColor(10, -20, 30, 40)));

            MyTone copy = new MyTone(0, 0, 0, 0);
            Assert.True(copy.isDefault);
            copy.copy(tone);
            Assert.True(copy.Equals(tone));
            Assert.False(copy.isDefault);
            // A tone is default only when all four parts are 0; the fourth part alone breaks it.
            Assert.False(new MyTone(0, 0, 0, 1).isDefault);
        }

        [Fact]
        public void ToVector4_scales_to_one()
        {
            // Each part is divided by 255: 255 gives 1, -51 gives -0.2 and 153 gives 0.6. The
            // distance check allows for float rounding.
            Vector4 scaled = new MyTone(255, -51, 153, 0).ToVector4();
            Assert.True(Vector4.Distance(new Vector4(1, -0.2f, 0.6f, 0), scaled) < 1e-6f, scaled.ToString());
        }

        [Fact]
        public void ToColors_splits_positive_and_negative_parts()
        {
            // Positive parts go to plus and negative parts, made positive, go to minus. In these
            // cases a color with any part set gets alpha 255, and in the second case plus has none
            // and is all 0.
            new MyTone(255, -255, 0, 0).toColors(out Color plus, out Color minus);
            Assert.Equal(new Color(255, 0, 0, 255), plus);
            Assert.Equal(new Color(0, 255, 0, 255), minus);

            new MyTone(0, 0, -51, 0).toColors(out plus, out minus);
            Assert.Equal(new Color(0, 0, 0, 0), plus);
            Assert.Equal(new Color(0, 0, 51, 255), minus);
        }

        [Theory]
        [InlineData(10, 10, 10, 1, 1, 1)]
        [InlineData(-128, -128, -128, 0.5f, 0.5f, 0.5f)]
        [InlineData(128, 0, 64, 1, 0.5f, 0.75f)]
        [InlineData(0, 128, 64, 0.5f, 1, 0.75f)]
        [InlineData(0, 64, 128, 0.5f, 0.75f, 1)]
        public void AlphaMultiplyColor_tints_toward_the_strongest_part(float r, float g, float b, float x, float y, float z)
        {
            // The strongest part becomes 1. (10, 10, 10) gives 1 for each part, (128, 0, 64) turns
            // 0 into 0.5 and 64 into 0.75, and -128 in all three gives 0.5 each.
            Assert.Equal(new Vector4(x, y, z, 1), new MyTone(r, g, b, 0).toAlphaMultiplyColor());
        }

        [Fact]
        public void Color_clone_is_an_equal_separate_copy()
        {
            MyColor color = new MyColor(1, 2, 3, 4);
            // Clone is a property; it must return a new object with equal saved fields that
            // changes on its own.
            MyColor clone = color.Clone;
            Assert.NotSame(color, clone);
            Records.AssertSame(color, clone);
            clone.red = 9;
            Assert.Equal(1, color.red);
        }
    }
}
