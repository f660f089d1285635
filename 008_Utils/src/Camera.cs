/*
 * Opens the platform camera dialog for a single still photo and returns the path of the saved
 * file. Mode, low quality and the requested resolution are set before the dialog is shown. An
 * empty string means the user did not confirm a photo.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.WindowsMobile.Forms;//add reference Microsoft.WindowsMobile.Forms.dll
namespace Utils
{
    /// <summary>
    /// 照相机类
    /// 1.启动照相机拍照
    /// </summary>
    public class Camera
    {
        /// <summary>
        /// 启动照相机拍照
        /// </summary>
        /// <param name="owner">所属的form</param>
        /// <param name="defaultFileName">设置的照片名</param>
        /// <param name="resolution">照片的尺寸规格</param>
        /// <returns>如果有拍照返回照片文件路径，否则返回空字符串</returns>
        public static string capture(Form owner, string defaultFileName, Size resolution)
        {
            string fileName = "";
            CameraCaptureDialog cameraForm = new CameraCaptureDialog();
            cameraForm.Owner = owner;
            cameraForm.Mode = CameraCaptureMode.Still;
            cameraForm.StillQuality = CameraCaptureStillQuality.Low;
            cameraForm.Resolution = resolution;//保存图片的大小,就是分辨率
            // A null or blank name keeps the dialog's own default file name.
            if (defaultFileName != null && defaultFileName.Trim() != "")
                cameraForm.DefaultFileName = defaultFileName;
            try
            {
                // Any result other than OK leaves fileName empty.
                if (cameraForm.ShowDialog() == DialogResult.OK)
                    fileName = cameraForm.FileName;
                return fileName;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                // The dialog is disposed on every path, including when ShowDialog throws.
                cameraForm.Dispose();
                cameraForm = null;
            }
        }
    }
}
