/*
 * Builds a dockable library tree and keeps it filled. On construction, and again on each culture
 * change, it translates the fixed top-level nodes and rebuilds their children from several
 * sources: data access for scripture libraries, books and image links, the .htm files in each
 * category's folder, a fixed list of maps, and RSS feeds. Video feeds load on BackgroundWorker
 * threads. A root feed yields category nodes, each category's own feed then fills its children,
 * and a Favorites node of saved pages goes first. Double-clicks are dispatched by node depth and
 * parent name to windows opened through PanelManager on the dock panel found once the window has a
 * parent. Mouse-down records the node under the pointer for the context menu handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Xsl;

using BookViewer;

using Evvelia.Backend.DataAccess;
using Evvelia.Backend.DataModel.DataObjects;
using Evvelia.Common.Configuration;
using Evvelia.Common.Diagnostics;
using Evvelia.Common.Localize;
using Evvelia.Common.Resources;
using Evvelia.Common.Types;
using Evvelia.Common.Utility;
using Evvelia.Presentation.UI;

using WeifenLuo.WinFormsUI.Docking;

using MsgType = Evvelia.Common.Diagnostics.Log.MsgType;

namespace Evvelia.Presentation.Windows
{
    /// <summary>
    /// The document library window.
    /// </summary>
    public partial class LibraryWindow : DockContent
    {
        #region Private Variables

        /// <summary>
        /// Dock panel into which every PanelManager opens its windows; it stays null until
        /// BookLibrary_ParentChanged finds a ParentWindow parent.
        /// </summary>
        private DockPanel dockPanel;
        /// <summary>
        /// Source of scripture libraries, books and image links; it is created in the constructor
        /// before the first tree build reads through it.
        /// </summary>
        private DataAccess dal;
        /// <summary>
        /// Node under the pointer at the last mouse-down of any button, so a right-click sets the
        /// node the context menu items act on; it is null when the click hit empty space.
        /// </summary>
        private TreeNode selectedNode;
        /// <summary>
        /// Folder of the running assembly; InitLibraryFolder combines it with each category folder
        /// name to list that category's files.
        /// </summary>
        private readonly string installPath;
        /// <summary>
        /// Main window kept so the culture callback registered on it can be removed again when this
        /// window closes.
        /// </summary>
        private ParentWindow parentApp;

        /// <summary>
        /// Shared singletons; appSettings holds the refresh callback list this window joins in the
        /// constructor and leaves on closing.
        /// </summary>
        private AppSettings appSettings = AppSettings.Instance;
        private EvveliaDefinitions evveliaDefinitions = EvveliaDefinitions.Instance;
        private Log log = Log.Instance;
        private ResourceHelper resourceManager = ResourceHelper.Instance;

        private System.Threading.AutoResetEvent downloadFinished = new System.Threading.AutoResetEvent(false);

        // Lock ojbects to synchronise data member access.
        private readonly object syncLock = new object();

        #endregion Private Variables

        #region Constructors

        /// <summary>
        /// Builds the designer controls first, then the whole tree through the culture callback,
        /// which looks designer nodes up by name.
        /// </summary>
        public LibraryWindow()
        {
            // Required for Windows Form Designer support
            InitializeComponent();

            // Created before the culture refresh below, whose tree build reads libraries, books
            // and image links through it.
            dal = new DataAccess();

            // Set before the first tree build because InitLibraryFolder lists each category's
            // files beneath this folder.
            installPath = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);

            // Register the refresh call back handler.
            this.appSettings.AddRefreshCallback(RefreshData);

            // Runs the full culture refresh once with the current UI culture. It sets the thread
            // cultures, translates the designer's top nodes and calls InitializeLibraryWindow, so
            // the tree is filled before the window is shown. It must stay after the two
            // assignments above.
            OnCultureRefreshCallback(System.Globalization.CultureInfo.CurrentUICulture.Name);
        }

        #endregion Constructors

        #region Private Methods

        /// <summary>
        /// Initializes the library window.
        /// </summary>
        private void InitializeLibraryWindow()
        {
            // The scripture library nodes must exist first, because InitializeLibraryTab files
            // each book under the library node whose name matches the book's library.
            this.InitializeScripture();
            this.InitializeLibraryTab();

            // Initialize Top Nodes
            InitLibraryFolder("SacredMusic", "SacredMusicNode", "by Marco Bellandi - http://www.chant-recordings.example/", 10);

            // Each call clears the named node and refills it from the folder's .htm files, or
            // removes the node when the folder is missing; the last number picks the image list
            // entry shown for every file in that category.
            InitLibraryFolder("Encyclicals", "EncyclicalsNode", string.Empty, 18);
            InitLibraryFolder("Prayers", "PrayersNode", string.Empty, 12);
            InitLibraryFolder("Liturgy", "LiturgyNode", string.Empty, 20);
            // Councils alone passes a comparer, so only its files get a custom order; the others
            // keep the order Directory.GetFiles returns.
            InitLibraryFolder("Councils", "CouncilsNode", string.Empty, 22, new SortCouncilCompare());
            InitLibraryFolder("CanonLaw", "CanonLawNode", string.Empty, 22);
            InitLibraryFolder("Spirituality", "SpiritualityNode", string.Empty, 22);
            InitLibraryFolder("SacredArchitecture", "SacredArchitectureNode", string.Empty, 12);

            // Initialize Child Nodes
            InitLibraryFolder("Catechism", "CatechismNode", string.Empty, 15);
            // This clears every child of DailyDevotionsNode, so the homily and calendar entries
            // set up in the designer are taken out first and put back after the files of the
            // Devotions folder.
            var devotionEntries = this.treeDocumentLibrary.Nodes.ContainsKey("DailyDevotionsNode") ?
                this.treeDocumentLibrary.Nodes["DailyDevotionsNode"].Nodes.Cast<TreeNode>().Where(n => n.Name == "DailyHomilyNode" || n.Name == "CalendarNode").ToArray() : new TreeNode[0];
            InitLibraryFolder("Devotions", "DailyDevotionsNode", string.Empty, 22);
            if (this.treeDocumentLibrary.Nodes.ContainsKey("DailyDevotionsNode"))
            {
                // The guard matters because InitLibraryFolder removes DailyDevotionsNode entirely
                // when the Devotions folder is missing, and the indexer would then give null.
                this.treeDocumentLibrary.Nodes["DailyDevotionsNode"].Nodes.AddRange(devotionEntries);
            }
            // Deep variant: each subfolder becomes a folder node and its .htm files go one level
            // lower, which is why the double-click handler deals with these three categories at
            // level 2.
            InitLibraryFolderDeep("Apologetics", "ApologeticsNode", string.Empty, 19);
            InitLibraryFolderDeep("Encyclopedia", "EncyclopediaNode", string.Empty, 16);
            InitLibraryFolderDeep("ChurchFathers", "ChurchFathersNode", string.Empty, 17);

            // Images, maps, video and the readings node come last. InitializeDevotion must follow
            // the Devotions reload, since it inserts its node at index 0 of that freshly filled
            // list.
            InitImages();
            InitMaps();
            // Only starts a background download; the Videos subtree is filled later in the
            // completion handlers, after this method has returned.
            InitializeVideo();
            InitializeDevotion();
        }

        /// <summary>
        /// Initializes the dynamically generated devotion nodes.
        /// </summary>
        private void InitializeDevotion()
        {
            // Any failure, such as DailyDevotionsNode having been removed for a missing folder, is
            // logged and the readings node is left out.
            try
            {
                // Add the Daily Readings.
                var dailyReadings = new TreeNode();
                dailyReadings.ImageIndex = 22;
                dailyReadings.Name = "OrdinaryReadingsNode";
                dailyReadings.SelectedImageIndex = 22;

                // Builds a per-day address from the two-digit month, the day and the year less
                // 2000, formatted in invariant culture, so the node points at the current day and
                // is recomputed on every tree rebuild.
                var address = string.Format(CultureInfo.InvariantCulture, "http://www.usccb.org/bible/readings/{0:00}{1:00}{2:00}.cfm",
                    DateTime.Now.Month, DateTime.Now.Day, DateTime.Now.Year - 2000);

                // The tag is an address, which the Devotions branch of the double-click handler
                // recognises by its "www" text and opens in a web page window.
                dailyReadings.Tag = address;
                dailyReadings.Text = "Ordinary Readings";

                // Index 0 keeps it above the folder files and the homily and calendar entries
                // restored earlier.
                this.treeDocumentLibrary.Nodes["DailyDevotionsNode"].Nodes.Insert(0, dailyReadings);
            }
            catch (Exception ex)
            {
                this.log.Write(MsgType.Exception, ex.Message, ex);
            }
        }

        /// <summary>
        /// Initializes the scripture folder.
        /// </summary>
        private void InitializeScripture()
        {
            try
            {
                // The query runs before the Clear, so a failing data call throws past the Clear
                // and leaves the old library nodes in place.
                var libraries = this.dal.GetLibraryItems();

                this.treeDocumentLibrary.Nodes["ScriptureNode"].Nodes.Clear();

                foreach (var lib in libraries)
                {
                    var newNode = new TreeNode();
                    newNode.Checked = true;
                    newNode.ImageIndex = 23;
                    newNode.SelectedImageIndex = 23;
                    // Name is the long name because InitializeLibraryTab looks library nodes up by
                    // that key.
                    newNode.Tag = lib;
                    newNode.Text = lib.LongName;
                    newNode.Name = lib.LongName;
                    newNode.ToolTipText = newNode.Text;

                    this.treeDocumentLibrary.Nodes["ScriptureNode"].Nodes.Add(newNode);
                }
            }
            catch (Exception ex)
            {
                this.log.Write(MsgType.Exception, ex.Message, ex);
            }
        }

        /// <summary>
        /// Initializes the library tab component.
        /// </summary>
        private void InitializeLibraryTab()
        {
            try
            {
                // There is no Clear here; the old book nodes vanish only because
                // InitializeScripture has just replaced their parent library nodes.
                var books = this.dal.GetBookItems();

                foreach (var book in books)
                {
                    TreeNode newNode = new TreeNode();
                    newNode.Checked = true;
                    newNode.ImageIndex = 9;
                    newNode.SelectedImageIndex = 9;
                    newNode.Text = book.LongName;
                    // The Book kept as tag is read back by the level-2 Scripture branch of the
                    // double-click handler to open a verse window.
                    newNode.Tag = book;
                    newNode.Name = book.LongName;
                    newNode.ToolTipText = newNode.Text;

                    this.treeDocumentLibrary.Nodes["ScriptureNode"].Nodes[((Library)book).LongName].Nodes.Add(newNode);
                }
            }
            catch (Exception ex)
            {
                this.log.Write(MsgType.Exception, ex.Message, ex);
            }
        }

        /// <summary>
        /// Initializes the video library tab components.
        /// </summary>
        private void InitializeVideo()
        {
            try
            {
                var directory = "Videos";

                // Checked relative to the working directory. When the folder is missing, the whole
                // Videos category is removed and no download starts.
                if (!Directory.Exists(string.Format(CultureInfo.CurrentCulture, @".\{0}", directory)))
                {
                    if (this.treeDocumentLibrary.Nodes.ContainsKey("VideosNode"))
                    {
                        this.treeDocumentLibrary.Nodes["VideosNode"].Remove();
                    }

                    log.Write(MsgType.Warning, "Missing {0} directory", directory);

                    return;
                }

                // THis will setup the default nodes
                this.InitVideoAsync(true, "http://www.cbs-media.example/cbs/videos/cbs-videos-feed.xml",
                    @".\Videos\cbs-videos-feed.xml");
            }
            catch (Exception ex)
            {
                this.log.Write(MsgType.Exception, ex.Message, ex);
            }
        }

        #endregion Private Methods

        #region Event Methods

        /// <summary>
        /// Refreshes the Library book listing.
        /// </summary>
        private void BookRefreshButton_Click(object sender, EventArgs e)
        {
            // Rebuilds every subtree, books included, but does not re-translate the top-level node
            // texts.
            this.InitializeLibraryWindow();
        }

        /// <summary>
        /// This event handler manages the event NodeMouseDoubleClick
        /// </summary>
        private void DocumentLibraryTreeView_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Level 1 is a direct child of a top category and level 2 is one node deeper. Dispatch
            // matches the Name of the parent or grandparent, so renaming a node in the designer or
            // in a loader changes which branch runs.
            if (e.Node.Level == 1)
            {
                // These categories are filled by InitLibraryFolder, whose nodes carry a file path
                // tag that OpenDocumentView loads.
                if (e.Node.Parent.Name == "EncyclicalsNode" || e.Node.Parent.Name == "PrayersNode" ||
                    e.Node.Parent.Name == "CatechismNode" || e.Node.Parent.Name == "CanonLawNode" ||
                    e.Node.Parent.Name == "LiturgyNode" ||
                    e.Node.Parent.Name == "SacredMusicNode" || e.Node.Parent.Name == "CouncilsNode" ||
                    e.Node.Parent.Name == "SpiritualityNode" || e.Node.Parent.Name == "SacredArchitectureNode")
                {
                    this.OpenDocumentView(e);
                }
                else if (e.Node.Parent.Name == "DailyDevotionsNode")
                {
                    // Devotions children carry one of three kinds of string tag: an address, a
                    // file path inside the Devotions folder, or the CalendarObject marker set in
                    // the designer. The tests below run in that order.
                    var tag = e.Node.Tag as string;
                    if (tag.Contains("www"))
                    {
                        var pm = new PanelManager<WebPageWindow>(this.MdiParent, this.dockPanel);
                        var wpw = pm.OpenChildWindow(DockState.Document, true);
                        wpw.SetPage(tag);
                        wpw.Activate();
                    }
                    else if (tag.Contains("Devotions"))
                    {
                        this.OpenDocumentView(e);
                    }
                    else if (tag.Contains("CalendarObject"))
                    {
                        var pm = new PanelManager<CalendarDayWindow>(this.MdiParent, this.dockPanel);
                        pm.OpenChildWindow(DockState.Document, true);
                    }
                }
                else if (e.Node.Parent.Name == "MapsNode")
                {
                    // Unboxing relies on the KeyValuePair tag that InitMaps gives both the atlas
                    // entry and every map entry.
                    var d = (KeyValuePair<string, string>)e.Node.Tag;
                    // Map entries are told apart from the atlas entry by key text: map keys are
                    // image addresses containing the maps path, while the atlas key is the
                    // InteractiveAtlas marker.
                    if (d.Key.Contains("cbs/maps"))
                    {
                        var pm = new PanelManager<ImageViewWindow>(this.MdiParent, this.dockPanel);
                        var ig = pm.OpenChildWindow(DockState.Document, true);
                        ig.SetImage(d, LocalApplicationDirectory.Maps);
                    }
                    else if (d.Key.Contains("InteractiveAtlas"))
                    {
                        var pm = new PanelManager<AtlasWindow>(this.MdiParent, this.dockPanel);
                        pm.OpenChildWindow(DockState.Document, true);
                    }
                }
            }
            else if (e.Node.Level == 2)
            {
                // Favourite entries are matched on their direct parent because their grandparent
                // is the Videos node. Encyclopedia entries lie in subfolders, like the Church Fathers.
                if (e.Node.Parent.Parent.Name == "ChurchFathersNode" || e.Node.Parent.Parent.Name == "ApologeticsNode"
                    || e.Node.Parent.Parent.Name == "EncyclopediaNode" || e.Node.Parent.Name == "FavoriteVideoNode")
                {
                    this.OpenDocumentView(e);
                }
                else if (e.Node.Parent.Parent.Name == "ImagesNode")
                {
                    try
                    {
                        // Level-2 nodes under Images hold the BookLink set by InitImages; the null
                        // test skips any node whose tag is of another type.
                        var link = e.Node.Tag as BookLink;

                        if (link != null)
                        {
                            var pm = new PanelManager<WebPageWindow>(this.MdiParent, this.dockPanel);
                            var wp = pm.OpenChildWindow(DockState.Document, true);
                            wp.SetPageImage(link);
                            wp.Activate();
                        }
                    }
                    catch (Exception ex)
                    {
                        this.log.Write(MsgType.Exception, ex.Message, ex);
                    }
                }
                else if (e.Node.Parent.Parent.Name == "ScriptureNode")
                {
                    var node = e.Node;
                    if (node != null)
                    {
                        // Tag set by InitializeLibraryTab for each book under its library node.
                        var book = node.Tag as Book;
                        var pm = new PanelManager<VerseWindow>(this.MdiParent, this.dockPanel);
                        var vw = pm.OpenChildWindow(DockState.Document, true);
                        vw.GotoVerse(book.LibraryId, book.BookId, 1, 1, 0);
                        vw.Activate();
                    }
                }
                else if (e.Node.Parent.Name == "GloriaTVNode" || e.Node.Parent.Name == "VaticanNode" ||
                    e.Node.Parent.Name == "RomeReportsNode" || e.Node.Parent.Name == "EWTNNode" || e.Node.Parent.Name == "AzoicNode")
                {
                    try
                    {
                        // Video nodes hold the RSS item element itself, tagged in RequestRssFeed,
                        // so title and link are read straight from it.
                        var xmlFeed = e.Node.Tag as XElement;

                        var title = xmlFeed.Element("title").Value;
                        var address = xmlFeed.Element("link").Value;
                        var template = string.Empty;

                        if (address.ToLowerInvariant().Contains("gloria.tv"))
                        {
                            // For the first host the id is everything after the first '=': a link
                            // ending "?id=ab=1" gives "ab=1", because the count of 2 stops further
                            // splitting.
                            address = address.Split(new[] { '=' }, 2, StringSplitOptions.RemoveEmptyEntries)[1];
                            template = @".\Videos\videos-g.xslt";
                        }
                        else if (address.ToLowerInvariant().Contains("youtube.com"))
                        {
                            // For the second host the second piece between '?' and '&' is taken
                            // and its '=' turned into '/': "watch?v=XYZ&t=5" splits into "watch",
                            // "v=XYZ" and "t=5", giving "v/XYZ".
                            address = address.Split(new[] { '?', '&' }, StringSplitOptions.RemoveEmptyEntries)[1].Replace("=", @"/");
                            template = @".\Videos\videos-y.xslt";
                        }

                        // Workaround the -- char and other bad chars.
                        using (var sr = new StringReader(xmlFeed.ToString()))
                        {
                            var xmlIn = new XmlDocument();
                            // The element is reparsed into an XmlDocument so the transform gets an
                            // XPathNavigator over this single item.
                            xmlIn.Load(sr);

                            using (var sw = new StringWriter())
                            {
                                var xslt = new XslCompiledTransform();
                                // The stylesheet chosen by the host test above is read from disk
                                // on every double-click.
                                xslt.Load(template);
                                xslt.Transform(xmlIn.CreateNavigator(), new XsltArgumentList(), sw);

                                var pm = new PanelManager<WebPageWindow>(this.MdiParent, this.dockPanel);
                                var wpw = pm.OpenChildWindow(DockState.Document, true);
                                // The stylesheet output holds a literal {0} placeholder. Replace
                                // fills it instead of string.Format, so other braces in the
                                // generated HTML are not read as format items.
                                wpw.SetPageData(title, sw.ToString().Replace("{0}", address));
                                wpw.Activate();
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        this.log.Write(MsgType.Exception, ex.Message, ex);
                    }
                }
            }
        }

        /// <summary>
        /// Attach the culture refresh callback.
        /// </summary>
        private void BookLibrary_ParentChanged(object sender, EventArgs e)
        {
            // The dock form's ParentForm is the main window when docked; any other parent leaves
            // parentApp null and dockPanel as it was.
            this.parentApp = this.DockHandler.Form.ParentForm as ParentWindow;

            if (this.parentApp != null)
            {
                this.dockPanel = this.parentApp.dockPanel;
                // Registered here rather than in the constructor because the main window is only
                // known once the window has a parent.
                this.parentApp.AddCultureRefreshCallback(this.OnCultureRefreshCallback);
            }
        }

        /// <summary>
        /// Opens the document view.
        /// </summary>
        /// <param name="e">The <see cref="System.Windows.Forms.TreeNodeMouseClickEventArgs"/> instance containing the event data.</param>
        private void OpenDocumentView(TreeNodeMouseClickEventArgs e)
        {
            TreeNode selectedNode = e.Node;

            if (selectedNode != null)
            {
                // The tag is the file path set by InitLibraryFolder, InitLibraryFolderDeep or
                // InitVideoFavorites; a node with a non-string tag yields null here.
                var selectedFilename = selectedNode.Tag as string;

                var pm = new PanelManager<WebPageWindow>(this.MdiParent, this.dockPanel);
                var wp = pm.OpenChildWindow(DockState.Document, true);
                wp.SetDocument(selectedFilename);
                wp.Activate();
            }
        }

        /// <summary>
        /// Initializes the video favorites.
        /// </summary>
        private void InitVideoFavorites()
        {
            // Lists the saved pages relative to the working directory. The Favorites node must
            // already exist under Videos, which InitVideoRunWorkerCategoriesCompleted ensures by
            // inserting it first.
            var files = Directory.GetFiles(@".\Videos\Favorites", "*.htm", SearchOption.TopDirectoryOnly);

            this.treeDocumentLibrary.Nodes["VideosNode"].Nodes["FavoriteVideoNode"].Nodes.Clear();

            foreach (var path in files)
            {
                var name = Path.GetFileNameWithoutExtension(path);

                var newNode = new TreeNode();
                newNode.Checked = true;
                newNode.ImageIndex = 21;
                newNode.SelectedImageIndex = 21;
                newNode.Tag = path;
                newNode.Text = name;
                newNode.Name = name;
                newNode.ToolTipText = newNode.Text;
                // Only favorite nodes get this menu, whose open and delete items read the page
                // path from selectedNode's tag.
                newNode.ContextMenuStrip = this.contextVideoFavorites;

                this.treeDocumentLibrary.Nodes["VideosNode"].Nodes["FavoriteVideoNode"].Nodes.Add(newNode);
            }
        }

        /// <summary>
        /// Initializes the video RSS.
        /// </summary>
        private void InitVideoRss()
        {
            // Walks the category nodes. The Favorites node has no tag, so the XElement test below
            // passes over it.
            foreach (TreeNode node in this.treeDocumentLibrary.Nodes["VideosNode"].Nodes)
            {
                var xmlFeedNode = node.Tag as XElement;
                if (xmlFeedNode != null)
                {
                    // The category item's nodename names both the cache file and, through
                    // InitVideoAsync, the node its results go into: nodename "abc" gives
                    // ".\Videos\abc.xml" and later Nodes["abc"].
                    var feedName = xmlFeedNode.Element("nodename").Value;
                    var feedFile = string.Format(@".\Videos\{0}.xml", feedName);
                    var rssUrl = xmlFeedNode.Element("link").Value;

                    // Nodename comes from downloaded feed text, so a value that resolves outside
                    // the Videos folder, for example through ".." or a rooted path, is logged and
                    // skipped instead of used as a file target.
                    if (!IsPathInsideFolder(feedFile, @".\Videos"))
                    {
                        log.Write(MsgType.Warning, "Invalid video feed name {0}", feedName);
                        continue;
                    }

                    // Starts one background worker per category; the workers finish in any order
                    // and each fills only its own node.
                    this.InitVideoAsync(false, rssUrl, feedFile);
                }
            }
        }

        /// <summary>
        /// Determines whether the given path resolves to a location inside the folder.
        /// </summary>
        private static bool IsPathInsideFolder(string path, string folder)
        {
            try
            {
                // The folder gets exactly one trailing separator so that a sibling folder sharing
                // the prefix does not match. With folder C:\App\Videos, the path
                // C:\App\Videos2\x.xml fails because it does not begin with C:\App\Videos\.
                var fullFolder = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar)
                    + Path.DirectorySeparatorChar;
                // GetFullPath resolves relative parts against the working directory and folds ".."
                // segments, so ".\Videos\..\x.xml" becomes a path beside Videos and the test
                // returns false.
                var fullPath = Path.GetFullPath(path);

                // The comparison ignores case, matching the case-insensitive Windows paths used
                // throughout this window.
                return fullPath.StartsWith(fullFolder, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                // Paths that GetFullPath rejects, such as ones with invalid characters, count as
                // outside the folder.
                return false;
            }
        }

        /// <summary>
        /// Handles the completion event for the root node initialization.
        /// </summary>
        /// <remarks>
        /// This is a legacy implementation, as with newer version of WinForms this would
        /// make use of the built in fuctionality.
        /// </remarks>
        private void InitVideoRunWorkerCategoriesCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Cancelled means DoWork caught an exception, and reading e.Result would then throw.
            // The category nodes are therefore replaced only on success; otherwise they stay as
            // they were.
            if (!e.Cancelled)
            {
                lock (this.syncLock)
                {
                    var videoParams = (VideoParams)e.Result;

                    // Replaces every child, an earlier Favorites node included, with the category
                    // nodes built from the root feed.
                    this.treeDocumentLibrary.Nodes["VideosNode"].Nodes.Clear();
                    this.treeDocumentLibrary.Nodes["VideosNode"].Nodes.AddRange(videoParams.nodes);
                }
            }

            // This is a static always on at top node.
            var newNode = new TreeNode();
            newNode.Checked = true;
            newNode.ImageIndex = 27;
            newNode.SelectedImageIndex = 27;
            newNode.Text = "Favorites";
            newNode.Name = "FavoriteVideoNode";
            newNode.ToolTipText = newNode.Text;

            // Inserted before InitVideoFavorites runs, because that method looks the node up by
            // name and cannot add pages without it.
            this.treeDocumentLibrary.Nodes["VideosNode"].Nodes.Insert(0, newNode);

            // Favorites are loaded from disk synchronously on the UI thread; only the feeds are
            // downloaded in the background.
            this.InitVideoFavorites();

            // Starts the per-category downloads now that the category nodes exist for their
            // completion handlers to find by name.
            this.InitVideoRss();
        }

        /// <summary>
        /// Requests the RSS feed.
        /// </summary>
        private TreeNode[] RequestRssFeed(VideoParams parameters)
        {
            // Runs on the worker thread. Source is the feed address and target the local cache
            // file that is parsed below.
            var address = parameters.source;
            var path = parameters.target;

            var exists = File.Exists(path);
            var refresh = false;

            if (exists == true)
            {
                var fileInfo = new FileInfo(path);
                var hourRefresh = DateTime.UtcNow - fileInfo.CreationTimeUtc;
                // The cache counts as stale once its creation time is at least 24 hours old. A
                // file created 30 hours ago gives 30 ≥ 24 and is downloaded again; one created 5
                // hours ago is reused.
                refresh = hourRefresh.TotalHours >= 24;
            }

            // Download if need be.
            if (exists == false || (exists == true && refresh != false))
            {
                var dd = new DataDownload();
                var downloaded = dd.DownloadUrlData(address, path, true);

                // When the download reports failure, a "-old" copy beside the cache, if present,
                // is copied over the target so there is still something to parse. With neither
                // file, File.OpenRead below throws and DoWork marks the run cancelled.
                if (downloaded == false && File.Exists(path + "-old"))
                {
                    File.Copy(path + "-old", path, true);
                }
            }

            using (var stream = File.OpenRead(path))
            {
                // DTDs are skipped and no resolver is set, so the reader fetches no external
                // entities or documents named in the feed.
                var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null };
                using (var reader = XmlReader.Create(stream, settings))
                {
                    var xml = XDocument.Load(reader);
                    // Only rss/channel/item elements become nodes. An item without a title, or a
                    // root item without nodename, throws on .Value and cancels the whole run.
                    var feedNodes = from rss in xml.Elements("rss")
                                    from channel in rss.Elements("channel")
                                    from item in channel.Elements("item")
                                    select new TreeNode()
                                    {
                                        // A root run builds category nodes: image 26, named by
                                        // nodename so later lookups find them, and no context
                                        // menu. A feed run builds video nodes named by title and
                                        // given the add, open and refresh menu.
                                        SelectedImageIndex = (parameters.isRoot == true ? 26 : 21),
                                        ImageIndex = (parameters.isRoot == true ? 26 : 21),
                                        Checked = true,
                                        Text = item.Element("title").Value,
                                        ToolTipText = item.Element("title").Value,

                                        Name = (parameters.isRoot == true ? item.Element("nodename").Value : item.Element("title").Value),
                                        Tag = item,

                                        ContextMenuStrip = (parameters.isRoot == true ? null : contextVideoRssMenu)
                                    };

                    // ToArray evaluates the deferred query here on the worker thread, so the UI
                    // thread receives nodes that are already built.
                    return feedNodes.ToArray();
                }
            }
        }

        /// <summary>
        /// Initializes node asynchronously for the given worker thread.
        /// </summary>
        private void InitVideoAsync(bool root, string rssUrl, string feedFile)
        {
            // Initialize the background worker to load the video feed.
            var bckWorker = new BackgroundWorker();
            // No progress is reported. Nothing in this window calls CancelAsync, so Cancelled only
            // arises from DoWork setting e.Cancel.
            bckWorker.WorkerReportsProgress = false;
            bckWorker.WorkerSupportsCancellation = true;

            // Add the event handler for the DoWork event.
            bckWorker.DoWork += new DoWorkEventHandler(InitVideoThreadDoWork);

            // The flag picks the completion handler: a root run rebuilds the category level, and a
            // feed run fills one category node.
            if (root == false)
            {
                // Add the event handler for the RunWorkerCompleted event.
                bckWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(InitVideoRunWorkerCompleted);
            }
            else
            {   // Root
                // Add the event handler for the RunWorkerCompleted event.
                bckWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(InitVideoRunWorkerCategoriesCompleted);
            }

            // nodeName is the cache file name without extension, the same key under which the
            // category node was named from its nodename.
            var videoParams = new VideoParams
            {
                nodeName = Path.GetFileNameWithoutExtension(feedFile),
                source = rssUrl,
                target = feedFile,
                isRoot = root,
            };

            // Start loading the video feed.
            bckWorker.RunWorkerAsync(videoParams);
        }

        /// <summary>
        /// Handles the thread work method.
        /// </summary>
        private void InitVideoThreadDoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // VideoParams is a struct, so unboxing copies it. The copy gets its nodes and is
                // boxed back into e.Result, which is what the completion handlers read.
                var parameters = (VideoParams)e.Argument;
                parameters.nodes = this.RequestRssFeed(parameters);
                e.Result = parameters;
            }
            catch
            {
                // Any exception from download, file access or parsing becomes a cancelled run, so
                // the completion handlers skip e.Result and nothing is logged.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Handles the completion event of the thread work method.
        /// </summary>
        private void InitVideoRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (!e.Cancelled)
            {
                lock (this.syncLock)
                {
                    var videoParams = (VideoParams)e.Result;

                    // The category node's old video nodes are swapped for the fresh list, while
                    // the category node keeps its own tag and name.
                    this.treeDocumentLibrary.Nodes["VideosNode"].Nodes[videoParams.nodeName].Nodes.Clear();
                    this.treeDocumentLibrary.Nodes["VideosNode"].Nodes[videoParams.nodeName].Nodes.AddRange(videoParams.nodes);
                }
            }
        }

        /// <summary>
        /// Initializes the library folder.
        /// </summary>
        /// <param name="folderName">Name of the folder.</param>
        /// <param name="nodeName">Name of the node.</param>
        /// <param name="toolTip">The tool tip.</param>
        /// <param name="imageIndex">Index of the image.</param>
        /// <param name="sort">Custom sorting.</param>
        private void InitLibraryFolder(string folderName, string nodeName, string toolTip = "",
            int imageIndex = 15, IComparer<string> sort = null)
        {
            var directory = folderName;

            // Existence is checked relative to the working directory; a missing folder removes the
            // whole category node from the tree and logs a warning.
            if (!Directory.Exists(string.Format(CultureInfo.CurrentCulture, @".\{0}", directory)))
            {
                if (this.treeDocumentLibrary.Nodes.ContainsKey(nodeName))
                {
                    this.treeDocumentLibrary.Nodes[nodeName].Remove();
                }

                log.Write(MsgType.Warning, "Missing {0} directory", directory);
                return;
            }

            try
            {
                // Only .htm files directly inside the folder are listed. Subfolders are ignored
                // here and handled by InitLibraryFolderDeep for the categories that call it.
                var files = Directory.GetFiles(Path.Combine(this.installPath, folderName), "*.htm",
                    SearchOption.TopDirectoryOnly).ToList();

                this.treeDocumentLibrary.Nodes[nodeName].Nodes.Clear();

                // The comparer sorts full paths, so it receives the install path prefix as well as
                // the file name.
                if (sort != null)
                {
                    files.Sort(sort);
                }

                foreach (var path in files)
                {
                    var name = Path.GetFileNameWithoutExtension(path);

                    var newNode = new TreeNode();
                    newNode.Checked = true;
                    newNode.ImageIndex = imageIndex;
                    newNode.SelectedImageIndex = imageIndex;
                    // The full path kept as tag is what OpenDocumentView opens and what the
                    // Devotions branch recognises by its "Devotions" text.
                    newNode.Tag = path;
                    newNode.Text = name;
                    newNode.Name = name;
                    // An empty toolTip makes each node show its own file name; a non-empty one,
                    // like the Sacred Music credit, is shared by every file in the folder.
                    newNode.ToolTipText = (toolTip == string.Empty) ? newNode.Text : toolTip;

                    this.treeDocumentLibrary.Nodes[nodeName].Nodes.Add(newNode);
                }
            }
            catch (Exception ex)
            {
                // A failure after the existence check leaves the node holding whatever children
                // were added before it.
                log.Write(MsgType.Exception, "A fatal exception occured.", ex);
            }
        }

        /// <summary>
        /// Initializes the nested library folders.
        /// </summary>
        /// <param name="folderName">Name of the folder.</param>
        /// <param name="nodeName">Name of the node.</param>
        /// <param name="toolTip">The tool tip.</param>
        /// <param name="imageIndex">Index of the image.</param>
        private void InitLibraryFolderDeep(string folderName, string nodeName, string toolTip = "",
            int imageIndex = 15, IComparer<string> sort = null)
        {
            var directory = folderName;

            if (!Directory.Exists(string.Format(CultureInfo.CurrentCulture, @".\{0}", directory)))
            {
                if (this.treeDocumentLibrary.Nodes.ContainsKey(nodeName))
                {
                    this.treeDocumentLibrary.Nodes[nodeName].Remove();
                }

                log.Write(MsgType.Warning, "Missing {0} directory", directory);
                return;
            }

            try
            {
                // Lists only the immediate subfolders, relative to the working directory; .htm
                // files lying directly in the category folder are not shown.
                var folders = Directory.GetDirectories(@".\" + folderName, "*",
                    SearchOption.TopDirectoryOnly).ToList();

                this.treeDocumentLibrary.Nodes[nodeName].Nodes.Clear();

                if (sort != null)
                {
                    folders.Sort(sort);
                }

                foreach (var fld in folders)
                {
                    // GetFileName on a directory path gives its last segment:
                    // ".\ChurchFathers\Early" gives "Early", used below both as the node name and
                    // as the lookup key.
                    var folder = Path.GetFileName(fld);

                    var newParent = new TreeNode();
                    newParent.Checked = true;
                    newParent.ImageIndex = 0;
                    newParent.SelectedImageIndex = 1;
                    newParent.Tag = folder;
                    // Folder names containing "LibraryWindow" are treated as resource keys and
                    // shown translated; Name stays the raw folder name so the lookup below still
                    // matches.
                    newParent.Text = folder.Contains("LibraryWindow") ? resourceManager.GetString(folder) : folder;
                    newParent.Name = folder;
                    newParent.ToolTipText = newParent.Text;

                    this.treeDocumentLibrary.Nodes[nodeName].Nodes.Add(newParent);

                    var files = Directory.GetFiles(fld, "*.htm",
                        SearchOption.TopDirectoryOnly).ToList();

                    foreach (var path in files)
                    {
                        var name = Path.GetFileNameWithoutExtension(path);

                        var newChild = new TreeNode();
                        newChild.Checked = true;
                        newChild.ImageIndex = imageIndex;
                        newChild.SelectedImageIndex = imageIndex;
                        newChild.Tag = path;
                        newChild.Text = name;
                        newChild.Name = name;
                        newChild.ToolTipText = (toolTip == string.Empty) ? newChild.Text : toolTip;

                        // Looks up the parent by the folder name just added, so a file name that
                        // appears in two subfolders lands in each folder separately.
                        this.treeDocumentLibrary.Nodes[nodeName].Nodes[folder].Nodes.Add(newChild);
                    }
                }
            }
            catch (Exception ex)
            {
                log.Write(MsgType.Exception, "A fatal exception occured.", ex);
            }
        }

        /// <summary>
        /// Initializes the images.
        /// </summary>
        private void InitImages()
        {
            var directory = "Images";

            // Unlike the folder loaders, a missing Images folder leaves the Images node and its
            // old children in place.
            if (!Directory.Exists(string.Format(CultureInfo.CurrentCulture, @".\{0}", directory)))
            {
                log.Write(MsgType.Warning, "Missing {0} directory", directory);
                return;
            }

            var images = this.dal.GetBookLinkItems(null);

            this.treeDocumentLibrary.Nodes["ImagesNode"].Nodes.Clear();

            // Dynamic
            images.Select(n => n.BookId).Distinct().ToList().ForEach(x =>
                {
                    // The displayed book name is taken from the long-name list at the position
                    // given by the current naming scheme setting.
                    string bookName = EvveliaDefinitions.Instance.GetBookInformationById(x).LongNameList[(int)appSettings.BookNamingScheme];

                    var newNode = new TreeNode();
                    newNode.Checked = true;
                    newNode.ImageIndex = 0;
                    newNode.SelectedImageIndex = 1;
                    newNode.Tag = x.ToString();
                    newNode.Text = bookName;
                    newNode.Name = x.ToString();
                    newNode.ToolTipText = newNode.Text;

                    this.treeDocumentLibrary.Nodes["ImagesNode"].Nodes.Add(newNode);
                });

            foreach (BookLink book in images)
            {
                var newNode = new TreeNode();
                newNode.Checked = true;
                newNode.ImageIndex = 14;
                newNode.SelectedImageIndex = 14;
                newNode.Tag = book;

                // Range is the verse count. Range 1 gives "Title (3:16)", and Range 3 from verse
                // 16 gives "Title (3:16-18)" because 16 + 3 - 1 = 18; Range 0 or less also takes
                // the single-verse form.
                if (book.Range <= 1)
                {
                    newNode.Text = string.Format("{0} ({1}:{2})", book.Title, book.ChapterId, book.VerseId);
                }
                else
                {
                    newNode.Text = string.Format("{0} ({1}:{2}-{3})", book.Title, book.ChapterId, book.VerseId, book.VerseId + book.Range - 1);
                }

                newNode.Name = book.Title;
                newNode.ToolTipText = newNode.Text;

                this.treeDocumentLibrary.Nodes["ImagesNode"].Nodes[book.BookId.ToString()].Nodes.Add(newNode);
            }
        }

        /// <summary>
        /// Initializes the maps.
        /// </summary>
        private void InitMaps()
        {
            var directory = "Maps";

            // A missing Maps folder leaves the designer's Maps node and its atlas entry as they
            // are.
            if (!Directory.Exists(string.Format(CultureInfo.CurrentCulture, @".\{0}", directory)))
            {
                log.Write(MsgType.Warning, "Missing {0} directory", directory);
                return;
            }

            // Keys are image addresses containing the maps path that the double-click handler
            // tests for; values are the titles shown in the tree.
            var maps = new Dictionary<string, string>()
            {
                {"http://www.cbs-media.example/cbs/maps/Palestine1250BC.png",  "1500 B.C. - 1250 B.C. Palestine before Israel"},
                {"http://www.cbs-media.example/cbs/maps/Egypt1450BC.png", "1450 B.C. Egyptian Empire (Amenhotep II)"},
                {"http://www.cbs-media.example/cbs/maps/IsraelSaul1020BC.png", "1020 B.C. Palestine (In the Time of Saul)"},
                {"http://www.cbs-media.example/cbs/maps/IsraelDavid1000BC.png", "1000 B.C. Palestine (Under David and Solomon)"},
                {"http://www.cbs-media.example/cbs/maps/Babylon560BC.png", "560 B.C. Babylonian Empire (Chaldean Era)"},
                {"http://www.cbs-media.example/cbs/maps/Persian525BC.png", "525 B.C. Persian Empire"},
                {"http://www.cbs-media.example/cbs/maps/AlexGreat325BC.png", "325 B.C. Macedonian Empire (Alexander the Great)"},
                {"http://www.cbs-media.example/cbs/maps/PalestineHerod30BC.png", "31 B.C. - 4 B.C. Palestine During the Time of Herod"},
                {"http://www.cbs-media.example/cbs/maps/PalestineChrist27AD.png", "4 B.C. - 27 A.D. Palestine During the Time of Christ"},
                {"http://www.cbs-media.example/cbs/maps/DeadSea.png", "30 A.D. Dead Sea (Local Environs)"},
                {"http://www.cbs-media.example/cbs/maps/AncientTrade.png", "30 A.D. Ancient Trade Routes (To Palestine)"},
                {"http://www.cbs-media.example/cbs/maps/ChristianExpand.png", "33 A.D. - 1400 A.D. Christian Expansion"},
                {"http://www.cbs-media.example/cbs/maps/StPaulJourneys.png", "40 A.D. St. Pauls Travels"},
                {"http://www.cbs-media.example/cbs/maps/Roman200AD.png", "200 A.D. Roman Empire"},
                {"http://www.cbs-media.example/cbs/maps/EuropeCrusades.png", "1095 A.D. - 1201 A.D. Crusades (Europe and the Near East)"},
            };

            this.treeDocumentLibrary.Nodes["MapsNode"].Nodes.Clear();

            // The atlas entry is rebuilt with a KeyValuePair tag so that the double-click
            // handler's unboxing of map tags also works for it.
            var map = new KeyValuePair<string, string>("InteractiveAtlas",  "Interactive Atlas");
            var newNode = new TreeNode();
            newNode.ImageIndex = 25;
            newNode.Name = "AtlasWindowNode";
            newNode.SelectedImageIndex = 25;
            newNode.Tag = map;
            newNode.Text = map.Value;

            // Index 0 keeps the atlas above the map entries added next.
            this.treeDocumentLibrary.Nodes["MapsNode"].Nodes.Insert(0, newNode);

            foreach (var pair in maps)
            {
                var address = pair.Key;

                var newChild = new TreeNode();
                newChild.Checked = true;
                newChild.ImageIndex = 24;
                // Name is the address, which is unique because the addresses are the dictionary's
                // keys.
                newChild.Name = address;
                newChild.SelectedImageIndex = 24;
                newChild.Tag = pair;
                newChild.Text = pair.Value;
                newChild.ToolTipText = newChild.Text;

                this.treeDocumentLibrary.Nodes["MapsNode"].Nodes.Add(newChild);
            }
        }

        /// <summary>
        /// Handles the Click event of the addFavoriteMenuItem control.
        /// </summary>
        private void addFavoriteMenuItem_Click(object sender, EventArgs e)
        {
            // selectedNode was set by the mouse-down that opened the context menu on a video node.
            if (this.selectedNode != null)
            {
                try
                {
                    // A direct cast, so a node whose tag is not an XElement throws here and the
                    // exception is logged.
                    var feedNode = (XElement)this.selectedNode.Tag;

                    var title = feedNode.Element("title").Value;
                    var address = feedNode.Element("link").Value;
                    var template = string.Empty;

                    if (address.ToLowerInvariant().Contains("gloria.tv"))
                    {
                        address = address.Split(new[] { '=' }, 2, StringSplitOptions.RemoveEmptyEntries)[1];
                        template = @".\Videos\videos-g.xslt";
                    }
                    else if (address.ToLowerInvariant().Contains("youtube.com"))
                    {
                        address = address.Split(new[] { '?', '&' }, StringSplitOptions.RemoveEmptyEntries)[1].Replace("=", @"/");
                        template = @".\Videos\videos-y.xslt";
                    }

                    // Workaround the -- char and other bad chars.
                    using (var sr = new StringReader(feedNode.ToString()))
                    {
                        var xmlIn = new XmlDocument();
                        xmlIn.Load(sr);

                        using (var sw = new StringWriter())
                        {
                            var xslt = new XslCompiledTransform();
                            xslt.Load(template);
                            xslt.Transform(xmlIn.CreateNavigator(), new XsltArgumentList(), sw);

                            var cleanName = Evvelia.Common.Utility.Formatting.MakeValidFileName(title);
                            // The title is reduced to a valid file name; an existing favorite with
                            // the same cleaned title is overwritten by WriteAllText.
                            var path = string.Format(CultureInfo.CurrentCulture, @".\Videos\Favorites\{0}.htm", cleanName);

                            // The page is stored with the video id already substituted, so opening
                            // a favorite later needs neither the feed nor the stylesheet.
                            File.WriteAllText(path, sw.ToString().Replace("{0}", address), Encoding.UTF8);
                        }
                    }

                    // Reloads the list so the new page shows under Favorites.
                    this.InitVideoFavorites();
                }
                catch (Exception ex)
                {
                    this.log.Write(MsgType.Exception, ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Handles the Click event of the refreshMenuItem control.
        /// </summary>
        private void refreshMenuItem_Click(object sender, System.EventArgs e)
        {
            // Requests every category feed again; RequestRssFeed reuses cached files younger than
            // 24 hours instead of downloading them.
            this.InitVideoRss();
        }

        /// <summary>
        /// Handles the Click event of the openToolStripMenuItem control.
        /// </summary>
        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.selectedNode != null)
            {
                try
                {
                    // Same extraction, transform and {0} substitution as the feed branch of the
                    // double-click handler, but for the right-clicked node and without saving a
                    // file.
                    var feedNode = (XElement)this.selectedNode.Tag;

                    var title = feedNode.Element("title").Value;
                    var address = feedNode.Element("link").Value;
                    var template = string.Empty;

                    if (address.ToLowerInvariant().Contains("gloria.tv"))
                    {
                        address = address.Split(new[] { '=' }, 2, StringSplitOptions.RemoveEmptyEntries)[1];
                        template = @".\Videos\videos-g.xslt";
                    }
                    else if (address.ToLowerInvariant().Contains("youtube.com"))
                    {
                        address = address.Split(new[] { '?', '&' }, StringSplitOptions.RemoveEmptyEntries)[1].Replace("=", @"/");
                        template = @".\Videos\videos-y.xslt";
                    }

                    // Workaround the -- char and other bad chars.
                    using (var sr = new StringReader(feedNode.ToString()))
                    {
                        var xmlIn = new XmlDocument();
                        xmlIn.Load(sr);

                        using (var sw = new StringWriter())
                        {
                            var xslt = new XslCompiledTransform();
                            xslt.Load(template);
                            xslt.Transform(xmlIn.CreateNavigator(), new XsltArgumentList(), sw);

                            var pm = new PanelManager<WebPageWindow>(this.MdiParent, this.dockPanel);
                            var wpw = pm.OpenChildWindow(DockState.Document, true);
                            wpw.SetPageData(title, sw.ToString().Replace("{0}", address));
                            wpw.Activate();
                        }
                    }
                }
                catch (Exception ex)
                {
                    this.log.Write(MsgType.Exception, ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Handles the Click event of the openToolStripMenuItem control.
        /// </summary>
        private void openToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (this.selectedNode != null)
            {
                try
                {
                    // Favorite nodes hold the saved page path set in InitVideoFavorites.
                    var path = this.selectedNode.Tag.ToString();

                    var pm = new PanelManager<WebPageWindow>(this.MdiParent, this.dockPanel);
                    var wp = pm.OpenChildWindow(DockState.Document, true);
                    wp.SetDocument(path);
                    wp.Activate();
                }
                catch (Exception ex)
                {
                    this.log.Write(MsgType.Exception, ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Handles the Click event of the deleteToolStripMenuItem control.
        /// </summary>
        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.selectedNode != null)
            {
                try
                {
                    // The path comes from the favorite node's tag, as set by InitVideoFavorites.
                    var path = this.selectedNode.Tag.ToString();

                    // Only delete files in the Video directory.
                    if (File.Exists(path) && path.Contains(@"Videos\"))
                    {
                        File.Delete(path);
                    }

                    // Reloads the list so the node of a removed file disappears.
                    this.InitVideoFavorites();
                }
                catch (Exception ex)
                {
                    this.log.Write(MsgType.Exception, ex.Message, ex);
                }
            }
        }

        /// <summary>
        /// Catches the select node event.
        /// </summary>
        private void DocumentLibraryTreeView_MouseDown(object sender, MouseEventArgs e)
        {
            // Handles every button, so right-clicking a node records it before its context menu
            // opens; clicking empty space records null.
            this.selectedNode = this.treeDocumentLibrary.GetNodeAt(e.X, e.Y);
        }

        #endregion Event Methods

        #region Callbacks

        /// <summary>
        /// Refreshes the data.
        /// </summary>
        /// <param name="refreshType">Type of the refresh.</param>
        public void RefreshData(RefreshWindowType refreshType)
        {
            // Other refresh types are ignored; a library refresh rebuilds only the Images subtree
            // from data access.
            if (refreshType == RefreshWindowType.Library)
            {
                this.InitImages();
            }
        }

        /// <summary>
        /// Remove the AppSettings refresh callback.
        /// </summary>
        private void BookLibrary_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Pairs with the registration in the constructor, so the settings singleton stops
            // calling into a closed window.
            this.appSettings.RemoveRefreshCallback(RefreshData);

            if (this.parentApp != null)
            {
                // parentApp is set only when BookLibrary_ParentChanged found a ParentWindow, which
                // is also the only case in which the callback was registered.
                this.parentApp.RemoveCultureRefreshCallback(this.OnCultureRefreshCallback);
            }
        }

        /// <summary>
        /// A callback method to refresh the culture for the window.
        /// </summary>
        public void OnCultureRefreshCallback(string culture)
        {
            try
            {
                // The UI culture accepts a neutral name for resource lookup, while CurrentCulture
                // needs a specific culture for formatting, so CreateSpecificCulture turns "fr"
                // into a specific culture such as "fr-FR".
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(culture);
                System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.CreateSpecificCulture(culture);

                // Translate the nodes
                this.treeDocumentLibrary.Nodes["ScriptureNode"].Text = resourceManager.GetString("LibraryWindowScriptureNode");
                this.treeDocumentLibrary.Nodes["LiturgyNode"].Text = resourceManager.GetString("LibraryWindowLiturgyNode");
                this.treeDocumentLibrary.Nodes["CatechismNode"].Text = resourceManager.GetString("LibraryWindowCatechismNode");
                this.treeDocumentLibrary.Nodes["ApologeticsNode"].Text = resourceManager.GetString("LibraryWindowApologeticsNode");
                this.treeDocumentLibrary.Nodes["CouncilsNode"].Text = resourceManager.GetString("LibraryWindowCouncilsNode");
                this.treeDocumentLibrary.Nodes["EncyclicalsNode"].Text = resourceManager.GetString("LibraryWindowEncyclicalsNode");
                this.treeDocumentLibrary.Nodes["ChurchFathersNode"].Text = resourceManager.GetString("LibraryWindowChurchFathersNode");
                this.treeDocumentLibrary.Nodes["PrayersNode"].Text = resourceManager.GetString("LibraryWindowPrayersNode");
                this.treeDocumentLibrary.Nodes["DailyDevotionsNode"].Text = resourceManager.GetString("LibraryWindowDailyDevotionsNode");
                this.treeDocumentLibrary.Nodes["SacredMusicNode"].Text = resourceManager.GetString("LibraryWindowSacredMusicNode");
                this.treeDocumentLibrary.Nodes["MapsNode"].Nodes["AtlasWindowNode"].Text = resourceManager.GetString("LibraryWindowAtlasWindowNode");
                this.treeDocumentLibrary.Nodes["MapsNode"].Text = resourceManager.GetString("LibraryWindowMapsNode");
                this.treeDocumentLibrary.Nodes["VideosNode"].Text = resourceManager.GetString("LibraryWindowVideosNode");
                this.treeDocumentLibrary.Nodes["ImagesNode"].Text = resourceManager.GetString("LibraryWindowImagesNode");
                this.treeDocumentLibrary.Nodes["CanonLawNode"].Text = resourceManager.GetString("LibraryWindowCanonLawNode");
                this.treeDocumentLibrary.Nodes["SpiritualityNode"].Text = resourceManager.GetString("LibraryWindowSpiritualityNode");
                this.treeDocumentLibrary.Nodes["SacredArchitectureNode"].Text = resourceManager.GetString("LibraryWindowSacredArchitectureNode");

                // Context menu
                this.contextOpenFavorite.Text = resourceManager.GetString("LibraryWindowOpenVideo");
                // Both open items, the favorite one and the feed one, use the same resource
                // string.
                this.contextDeleteVideo.Text = resourceManager.GetString("LibraryWindowDeleteVideo");

                this.contextAddFavorite.Text = resourceManager.GetString("LibraryWindowAddFavorite");
                this.contextOpenVideo.Text = resourceManager.GetString("LibraryWindowOpenVideo");
                this.contextRefreshFeed.Text = resourceManager.GetString("LibraryWindowRefreshFeed");

                this.buttonLibraryRefresh.Text = resourceManager.GetString("LibraryWindowLibraryRefresh");
                
                this.TabText = resourceManager.GetString("LibraryWindowTitle");
                // The window caption follows the translated tab text.
                this.Text = this.TabText;

                // Rebuilds every subtree after translation, so folder names mapped through
                // resources in InitLibraryFolderDeep appear in the new culture.
                this.InitializeLibraryWindow();
            }
            catch (Exception ex)
            {
                this.log.Write(MsgType.Exception, ex.Message, ex);
            }
        }

        #endregion Callbacks

        #region Structures

        /// <summary>
        /// Container for the video parameters.
        /// </summary>
        internal struct VideoParams
        {
            /// <summary>
            /// Filled on the worker thread with the nodes built from the feed; null until DoWork
            /// succeeds.
            /// </summary>
            public TreeNode[] nodes;
            /// <summary>
            /// Key of the category node that a feed run fills, taken from the cache file name.
            /// </summary>
            public string nodeName;
            /// <summary>
            /// Feed address passed to the download.
            /// </summary>
            public string source;
            /// <summary>
            /// Local cache file the feed is downloaded to and parsed from.
            /// </summary>
            public string target;
            /// <summary>
            /// Selects how nodes are built in RequestRssFeed and which completion handler
            /// InitVideoAsync attaches.
            /// </summary>
            public bool isRoot;
        }

        #endregion Structures
    }
}
