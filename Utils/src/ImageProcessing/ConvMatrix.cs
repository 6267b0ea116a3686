/*
 * Holds nine weights plus a divisor Factor and an added Offset.
 */
namespace Utils.ImageProcessing
{
	/// <summary>
	/// A 3x3 Convolution matrix (kernel)
	/// </summary>
	public class ConvMatrix
	{
		public int TopLeft, TopMid, TopRight;
		/// <summary>
		/// With Pixel 1, the other cells 0, Factor 1 and Offset 0, the default kernel is the
		/// identity.
		/// </summary>
		public int MidLeft, Pixel = 1, MidRight;
		public int BottomLeft, BottomMid, BottomRight;
		public int Factor = 1;
		public int Offset = 0;

		public void SetAll (int nVal)
		{
			TopLeft = TopMid = TopRight = MidLeft = Pixel = MidRight = BottomLeft = BottomMid = BottomRight = nVal;
		}
	}
}
