/*
 * Checks two small helpers: accent removal and counting in TextManager, and ConvMatrix.SetAll.
 */
using Utils.ImageProcessing;
using Utils.Misc;
using Xunit;

namespace Phoenix.Tests.Utils
{
    public class MiscTests
    {
        [Fact]
        public void TextManager_RemovesAccentsAndCounts()
        {
            // Each accented letter maps to its base letter.
            Assert.Equal("eeeeuuooyaaaiicn", TextManager.RemoveAccent("éèêëûüôöÿâäàîïçñ"));
            // The flag chooses upper case when true and lower case when false.
            Assert.Equal("HELENE", TextManager.RemoveAccent("Hélène", true));
            Assert.Equal("helene", TextManager.RemoveAccent("Hélène", false));
            Assert.Equal("Lundi 3", TextManager.FirstUpper("lundi 3"));
            Assert.Equal(2, TextManager.CountIn("a,b,c", new[] { "," }));
            Assert.Equal(0, TextManager.CountIn("abc", new[] { "," }));
            // A null text counts as zero.
            Assert.Equal(0, TextManager.CountIn(null, new[] { "," }));
        }

        [Fact]
        public void ConvMatrix_SetAllSetsTheNineCells()
        {
            ConvMatrix lMatrix = new ConvMatrix();
            // SetAll fills all nine cells and leaves Factor at 1.
            lMatrix.SetAll(4);
            Assert.Equal(new[] { 4, 4, 4, 4, 4, 4, 4, 4, 4 }, new[] { lMatrix.TopLeft, lMatrix.TopMid, lMatrix.TopRight,
                lMatrix.MidLeft, lMatrix.Pixel, lMatrix.MidRight, lMatrix.BottomLeft, lMatrix.BottomMid, lMatrix.BottomRight });
            Assert.Equal(1, lMatrix.Factor);
        }
    }
}
