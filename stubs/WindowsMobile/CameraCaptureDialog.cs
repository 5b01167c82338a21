// Stand-in for the Windows Mobile camera dialog (a device): the user chooses an existing picture
// file, which is handed back as the captured picture, copied to InitialDirectory + DefaultFileName.
// Only the members that PPCSiniestros1 uses are here.
using System.IO;
using System.Windows.Forms;

namespace Microsoft.WindowsMobile.Forms
{
    public enum CameraCaptureMode { Still, VideoOnly, VideoWithAudio }

    public enum CameraCaptureStillQuality { Default, Low, Normal, High }

    public enum CameraCaptureVideoTypes { None, Messaging, Standard, All }

    public class CameraCaptureDialog
    {
        public Form Owner { get; set; }
        public string InitialDirectory { get; set; }
        public string Title { get; set; }
        public string DefaultFileName { get; set; }
        public string FileName { get; private set; }
        public CameraCaptureMode Mode { get; set; }
        public CameraCaptureStillQuality StillQuality { get; set; }
        public CameraCaptureVideoTypes VideoTypes { get; set; }

        public DialogResult ShowDialog()
        {
            using (var d = new OpenFileDialog { Title = Title, Filter = "Imágenes|*.jpg;*.jpeg;*.png;*.bmp|Todos|*.*" })
            {
                if (d.ShowDialog(Owner) != DialogResult.OK)
                    return DialogResult.Cancel;
                FileName = InitialDirectory + DefaultFileName;
                File.Copy(d.FileName, FileName, true);
                return DialogResult.OK;
            }
        }
    }
}
