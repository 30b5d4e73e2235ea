namespace Lorsatro.SELDATRA.UI.Utils
{
    //
    //    This class provides a data structure for
    //    the convolution filters
    //    These allow the basic blending, edge detection etc
    //    
    //    use SetAll to set all the corners and the middle
    //    

    public class ConvMatrix
    {
        public int BottomLeft;
        public int BottomMid;
        public int BottomRight;
        public int Factor = 1;
        public int MidLeft;
        public int MidRight;
        public int Offset;
        /// <summary>
        /// Pixel is the centre weight. By default it is the only nonzero weight, and Factor is 1.
        /// </summary>
        public int Pixel = 1;
        public int TopLeft;
        public int TopMid;
        public int TopRight;

        /// <summary>
        /// Sets all nine weights, including Pixel, and leaves Factor and Offset unchanged.
        /// </summary>
        public void SetAll(int value)
        {
            TopLeft =
                TopMid =
                    TopRight =
                        MidLeft =
                            Pixel =
                                MidRight =
                                    BottomLeft =
                                        BottomMid =
                                            BottomRight =
                                                value;
        }
    }
}
