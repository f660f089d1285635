/*
 * Wraps the Windows Mobile camera dialog and an in-place photo resize. capture shows a still-image
 * capture dialog owned by the given form and returns the saved file path. resizePhoto can then be
 * given that path to rescale the picture and overwrite it as a JPEG.
 */
using System;

namespace Utils
{
    using System.Windows.Forms;
    using System.Drawing;
    using System.Drawing.Imaging;
    using Microsoft.WindowsMobile.Forms;
    using System.IO;

    /// <summary>
    /// 相机工具类
    /// </summary>
    public class Camera
    {
        /// <summary>
        /// 打开照相机
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="defaultFileName"></param>
        /// <param name="resolution"></param>
        /// <returns></returns>
        public static string capture(Form owner, string defaultFileName, Size resolution)
        {
            // Stays empty when the user cancels, so callers get "" rather than null when no photo
            // was taken.
            string fileName = "";
            CameraCaptureDialog captureDialog = new CameraCaptureDialog();

            captureDialog.Owner = owner;
            captureDialog.Mode = CameraCaptureMode.Still;
            captureDialog.StillQuality = CameraCaptureStillQuality.Normal;
            captureDialog.Resolution = resolution;
            // A null or blank name leaves the dialog's own default file name in place.
            if (defaultFileName != null && defaultFileName.Trim() != "")
            {
                captureDialog.DefaultFileName = defaultFileName;
            }

            try
            {
                if (captureDialog.ShowDialog() == DialogResult.OK)
                {
                    fileName = captureDialog.FileName;
                }
            }
            finally
            {
                // Disposed in finally so the dialog is released even if ShowDialog throws.
                captureDialog.Dispose();
                captureDialog = null;
            }
            return fileName;
        }

        /// <summary>
        /// 改变照片大小
        /// </summary>
        /// <param name="fileName">文件名 ( 路径 )</param>
        /// <param name="width">最终图片的宽度 ( 像素 )</param>
        /// <param name="height">最终照片的长度 ( 像素 )</param>
        public static void resizePhoto(string fileName, int width, int height)
        {
            Bitmap sourceImage = null;
            Bitmap finalImage = null;
            try
            {
                sourceImage = new Bitmap(fileName);
                // The image is stretched to exactly width by height, so the aspect ratio of the
                // source is not kept.
                finalImage = new Bitmap(width, height);
                Rectangle sourceSize = new Rectangle(0, 0, sourceImage.Width, sourceImage.Height);
                Rectangle finalSize = new Rectangle(0, 0, width, height);
                using (Graphics graphic = Graphics.FromImage(finalImage))
                {
                    graphic.DrawImage(sourceImage, finalSize, sourceSize, GraphicsUnit.Pixel);
                }
                // The source bitmap is released before the original file is deleted below.
                sourceImage.Dispose();
                sourceImage = null;
                // Writes beside the original first, e.g. \photo.jpg goes to \photo.jpg.tmp, so a
                // failing Save leaves the original untouched. Only then is the original deleted
                // and the temp file renamed into its place.
                string tempFileName = fileName + ".tmp";
                finalImage.Save(tempFileName, System.Drawing.Imaging.ImageFormat.Jpeg);
                File.Delete(fileName);
                File.Move(tempFileName, fileName);
            }
            finally
            {
                if (sourceImage != null)
                {
                    sourceImage.Dispose();
                    sourceImage = null;
                }
                if (finalImage != null)
                {
                    finalImage.Dispose();
                    finalImage = null;
                }
            }
           
        } // End public static void resizePhoto(string fileName, int width, int height)
    }
}
