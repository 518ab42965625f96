// Stand-in for iTextSharp.text.Color of iTextSharp 4, which is not served. The served
// iTextSharp.LGPLv2.Core names its colour BaseColor; this class hands on to it, with the
// three named colours the PDF code reads.
namespace iTextSharp.text
{
    public class Color : BaseColor
    {
        public static readonly Color BLACK = new Color(0, 0, 0);
        public static readonly Color GRAY = new Color(128, 128, 128);
        public static readonly Color LIGHT_GRAY = new Color(192, 192, 192);

        public Color(int red, int green, int blue) : base(red, green, blue)
        {
        }
    }
}
