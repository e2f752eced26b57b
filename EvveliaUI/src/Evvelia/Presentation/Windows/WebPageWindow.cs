/*
 * Hosts one docked page of HTML and keeps a back/forward history for it. The page can come from a
 * web URL, a local file or an HTML string, and SetPageImage builds such a string from a book link
 * through an XSLT template. The public SetPage, SetPageData and SetDocument calls each drop any
 * forward entries, append a prefixed entry to browserHistory and move historyIndex onto it. The
 * back, forward and refresh buttons move that index and replay the entry through GotoHistory,
 * which picks the loader by the entry's prefix. Clicks in the page are read by Body_Click to open
 * resource links in new windows, hand absolute http links with a _blank target to the shell, or
 * record other http links. The window registers a culture callback when it joins a ParentWindow
 * and removes it on closing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Xml.Xsl;
using Evvelia.Common.Configuration;
using Evvelia.Common.Diagnostics;
using Evvelia.Common.Localize;
using Evvelia.Common.Resources;
using Evvelia.Presentation.Controls;
using Evvelia.Presentation.UI;
using WeifenLuo.WinFormsUI.Docking;
using HtmlElement = Evvelia.Presentation.Controls.HtmlElement;
using HtmlElementEventArgs = Evvelia.Presentation.Controls.HtmlElementEventArgs;

namespace Evvelia.Presentation.Windows
{
    public partial class WebPageWindow : DockContent
    {
        /// <summary>
        /// One shared logger, used wherever errors are caught and written instead of rethrown.
        /// </summary>
        private static Log log = Log.Instance;
        /// <summary>
        /// Set only once the window is docked under a ParentWindow; ParseLocalFileLink passes it to
        /// PanelManager to open new windows.
        /// </summary>
        private DockPanel dockPanel;
        private ParentWindow parentApp;
        AppSettings appSettings = AppSettings.Instance;
        EvveliaDefinitions evveliaDefinitions = EvveliaDefinitions.Instance;
        /// <summary>
        /// Entries are encoded by prefix: "http;url" from SetPage, "file;path" from SetDocument,
        /// "^title^html" from SetPageData, and bare "http:..." links recorded by Body_Click.
        /// </summary>
        List<string> browserHistory = new List<string>();
        /// <summary>
        /// Points at the shown entry; -1 means the history is empty, so the first append moves it
        /// to 0.
        /// </summary>
        int historyIndex = -1;

        #region ResourceManager
        ResourceHelper resourceManager = ResourceHelper.Instance;
        #endregion // ResourceManager

        //--------------------------------------------------------------------
        public WebPageWindow()
        {
            // Runs first because the culture callback and the click subscription below both touch
            // controls it creates.
            this.InitializeComponent();

            // Applies the localized button texts and title at once, before any ParentWindow has
            // registered the callback.
            OnCultureRefreshCallback(System.Globalization.CultureInfo.CurrentUICulture.Name);
            
            // Turns off navigation click sounds for the whole process, not just this window.
            BookViewer.NativeMethods.CoInternetSetFeatureEnabled(
            BookViewer.NativeMethods.FEATURE_DISABLE_NAVIGATION_SOUNDS, 
            BookViewer.NativeMethods.SET_FEATURE_ON_PROCESS, 
            true);

            // One handler on the document covers every click in the page; it works out the clicked
            // element from the mouse position.
            this.BookHypertextBox.Document.Click += Body_Click;
        }

        //--------------------------------------------------------------------
        void Body_Click(object sender, HtmlElementEventArgs e)
        {
            // Looks up the element under the click point; clicks on anything other than an anchor
            // ("A") fall through and do nothing here.
            HtmlElement element =
              BookHypertextBox.Document.GetElementFromPoint(e.ClientMousePosition);
            if (element != null && element.TagName != null &&
              element.TagName == "A")
            {
                string link = element.GetAttribute("href");
                // Links containing "cbs:" name a resource key, not an address.
                if (link != null && link.Contains("cbs:"))
                {
                    // Sets ReturnValue to false on the click, then opens the linked resource in a
                    // separate window.
                    e.ReturnValue = false;
                    this.ParseLocalFileLink(link);
                }
                else
                {
                    // A null target makes the _blank test fail, so such links fall to the
                    // recorded-link branch below.
                    string target = element.GetAttribute("target");
                    // Check for _blank target -- external hyperlinks
                    if (link != null && link.Contains("http:") && target != null && string.Compare(target, "_blank", true) == 0)
                    {
                        Uri externalUri;
                        // Links that don't parse as absolute http or https URIs are dropped with
                        // no message.
                        if (!TryGetWebUri(link, out externalUri))
                        {
                            return;
                        }

                        // The using disposes only the Process object; the started handler keeps
                        // running.
                        using (Process externalProcess = new Process())
                        {
                            externalProcess.StartInfo.FileName = externalUri.AbsoluteUri;
                            // Shell execution lets the system open the URL with whatever handler
                            // is registered for it.
                            externalProcess.StartInfo.UseShellExecute = true;
                            externalProcess.StartInfo.RedirectStandardOutput = false;
                            try
                            {
                                externalProcess.Start();
                            }
                            catch (System.ComponentModel.Win32Exception ex)
                            {
                                // No program is registered for web links.
                                log.Write(Log.MsgType.Warning, ex.Message, ex);
                            }
                        }
                    }
                    // Check for web browser
                    else if (link != null && link.Contains("http:"))
                    {
                        // A plain http link is only recorded here (the box loads it), and the
                        // index moves to the entry just added, after the later entries are dropped.
                        if (historyIndex + 1 < browserHistory.Count)
                            browserHistory.RemoveRange(historyIndex + 1, browserHistory.Count - (historyIndex + 1));
                        // Example: history [a, b, c] with index 0 and a click on link d gives [a,
                        // d] with index 1, so Forward is disabled.
                        browserHistory.Add(link);
                        historyIndex++;
                        // Updates the buttons at once, since no SetPage call follows to do it.
                        SetBrowserHistoryEnabledState();
                    }
                }
            }
        }

        //--------------------------------------------------------------------
        private static bool TryGetWebUri(string link, out Uri uri)
        {
            // Both parts must hold: the string must parse as an absolute URI and its scheme must
            // be http or https.
            if (Uri.TryCreate(link, UriKind.Absolute, out uri) &&
                (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
            {
                return true;
            }
            // Clears the out value so callers never see a partly accepted URI.
            uri = null;
            return false;
        }

        //--------------------------------------------------------------------
        void ParseLocalFileLink(string link)
        {
            // Empty pieces are removed, so "cbs:Key" and "cbs::Key" both give ["cbs", "Key"];
            // anything with a second colon in the key gives three pieces and is ignored.
            string[] segments = link.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
            if (segments.Length == 2)
            {
                // The part after the colon is used as a resource name, not as a path.
                string resourceKey = segments[1];

                // lookup file based on resourceKey
                ResourceManager rm =
                  new ResourceManager("BookViewer.Properties.Resources", this.GetType().Assembly);
                // The string resource holds the file path; a missing key gives null and nothing
                // opens.
                string file = rm.GetString(resourceKey);

                if (!string.IsNullOrEmpty(file))
                {
                    // Create local file path
                    string exePath = Application.ExecutablePath;
                    FileInfo fi = new FileInfo(exePath);
                    // The resource string is appended to this directory as it stands, with no
                    // separator added.
                    string fileDir = fi.DirectoryName;

                    PanelManager<WebPageWindow> webPage =
                      new PanelManager<WebPageWindow>(this.MdiParent, dockPanel);
                    // The file opens in a new docked window through its public SetDocument, so it
                    // starts its own history, separate from this one.
                    WebPageWindow window = webPage.OpenChildWindow(DockState.Document, true);
                    window.SetDocument(fileDir + file);
                    window.Activate();
                }
            }
        }

        //--------------------------------------------------------------------
        private void SetPage(string httpUrl, bool bWait)
        {
            // Each loader clears any custom context menu before showing new content.
            this.BookHypertextBox.CustomContextMenu = null;
            this.BookHypertextBox.Navigate(new Uri(httpUrl));
            this.Text = httpUrl;
            this.TabText = httpUrl;

            // Refreshes Back/Forward after the caller has already set historyIndex.
            SetBrowserHistoryEnabledState();

            // With bWait the UI thread pumps messages every 100 ms until the box reports
            // Interactive or Complete; this is the only wait, and it has no timeout.
            while (bWait && 
                  (this.BookHypertextBox.ReadyState != ReadyState.Complete && 
                  this.BookHypertextBox.ReadyState != ReadyState.Interactive))
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(100);
            }
        }

        //--------------------------------------------------------------------
        private void SetPageData(string title, string htmlData, bool bWait)
        {
            this.BookHypertextBox.CustomContextMenu = null;
            // Loads the HTML string directly; no URL is set, so Text and TabText come from the
            // given title.
            this.BookHypertextBox.DocumentText = htmlData;
            this.Text = title;
            this.TabText = this.Text;

            SetBrowserHistoryEnabledState();

            // Same 100 ms polling wait as SetPage, ending at Interactive or Complete.
            while (bWait && 
                  (this.BookHypertextBox.ReadyState != ReadyState.Complete && 
                  this.BookHypertextBox.ReadyState != ReadyState.Interactive))
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(100);
            }
        }

        //--------------------------------------------------------------------
        private void SetDocument(string localFilePathName, bool wait)
        {
            this.BookHypertextBox.CustomContextMenu = null;
            // File.OpenText reads the file as UTF-8 text; a missing file throws here, before the
            // title or history buttons change.
            using (StreamReader sr = File.OpenText(localFilePathName))
            {
                StringBuilder sb = new StringBuilder();
                string text = string.Empty;
                do
                {
                    // ReadToEnd returns the whole rest of the stream, so the loop ends on its
                    // second pass, when the read comes back empty.
                    text = sr.ReadToEnd();
                    if (!string.IsNullOrEmpty(text)) sb.Append(text);
                } while (!string.IsNullOrEmpty(text));

                this.BookHypertextBox.DocumentText = sb.ToString();
            }

            // Backslashes become the platform separator before taking the name, so
            // "docs\\intro.htm" gives the title "intro".
            this.Text = System.IO.Path.GetFileNameWithoutExtension(localFilePathName.Replace('\\', System.IO.Path.DirectorySeparatorChar));
            this.TabText = this.Text;

            SetBrowserHistoryEnabledState();

            // Same polling wait as the other loaders, here keyed on the wait argument.
            while (wait && 
                  (this.BookHypertextBox.ReadyState != ReadyState.Complete && 
                  this.BookHypertextBox.ReadyState != ReadyState.Interactive))
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(100);
            }
        }

        //--------------------------------------------------------------------
        void SetBrowserHistoryEnabledState()
        {
            // Back needs an entry before the current one: index 0, an empty history (-1) or a
            // single entry all disable it.
            if (historyIndex <= 0 || browserHistory.Count <= 1)
                this.btnBackPage.Enabled = false;
            else
                this.btnBackPage.Enabled = true;

            // Forward is off only when the index is on the last entry; e.g. count 3 and index 1
            // leaves it on.
            if (browserHistory.Count == historyIndex + 1)
                this.btnNextPage.Enabled = false;
            else
                this.btnNextPage.Enabled = true;
        }

        //--------------------------------------------------------------------
        void GotoHistory()
        {
            // Callers must keep historyIndex in range, since the entry is read with no check.
            string item = browserHistory[historyIndex];
            if (item.StartsWith("^"))
            {
                // The split stops at the second '^', so "^Intro^<p>a^b</p>" gives title "Intro"
                // and HTML "<p>a^b</p>"; a caret inside the title moves the split point.
                string[] data = item.Substring(1).Split(new char[] { '^' }, 2);
                // The "^" test comes first so stored HTML pages never reach the prefix tests
                // below.
                SetPageData(data[0], data[1], true);
                return;
            }
            if (item.StartsWith("http;"))
            {
                // Strips the five-character "http;" marker and reloads without waiting.
                SetPage(item.Substring(5), false);
            }
            else if (item.StartsWith("file;"))
            {
                // Strips "file;" and rereads the file from disk, so changes made to the file since
                // it was first opened show up.
                SetDocument(item.Substring(5), false);
            }
            else if (item.StartsWith("http:"))
            {
                // Links recorded by Body_Click keep their full text and are reloaded with a wait.
                SetPage(item, true);
            }
        }

        //--------------------------------------------------------------------
        private void btnNextPage_Click(object sender, EventArgs e)
        {
            // Moves forward only if a later entry exists; the buttons are refreshed either way.
            if (browserHistory.Count > historyIndex + 1)
            {
                historyIndex++;
                GotoHistory();
            }
            SetBrowserHistoryEnabledState();
        }

        //--------------------------------------------------------------------
        private void btnBackPage_Click(object sender, EventArgs e)
        {
            // Needs at least two entries and an index above 0; e.g. index 2 of 3 moves back to 1.
            if (browserHistory.Count > 1 && historyIndex > 0)
            {
                historyIndex--;
                GotoHistory();
            }
            SetBrowserHistoryEnabledState();
        }
          
        //--------------------------------------------------------------------
        private void BookSaveButton_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog saveFileDialog = new SaveFileDialog())
            {
                // Starts in the process's current directory; RestoreDirectory puts that directory
                // back after the dialog closes.
                saveFileDialog.InitialDirectory = System.Environment.CurrentDirectory;
                saveFileDialog.Filter = "HTML Files (*.htm)|*.htm|All Files (*.*)|*.*";
                saveFileDialog.DefaultExt = ".htm";
                saveFileDialog.AddExtension = true;
                saveFileDialog.OverwritePrompt = true;
                saveFileDialog.RestoreDirectory = true;
                saveFileDialog.ShowHelp = true;
                saveFileDialog.ValidateNames = true;
                saveFileDialog.Title = "Save to file.";
                if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    // Writes the box's current DocumentText as UTF-16 (Encoding.Unicode),
                    // replacing any existing file after the overwrite prompt.
                    File.WriteAllText(saveFileDialog.FileName, this.BookHypertextBox.DocumentText, Encoding.Unicode);
                }
            }
        }

        //--------------------------------------------------------------------
        private void BookRefreshButton_Click(object sender, EventArgs e)
        {
            // Replays the current entry; an empty history (index -1) makes this do nothing.
            if (historyIndex >= 0 && historyIndex < browserHistory.Count)
                GotoHistory();
        }

        //--------------------------------------------------------------------
        private void BookPrintPreviewButton_Click(object sender, EventArgs e)
        {
            // Preview goes straight to the box, without the PrintPreviewDialog set up in the
            // designer.
            this.BookHypertextBox.PrintPreview();
        }

        //--------------------------------------------------------------------
        private void BookPrintButton_Click(object sender, EventArgs e)
        {
            // The print dialog only acts as a confirmation here; printing itself is left to the
            // box.
            if (this.BookPrintDialog.ShowDialog(this) == DialogResult.OK)
            {
                this.BookHypertextBox.Print();
            }
        }

        //--------------------------------------------------------------------
        private void BookWebPage_ParentChanged(object sender, EventArgs e)
        {
            // Fires on each parent change; only a ParentWindow host supplies the dock panel and
            // the culture callback registration.
            this.parentApp = this.DockHandler.Form.ParentForm as ParentWindow;
            if (this.parentApp != null)
            {
                this.dockPanel = this.parentApp.dockPanel;
                // Paired with the removal in WebPageWindow_FormClosing, so the parent stops
                // calling into a closed window.
                this.parentApp.AddCultureRefreshCallback(OnCultureRefreshCallback);
            }
        }

        //--------------------------------------------------------------------
        public void SetPage(string httpUrl)
        {
            // Any entries after the current one are dropped before appending, as in a browser
            // after going back.
            if (browserHistory.Count > 0 && historyIndex + 1 < browserHistory.Count)
            {
                browserHistory.RemoveRange(historyIndex + 1, browserHistory.Count - (historyIndex + 1));
            }

            // The "http;" marker lets GotoHistory tell this entry apart from links recorded from
            // clicks.
            string item = "http;" + httpUrl;
            browserHistory.Add(item);
            historyIndex++;
            // A direct URL load does not wait, unlike SetPageData and SetDocument.
            SetPage(httpUrl, false);
        }

        //--------------------------------------------------------------------
        public void SetPageData(string title, string htmlData)
        {
            // Example: history [a, b, c] with index 0 becomes [a, page] with index 1.
            if (browserHistory.Count > 0 && historyIndex + 1 < browserHistory.Count)
            {
                browserHistory.RemoveRange(historyIndex + 1, browserHistory.Count - (historyIndex + 1));
            }

            // The whole HTML is stored in the entry, so going back shows the same content without
            // rebuilding it.
            string item = string.Format("^{0}^", title) + htmlData;
            browserHistory.Add(item);
            historyIndex++;
            SetPageData(title, htmlData, true);
        }

        //--------------------------------------------------------------------
        public void SetPageImage(Backend.DataModel.DataObjects.BookLink bookLink)
        {
            try
            {
                // Both this template path and the image folder are relative to the process's
                // current directory, not the executable.
                string xsltTemplate = @".\Images\cbs-images-1.0.xslt";
                string orgVerse = bookLink.Text;
                // Example: ShortName "Gen", chapter 1, verse 3 gives "Gen 1:3 ".
                string verseId = string.Format("{0} {1}:{2} ", bookLink.ShortName, bookLink.ChapterId, bookLink.VerseId);
                if (bookLink.Range > 1)
                {
                    // With Range 3 the last verse is 3 + 3 - 1 = 5, giving "Gen 1:3-5 ".
                    verseId = verseId.TrimEnd() + string.Format("-{0} ", bookLink.VerseId + bookLink.Range - 1);
                }

                // create a temporary book image name
                string strBookImageDir = string.Format(@".\Images\{0}", bookLink.LongName);
                // The cache file is keyed by the book's long name and the file name taken from the
                // image URL.
                string strBookImagePath = string.Format(@"{0}\{1}", strBookImageDir, Path.GetFileName(bookLink.Url));
                // This app-relative form is what goes into the page when a cached copy exists.
                string imageAppPath = string.Format(@"file://ApplicationPath/Images/{0}/{1}", bookLink.LongName, Path.GetFileName(bookLink.Url));

                if (!Directory.Exists(strBookImageDir)) Directory.CreateDirectory(strBookImageDir);

                // Checked once, so the page built below and the download decision agree.
                var imageCached = File.Exists(strBookImagePath);

                // Update with path to local image bmp file
                var url = imageCached ? imageAppPath : bookLink.Url; 

                // Creating an xml string represention of verse view
                XElement xmlBook = new XElement("DocumentElement");
                XElement xmlBookLink = new XElement("booklink");

                // The XML has one booklink record holding the fields that the XSLT template reads.
                xmlBook.Add(xmlBookLink);
                xmlBookLink.Add(new XElement("titleenglish", bookLink.Title));
                xmlBookLink.Add(new XElement("url", url));
                xmlBookLink.Add(new XElement("verseId", verseId));
                xmlBookLink.Add(new XElement("verse", orgVerse));
                xmlBookLink.Add(new XElement("author", bookLink.Author));

                // The XElement text is loaded into an XmlDocument because the transform is run on
                // its navigator.
                using (StringReader reader = new StringReader(xmlBook.ToString()))
                {
                    System.Xml.XmlDocument xmlData = new System.Xml.XmlDocument();
                    xmlData.Load(reader);

                    using (StringWriter stringWriter = new StringWriter())
                    {
                        XslCompiledTransform xslt = new XslCompiledTransform();
                        // The template is loaded and compiled on every call; a missing file throws
                        // into the catch below.
                        xslt.Load(xsltTemplate);

                        xslt.Transform(xmlData.CreateNavigator(), new XsltArgumentList(), stringWriter);
                        // Goes through the public SetPageData, so the built page becomes a history
                        // entry and the call waits for loading.
                        SetPageData(bookLink.Title, stringWriter.ToString());
                        Activate();
                    }
                }

                // The page is already shown with the remote URL at this point; the download only
                // fills the cache for later views.
                if (!imageCached)
                {
                    // download bitmap
                    BookViewer.DataDownload downloader = new BookViewer.DataDownload();
                    // Runs in the background; the page is not rebuilt when the download ends.
                    downloader.DownloadFileAsync(bookLink.Url, strBookImagePath);
                }
            }
            catch (Exception ex)
            {
                // Any failure, from the template or the folder setup, is logged; the window keeps
                // its previous page.
                log.Write(Log.MsgType.ERROR, ex.Message, ex);
            }
        }

        //--------------------------------------------------------------------
        public void SetDocument(string localFilePathName)
        {
            // Same forward-history trim as the other public loaders.
            if (browserHistory.Count > 0 && historyIndex + 1 < browserHistory.Count)
            {
                browserHistory.RemoveRange(historyIndex + 1, browserHistory.Count - (historyIndex + 1));
            }

            string item = "file;" + localFilePathName;
            browserHistory.Add(item);
            historyIndex++;
            // Waits for loading, so this call returns once the page is at least Interactive.
            SetDocument(localFilePathName, true);
        }

        //--------------------------------------------------------------------       
        private void SearchInDocumentToolStripButton_Click(object sender, EventArgs e)
        {
            // Focus goes to the box before the modal search dialog opens.
            this.BookHypertextBox.Focus();
            // The box has no browser find dialog to send Ctrl+F to: find on page is its own dialog.
            using (Evvelia.Presentation.Dialogs.SearchPageDialog searchPageDialog = new Evvelia.Presentation.Dialogs.SearchPageDialog(this.BookHypertextBox))
            {
                // The dialog is given the box itself and searches its content while shown.
                searchPageDialog.ShowDialog(this);
            }
        }

        //--------------------------------------------------------------------
        public void OnCultureRefreshCallback(string culture)
        {
            try
            {
                // Changes the culture of the whole calling thread, not just this window; resource
                // lookups below then use the new UI culture.
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(culture);
                // CreateSpecificCulture maps a neutral name to a specific culture for formatting,
                // e.g. "en" to "en-US".
                System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.CreateSpecificCulture(culture);
                
                this.btnBackPage.Text = this.resourceManager.GetString("WebPageWindowGoBack"); 
                this.btnNextPage.Text = this.resourceManager.GetString("WebPageWindowGoForward"); 
                this.SearchInDocumentToolStripButton.Text = this.resourceManager.GetString("VerseWindowSearchOnPage"); 
                this.BookSaveButton.Text = this.resourceManager.GetString("VerseWindowSaveChapter"); 
                this.BookRefreshButton.Text = this.resourceManager.GetString("VerseWindowRefresh"); 
                this.BookPrintPreviewButton.Text = this.resourceManager.GetString("VerseWindowPrintPreview"); 
                this.BookPrintButton.Text = this.resourceManager.GetString("VerseWindowPrint");

                // This resets the title to the generic window title, even while a page's own title
                // is showing.
                this.TabText = this.resourceManager.GetString("WebPageWindowTitle");
                this.Text = this.TabText;
            }
            catch (Exception ex)
            {
                // A bad culture name throws before any text changes, so the labels stay as they
                // were.
                log.Write(Log.MsgType.ERROR, ex.Message, ex);
            }
        }

        //--------------------------------------------------------------------
        private void WebPageWindow_FormClosing(object sender, FormClosingEventArgs e)
        {
            // parentApp is null if the window was never hosted in a ParentWindow, and then there
            // is nothing to remove.
            if (this.parentApp != null)
            {
                this.parentApp.RemoveCultureRefreshCallback(OnCultureRefreshCallback);
            }
        }
    }
}
