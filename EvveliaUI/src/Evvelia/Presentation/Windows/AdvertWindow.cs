/*
 * Fills a docked strip with HTML built from a remote RSS feed. The feed is cached in a local file
 * and fetched again when the file is missing or at least a day old. Its rss element is run through
 * a local XSLT stylesheet and shown in a HypertextBox with no scrolling and no context menu.
 * Loading happens in the constructor and blocks, pumping messages, until the page is ready. Clicks
 * on the page are hit-tested so that new-window links open in the shell, and HideAdvert marshals
 * onto the window's thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WeifenLuo.WinFormsUI.Docking;
using Evvelia.Common.Localize;
using Evvelia.Common.Diagnostics;
using Evvelia.Presentation.UI;
using System.Xml.Linq;
using System.Xml.Xsl;
using System.Xml;
using System.Windows.Forms;
using System.Diagnostics;
using Evvelia.Backend.DataModel.DataObjects;
using Evvelia.Common.Types;
using Evvelia.Backend.DataModel;
using Evvelia.Common.Configuration;
using Evvelia.Presentation.Windows;
using HtmlElement = Evvelia.Presentation.Controls.HtmlElement;
using HtmlElementEventArgs = Evvelia.Presentation.Controls.HtmlElementEventArgs;
using HtmlElementEventHandler = Evvelia.Presentation.Controls.HtmlElementEventHandler;

namespace Evvelia.Presentation.Windows
{
    /// <summary>
    /// Summary description for AdvertWindow
    /// </summary>
    public class AdvertWindow : DockContent
    {
   
        // Advert display time
        const int ADVERT_TIMESPAN = 10000;

        #region Constructor
        [System.Security.Permissions.PermissionSetAttribute(System.Security.Permissions.SecurityAction.InheritanceDemand, Name = "FullTrust")]
        [System.Security.Permissions.PermissionSetAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Name = "FullTrust")]
        public AdvertWindow()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            //Initialize the display control
            BookAdvertHypertextBox.AutoScroll = false;
            // Scrolling is turned off on both the box and the window so the fixed-height strip
            // shows no scroll bars. This overrides the designer's AutoScroll and
            // HyperScrollEnabled values.
            this.AutoScroll = false;
            HScroll = false;
            VScroll = false;
            BookAdvertHypertextBox.HyperScrollEnabled = false;

            //remove the context menu
            this.BookAdvertHypertextBox.CustomContextMenu = null;

            // Set title
            this.Text = "Visit http://www.meldeza.example/ ";
            this.TabText = this.Text;

            //Set the click event
            BookAdvertHypertextBox.Document.Click += new HtmlElementEventHandler(Body_Click);

            // This must run after InitializeComponent and after the click handler is attached. It
            // returns only once the page is ready, and any failure is logged, which leaves the
            // designer's empty document in place.
            LoadAdverts();
        }
        #endregion

        #region HideAdvert
        /// <summary>
        /// HideAdvert -method
        /// </summary>
        /// <param name="pane">Docking-panel that requires hiding</param>
        public static void HideAdvert(object pane)
        {
            AdvertWindow childForm = (AdvertWindow)pane;
            if (childForm.InvokeRequired) // if called from a thread other than the one that owns the window
            {
                HideAdvertDelegate hdm = new HideAdvertDelegate(AdvertWindow.HideAdvert);
                // Invoke blocks until the call has run on the owning thread. There InvokeRequired
                // is false, so the else branch hides the window.
                childForm.Invoke(hdm, new object[] { pane });
            }
            else
            {
                childForm.Hide();
            }
        }
        private delegate void HideAdvertDelegate(object o);
        #endregion

        #region RequestRssFeed
        /// <summary>
        /// Returns the top-level rss elements of the cached file at target, downloading from source
        /// first when the file is missing or was created 24 hours or more ago. For example, a file
        /// created 30 hours ago gives TotalHours 30 and is fetched again.
        /// </summary>
        private List<XElement> RequestRssFeed(string source, string target)
        {
            var bDownload = false;
            var bStale = false;

            if (System.IO.File.Exists(target))
            {
                //if file is older than 1 day do not use it but download a new one
                System.IO.FileInfo fi = new System.IO.FileInfo(target);
                TimeSpan timespan =  DateTime.UtcNow - fi.CreationTimeUtc;
                bStale = (timespan.TotalHours >= 24) ? true : false;
                bDownload = false;
            }
            else
            {
                bDownload = true;
            }

            //do the download
            if ((bDownload == true || bStale == true))
            {
                BookViewer.DataDownload dataDownload = new BookViewer.DataDownload();
                //backup the advert
                bool success = dataDownload.DownloadUrlData(source, target, true);
                // After a failed download, the target-old copy, if it exists, overwrites target.
                // If neither file exists, OpenRead below throws and the caller logs the error.
                if (!success)
                {
                    //restore the previous advert, if there is one
                    if (System.IO.File.Exists(target + "-old"))
                    {
                        System.IO.File.Copy(target + "-old", target, true);
                    }
                }
            }

            //Load the RSS .xml document
            using (System.IO.FileStream xmlStream = System.IO.File.OpenRead(target))
            {
                XmlReaderSettings readerSettings = new XmlReaderSettings();
                readerSettings.DtdProcessing = DtdProcessing.Parse;
                readerSettings.MaxCharactersFromEntities = 10000000;
                // With no resolver, a DTD is parsed but no external DTD or entity is fetched.
                readerSettings.XmlResolver = null;
                XDocument rssXml;
                using (XmlReader xmlReader = XmlReader.Create(xmlStream, readerSettings))
                {
                    rssXml = XDocument.Load(xmlReader);
                }

                // Only root elements named rss are kept, so a file with any other root gives an
                // empty list and the caller's Single() throws.
                List<XElement> records = (rssXml.Elements(XName.Get("rss")).Select(el => el)).ToList<XElement>();

                xmlStream.Dispose();

                return records;
            }

        }
        #endregion

        #region SetPageData
        /// <summary>
        /// Replaces the displayed HTML and the title. When bWait is true it polls every 100 ms,
        /// pumping messages, until the box reports Interactive or Complete.
        /// </summary>
        private void SetPageData(string title, string data, bool bWait)
        {
            //remove the context menu
            this.BookAdvertHypertextBox.CustomContextMenu = null;

            //set the content
            this.BookAdvertHypertextBox.DocumentText = data;
            this.Text = title;
            this.TabText = this.Text;

            while (bWait && (BookAdvertHypertextBox.ReadyState != Evvelia.Presentation.Controls.ReadyState.Complete && 
                BookAdvertHypertextBox.ReadyState != Evvelia.Presentation.Controls.ReadyState.Interactive)) //this may take a while
            {
                // DoEvents runs other queued UI events during the wait, so handlers such as
                // Body_Click can run before this method returns.
                Application.DoEvents(); //doing this equates to doing Application.Run()
                System.Threading.Thread.Sleep(100);
            }
        }
        #endregion

        #region LoadAdverts

        static Log log = Log.Instance;
        private void LoadAdverts()
        {
            // Every failure of the download, parsing, Single() or the transform lands in this
            // catch as a warning, so the advert never makes the constructor throw.
            try
            {
                string xmlSource;
                string xslt;
 
                //RSS feeds
                xmlSource = "http://www.meldeza.example/cbs/advert/cbs-ads-1.0.xml";

                // Relative paths resolve against the process's current directory, not the folder
                // of the executable.
                List<XElement> rssElements = RequestRssFeed(xmlSource, @".\Advert\cbs-ads-1.0.xml");
                // Throws unless exactly one rss element was found.
                XElement rss = rssElements.Single();

                // stylesheet we want to apply
                xslt = @".\Advert\cbs-ads-1.0.xslt";

                // The rss element is written out as text and reloaded as an XmlDocument so that
                // the transform gets a navigator over just that element.
                using (var sr = new System.IO.StringReader(rss.ToString()))
                {
                    // read the XML text into a document ready for transformation
                    var myXPathDoc = new XmlDocument();
                    myXPathDoc.Load(sr);

                    // our result is going to be a lump of text, so here we told the transformer to 
                    // write the result to an in-memory text item.
                    using (var writer = new System.IO.StringWriter())
                    {
                        // create a new transformer which will format the xml file to HTML as a string
                        var transformer = new XslCompiledTransform();
                        transformer.Load(xslt);
                        // The stylesheet is compiled from disk on every call and receives no
                        // parameters. Its HTML output is collected in the StringWriter and then
                        // shown under the current title.
                        transformer.Transform(myXPathDoc.CreateNavigator(), new XsltArgumentList(), writer);

                        //populate the control
                        this.SetPageData(this.Text, writer.ToString(), true);

                        //activate the form
                        this.Activate();
                    }
                }

            }
            catch (Exception ex)
            {
                log.Write(Log.MsgType.Warning, ex.Message, ex);
            }
        }
        #endregion

        #region Body_Click
        /// <summary>
        /// Opens a link in the shell only when the clicked element's parent is an A tag whose href
        /// starts with http: and whose target is _blank, both compared ignoring case. A click on
        /// text inside such a link qualifies. A click whose element is the A itself does nothing
        /// unless that element's parent is also an A, and https links never qualify.
        /// </summary>
        private void Body_Click(Object sender, HtmlElementEventArgs e)
        {
            HtmlElement el = BookAdvertHypertextBox.Document.GetElementFromPoint(e.ClientMousePosition);

            if (el != null && el.Parent != null)
            {
                if (el.Parent.TagName != null && el.Parent.TagName == "A")
                {
                    string href = el.Parent.GetAttribute("href");
                    string target = el.Parent.GetAttribute("target");
                    if (href != null && href.StartsWith("http:", StringComparison.OrdinalIgnoreCase) && target != null && String.Compare(target, "_blank", true) == 0)
                    {
                        using (System.Diagnostics.Process process = new System.Diagnostics.Process())
                        {
                            process.StartInfo.FileName = href;
                            // With shell execution, the address is handed to the program
                            // registered for it instead of being started as an executable.
                            process.StartInfo.UseShellExecute = true;
                            process.StartInfo.RedirectStandardOutput = false;
                            try
                            {
                                // Only Win32Exception is caught, so any other exception from Start
                                // propagates out of the handler.
                                process.Start();
                            }
                            catch (System.ComponentModel.Win32Exception ex)
                            {
                                // No program is registered for web links.
                                log.Write(Log.MsgType.Warning, ex.Message, ex);
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so it stays null and only the base
            // disposal runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdvertWindow));
            this.BookAdvertHypertextBox = new Evvelia.Presentation.Controls.HypertextBox();
            this.SuspendLayout();
            // 
            // BookAdvertHypertextBox
            // 
            this.BookAdvertHypertextBox.AllowNavigation = true;
            this.BookAdvertHypertextBox.AutoScroll = true;
            this.BookAdvertHypertextBox.BodyHtml = null;
            this.BookAdvertHypertextBox.BodyText = null;
            this.BookAdvertHypertextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.BookAdvertHypertextBox.CustomContextMenu = null;
            this.BookAdvertHypertextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BookAdvertHypertextBox.DocumentText = "<HTML><HEAD></HEAD>\r\n<BODY></BODY></HTML>";
            this.BookAdvertHypertextBox.DrawRightToLeft = false;
            this.BookAdvertHypertextBox.EditMode = false;
            this.BookAdvertHypertextBox.EditorBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.BookAdvertHypertextBox.EditorForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.BookAdvertHypertextBox.FontName = null;
            this.BookAdvertHypertextBox.FontSize = Evvelia.Presentation.Controls.FontSize.NA;
            this.BookAdvertHypertextBox.HyperScrollEnabled = true;
            this.BookAdvertHypertextBox.Location = new System.Drawing.Point(0, 0);
            this.BookAdvertHypertextBox.Name = "BookAdvertHypertextBox";
            this.BookAdvertHypertextBox.Size = new System.Drawing.Size(674, 66);
            this.BookAdvertHypertextBox.TabIndex = 3;
            this.BookAdvertHypertextBox.WordWrap = false;
            // 
            // AdvertWindow
            // 
            this.AllowEndUserDocking = false;
            this.AutoHidePortion = 82D;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.CausesValidation = false;
            this.ClientSize = new System.Drawing.Size(674, 66);
            this.CloseButton = false;
            this.CloseButtonVisible = false;
            this.ControlBox = false;
            this.Controls.Add(this.BookAdvertHypertextBox);
            this.DockAreas = WeifenLuo.WinFormsUI.Docking.DockAreas.DockTop;
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AdvertWindow";
            this.ShowHint = WeifenLuo.WinFormsUI.Docking.DockState.DockTopAutoHide;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.TabText = "Visit www.meldeza.example";
            this.TopMost = true;
            this.ResumeLayout(false);

        }
        #endregion

        #region components
        private System.ComponentModel.IContainer components;
        private Evvelia.Presentation.Controls.HypertextBox BookAdvertHypertextBox;
        #endregion
    }
}
