namespace PowerPointAddIn
{
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Turns an image into the picture object that command bar buttons take.
    /// </summary>
    internal class PictureConverter : AxHost
    {
        private PictureConverter()
            : base(string.Empty)
        {
        }

        public static stdole.IPictureDisp ImageToPictureDisp(Image image)
        {
            return (stdole.IPictureDisp)GetIPictureDispFromPicture(image);
        }
    }
}
