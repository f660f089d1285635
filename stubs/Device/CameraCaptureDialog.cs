// Stand-in for Microsoft.WindowsMobile.Forms.CameraCaptureDialog (the device camera). A shot is
// the picture named by the setting CAMERA_PICTURE, scaled to Resolution and written to
// FileName (a new file for each shot unless DefaultFileName names one); without that setting the
// camera is cancelled, as when the user closes it.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace Microsoft.WindowsMobile.Forms
{
    public enum CameraCaptureMode { Still, VideoOnly, VideoWithAudio }
    public enum CameraCaptureStillQuality { Default, Low, Normal, High }

    public class CameraCaptureDialog : IDisposable
    {
        public Control Owner { get; set; }
        public CameraCaptureMode Mode { get; set; }
        public CameraCaptureStillQuality StillQuality { get; set; }
        public Size Resolution { get; set; }
        public string DefaultFileName { get; set; }
        public string InitialDirectory { get; set; }
        public string FileName { get; private set; }

        public DialogResult ShowDialog()
        {
            string picture = Environment.GetEnvironmentVariable("CAMERA_PICTURE");
            if (string.IsNullOrEmpty(picture) || !File.Exists(picture))
                return DialogResult.Cancel;
            string name = string.IsNullOrEmpty(DefaultFileName) ? "IMG_" + Guid.NewGuid().ToString("N") + ".jpg" : DefaultFileName;
            string dir = string.IsNullOrEmpty(InitialDirectory) ? Path.GetTempPath() : InitialDirectory;
            FileName = Path.IsPathRooted(name) ? name : Path.Combine(dir, name);
            using (Image source = Image.FromFile(picture))
            {
                Size size = Resolution.IsEmpty ? source.Size : Resolution;
                using (Bitmap shot = new Bitmap(source, size))
                    shot.Save(FileName, ImageFormat.Jpeg);
            }
            return DialogResult.OK;
        }

        public void Dispose() { }
    }
}
