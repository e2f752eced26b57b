using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using Evvelia.Common.Diagnostics;
using Evvelia.Common.Types;

using WeifenLuo.WinFormsUI.Docking;

using MsgType = Evvelia.Common.Diagnostics.Log.MsgType;

namespace Evvelia.Presentation.Windows
{
    /// <summary>
    /// Shows one picture from the web (a map of the Library), kept in a local folder once fetched.
    /// </summary>
    public partial class ImageViewWindow : DockContent
    {
        #region Private Variables

        private Log log = Log.Instance;

        #endregion Private Variables

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ImageViewWindow"/> class.
        /// </summary>
        public ImageViewWindow()
        {
            InitializeComponent();
        }

        #endregion Constructors

        #region Public Methods

        /// <summary>
        /// Shows the image of the address: from the local folder when it is there, otherwise it is
        /// downloaded into that folder first.
        /// </summary>
        /// <param name="urlAndTitle">The image address and its title.</param>
        /// <param name="directory">The local folder (under the working directory) that keeps the image.</param>
        public void SetImage(KeyValuePair<string, string> urlAndTitle, LocalApplicationDirectory directory)
        {
            this.TabText = urlAndTitle.Value;
            this.Text = this.TabText;
            this.imagePictureBox.Image = null;

            try
            {
                var localPath = Path.Combine(@".\" + directory.ToString(), Path.GetFileName(new Uri(urlAndTitle.Key).LocalPath));

                if (File.Exists(localPath) && new FileInfo(localPath).Length > 0)
                {
                    this.ShowImage(true, localPath);
                    return;
                }

                Directory.CreateDirectory(@".\" + directory.ToString());

                var downloader = new BookViewer.DataDownload();
                downloader.Completed += (success, target) => this.BeginInvoke(new Action(() =>
                    {
                        this.ShowImage(success, target);
                        downloader.Dispose();
                    }));

                if (!downloader.DownloadFileAsync(urlAndTitle.Key, localPath))
                {
                    this.ShowImage(false, localPath);
                }
            }
            catch (Exception ex)
            {
                this.log.Write(MsgType.Exception, ex.Message, ex);
                this.imagePictureBox.Image = this.imagePictureBox.ErrorImage;
            }
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Shows the image file, or the error image when it could not be had.
        /// </summary>
        /// <param name="success">Whether the file was fetched.</param>
        /// <param name="path">The local file.</param>
        private void ShowImage(bool success, string path)
        {
            if (this.IsDisposed)
            {
                return;
            }

            try
            {
                if (!success)
                {
                    // A failed download leaves an empty file behind: drop it so the next view tries again.
                    if (File.Exists(path) && new FileInfo(path).Length == 0)
                    {
                        File.Delete(path);
                    }

                    this.imagePictureBox.Image = this.imagePictureBox.ErrorImage;
                    return;
                }

                // A copy, so the file is not kept open while it is shown.
                using (var stream = File.OpenRead(path))
                using (var image = Image.FromStream(stream))
                {
                    this.imagePictureBox.Image = new Bitmap(image);
                }
            }
            catch (Exception ex)
            {
                this.log.Write(MsgType.Exception, ex.Message, ex);
                this.imagePictureBox.Image = this.imagePictureBox.ErrorImage;
            }
        }

        #endregion Private Methods
    }
}
