using System;
using System.IO;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;

namespace MelveNia.InteropServices
{
    /// <summary>
    /// This class provides some helper methodes to convert
    /// image types.
    /// </summary>
    [ComVisible(false)]
    public sealed class ImageConverter : AxHost
    {
        private ImageConverter() : base("00000000-0000-0000-0000-000000000000") { }

        /// <summary>
        /// Converts a image from a byte array to a IPictureDisp object.
        /// You need to cast this object to stdole.StdPicture. If the Image
        /// conversion fails a exception is thrown.
        /// </summary>
        /// <param name="binary">
        /// The image in a byte array.
        /// </param>
        /// <returns>
        /// A new IPictureDisp object or null if the length of the ByteArray was 0.
        /// </returns>
        /// <exception cref="ArgumentNullException">
        /// Is thrown if the byte array is null.
        /// </exception>
        public static stdole.IPictureDisp GetIPictureDispFromBitmap(byte[] binary)
        {
            if (binary == null)
            {
                // The parameter name is read from the current method by reflection, so it follows
                // a rename. The result depends on this frame not being inlined away.
                throw new ArgumentNullException(new System.Diagnostics.StackFrame().GetMethod().GetParameters()[0].Name);
            }

            // An empty array returns null instead of throwing, as the summary documents; only a
            // null array throws.
            if (binary.Length > 0)
            {
                // The picture owns a copy of the image's handle, so the stream and the image are
                // released once it is made.
                using (Stream imageStream = new MemoryStream(binary))
                // Throws ArgumentException when the bytes are not a supported image format.
                using (Image image = Image.FromStream(imageStream))
                    // GetIPictureDispFromPicture is a protected static of AxHost. Deriving from
                    // AxHost is what allows it to be called here.
                    return (stdole.IPictureDisp)GetIPictureDispFromPicture(image);
            }
            return null;
        }

        /// <summary>
        /// Converts a System.Drawing.Image object to a IPictureDisp object. 
        /// A cast to stdole.StdPicture object is posible.
        /// </summary>
        /// <param name="image">
        /// The image to convert.
        /// </param>
        /// <returns>
        /// A IPictureDisp object.
        /// </returns>
        /// <exception cref="Exception">
        /// Is thrown if the image can't be converted.
        /// </exception>
        public static stdole.IPictureDisp GetIPictureDispFromImage(Image image)
        {
            if (image == null)
            {
                throw new ArgumentNullException(new System.Diagnostics.StackFrame().GetMethod().GetParameters()[0].Name);
            }
            // The returned object is cast to IPictureDisp; any failure in the conversion
            // propagates to the caller.
            return (stdole.IPictureDisp)GetIPictureDispFromPicture((Image)image);
        }

        /// <summary>
        /// Converts the passed IPictureDisp object to 
        /// a System.Drawing.Image object. This method will throw excpetions.
        /// </summary>
        /// <param name="picture">The IPictureDisp object to convert.</param>
        /// <returns>A System.Drawing.Image object.</returns>
        /// <exception cref="Exception">
        /// Is thrown if the image can't be converted.
        /// </exception>
        public static Image GetImageFromIPictureDisp(stdole.IPictureDisp picture)
        {
             // There is no null check here, unlike the other two methods; failures from the AxHost
             // helper propagate unchanged.
             return GetPictureFromIPicture(picture);
        }
    }
}
