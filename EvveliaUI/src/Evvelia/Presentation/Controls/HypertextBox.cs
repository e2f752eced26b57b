using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Evvelia.Presentation.Dialogs;
using HtmlAgilityPack;

namespace Evvelia.Presentation.Controls
{
    /// <summary>
    /// The program's HTML view and editor. It parses its HTML and shows the body's text with the
    /// formatting of the common tags (bold, italic, underline, font colour and size, headings,
    /// paragraphs, lists, links) in a rich text box; each image shows as a coloured mark. Every
    /// element keeps the span of text it shows, so a point gives back the element under it. It needs
    /// no browser engine.
    /// </summary>
    public class HypertextBox : UserControl
    {
        #region Private Fields

        private static readonly float[] FontSizePoints = { 0F, 7.5F, 10F, 12F, 13.5F, 18F, 24F, 36F };
        private readonly RichTextBox view;
        private readonly ToolStrip editBar;
        private readonly Timer tickTimer;
        private readonly HtmlDocument document;
        private readonly PrintDocument printDocument;
        private readonly List<HtmlElement> shown = new List<HtmlElement>();
        private readonly Dictionary<string, Font> fonts = new Dictionary<string, Font>();
        private HtmlAgilityPack.HtmlDocument parsed = new HtmlAgilityPack.HtmlDocument();
        private string documentText = string.Empty;
        private Uri baseUri;
        private ReadyState readyState = ReadyState.Uninitialized;
        private bool editMode;
        private bool editDocument = true;
        private bool hyperScrollEnabled = true;
        private string fontName;
        private FontSize fontSize = FontSize.NA;
        private Color editorBackColor = SystemColors.Window;
        private Color editorForeColor = SystemColors.WindowText;
        private HtmlElement hoverElement;
        private int mouseCharIndex;
        private string printText;
        private int printOffset;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="HypertextBox"/> class
        /// </summary>
        public HypertextBox()
        {
            this.document = new HtmlDocument(this);

            this.view = new RichTextBox();
            this.view.Dock = DockStyle.Fill;
            this.view.BorderStyle = BorderStyle.None;
            this.view.ReadOnly = true;
            this.view.BackColor = SystemColors.Window;
            this.view.DetectUrls = false;
            this.view.HideSelection = false;
            this.view.ScrollBars = RichTextBoxScrollBars.Both;
            this.view.MouseDown += this.View_MouseDown;
            this.view.MouseUp += this.View_MouseUp;
            this.view.MouseMove += this.View_MouseMove;
            this.view.KeyDown += this.View_KeyDown;
            this.view.VScroll += this.View_VScroll;
            this.view.HandleCreated += this.View_HandleCreated;

            this.editBar = new ToolStrip();
            this.editBar.Dock = DockStyle.Top;
            this.editBar.GripStyle = ToolStripGripStyle.Hidden;
            this.editBar.Visible = false;
            this.editBar.Items.AddRange(new ToolStripItem[]
            {
                this.EditButton("Cut", delegate { this.Cut(); }),
                this.EditButton("Copy", delegate { this.Copy(); }),
                this.EditButton("Paste", delegate { this.Paste(); }),
                new ToolStripSeparator(),
                this.EditButton("B", delegate { this.ToggleStyle(FontStyle.Bold); }),
                this.EditButton("I", delegate { this.ToggleStyle(FontStyle.Italic); }),
                this.EditButton("U", delegate { this.ToggleStyle(FontStyle.Underline); }),
                new ToolStripSeparator(),
                this.EditButton("\u00B6", delegate { this.InsertParagraph(); }),
                this.EditButton("\u21B5", delegate { this.InsertBreak(); }),
                new ToolStripSeparator(),
                this.EditButton("Select All", delegate { this.SelectAll(); })
            });

            this.Controls.Add(this.view);
            this.Controls.Add(this.editBar);

            this.tickTimer = new Timer();
            this.tickTimer.Interval = 250;
            this.tickTimer.Tick += this.TickTimer_Tick;

            this.printDocument = new PrintDocument();
            this.printDocument.BeginPrint += this.PrintDocument_BeginPrint;
            this.printDocument.PrintPage += this.PrintDocument_PrintPage;

            this.DocumentText = string.Empty;
        }

        #endregion

        #region Public Events

        /// <summary>
        /// Raised every 250 ms while the box exists, for the owner to update its editor buttons.
        /// </summary>
        public event TickCallbackEventHandler Tick;

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets whether a click on a link loads the linked page into the box.
        /// </summary>
        [DefaultValue(true)]
        public bool AllowNavigation { get; set; } = true;

        /// <summary>
        /// Gets or sets the HTML of the whole document. Setting it loads the document at once, so
        /// ReadyState is Complete afterwards.
        /// </summary>
        public string DocumentText
        {
            get
            {
                if (this.view.Modified)
                {
                    return "<html><head></head><body>" + this.EditedHtml() + "</body></html>";
                }

                return this.documentText;
            }

            set
            {
                this.baseUri = null;
                this.Load(value);
            }
        }

        /// <summary>
        /// Gets or sets the HTML inside the body.
        /// </summary>
        public string BodyHtml
        {
            get
            {
                if (this.view.Modified)
                {
                    return this.EditedHtml();
                }

                return this.document.Body.Node.InnerHtml;
            }

            set
            {
                if (value == null)
                {
                    return;
                }

                HtmlNode body = this.parsed.DocumentNode.SelectSingleNode("//body");
                if (body == null)
                {
                    this.Load(value);
                }
                else
                {
                    body.InnerHtml = value;
                    this.Load(this.parsed.DocumentNode.OuterHtml);
                }
            }
        }

        /// <summary>
        /// Gets or sets the text of the body as shown.
        /// </summary>
        public string BodyText
        {
            get
            {
                return this.view.Text;
            }

            set
            {
                if (value != null)
                {
                    this.BodyHtml = WebUtility.HtmlEncode(value).Replace("\n", "<br>");
                }
            }
        }

        /// <summary>
        /// Gets the document, the same object for every load.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public HtmlDocument Document
        {
            get { return this.document; }
        }

        /// <summary>
        /// Gets how far the document has loaded.
        /// </summary>
        [Browsable(false)]
        public ReadyState ReadyState
        {
            get { return this.readyState; }
        }

        /// <summary>
        /// Gets or sets the context menu shown on a right click.
        /// </summary>
        public ContextMenuStrip CustomContextMenu
        {
            get { return this.view.ContextMenuStrip; }
            set { this.view.ContextMenuStrip = value; }
        }

        /// <summary>
        /// Gets or sets whether the text runs right to left.
        /// </summary>
        public bool DrawRightToLeft
        {
            get { return this.view.RightToLeft == RightToLeft.Yes; }
            set { this.view.RightToLeft = value ? RightToLeft.Yes : RightToLeft.No; }
        }

        /// <summary>
        /// Gets or sets whether the box is an editor (with the editor's colours); the document can
        /// be changed while EditDocument is also set.
        /// </summary>
        public bool EditMode
        {
            get
            {
                return this.editMode;
            }

            set
            {
                this.editMode = value;
                this.ApplyMode();
            }
        }

        /// <summary>
        /// Gets or sets whether the document can be changed in edit mode.
        /// </summary>
        [Browsable(false)]
        [DefaultValue(true)]
        public bool EditDocument
        {
            get
            {
                return this.editDocument;
            }

            set
            {
                this.editDocument = value;
                this.ApplyMode();
            }
        }

        /// <summary>
        /// Gets the editor's tool bar (hidden until the owner shows it).
        /// </summary>
        [Browsable(false)]
        public ToolStrip EditBar
        {
            get { return this.editBar; }
        }

        /// <summary>
        /// Gets or sets the background colour in edit mode.
        /// </summary>
        public Color EditorBackColor
        {
            get
            {
                return this.editorBackColor;
            }

            set
            {
                this.editorBackColor = value;
                this.ApplyMode();
            }
        }

        /// <summary>
        /// Gets or sets the text colour in edit mode.
        /// </summary>
        public Color EditorForeColor
        {
            get
            {
                return this.editorForeColor;
            }

            set
            {
                this.editorForeColor = value;
                this.ApplyMode();
            }
        }

        /// <summary>
        /// Gets or sets the name of the base font; null takes the control's Font.
        /// </summary>
        public string FontName
        {
            get
            {
                return this.fontName;
            }

            set
            {
                this.fontName = value;
                this.Render();
            }
        }

        /// <summary>
        /// Gets or sets the HTML size of the base font; NA takes the control's Font.
        /// </summary>
        public FontSize FontSize
        {
            get
            {
                return this.fontSize;
            }

            set
            {
                this.fontSize = value;
                this.Render();
            }
        }

        /// <summary>
        /// Gets or sets whether the view has scroll bars.
        /// </summary>
        public bool HyperScrollEnabled
        {
            get
            {
                return this.hyperScrollEnabled;
            }

            set
            {
                this.hyperScrollEnabled = value;
                this.view.ScrollBars = value ? RichTextBoxScrollBars.Both : RichTextBoxScrollBars.None;
            }
        }

        /// <summary>
        /// Gets or sets the editor's word wrap setting. The view wraps long lines as a browser does
        /// (the pages keep a line whole with their own markup).
        /// </summary>
        public bool WordWrap { get; set; }

        #endregion

        #region Internal Properties

        /// <summary>
        /// Gets the parsed document.
        /// </summary>
        internal HtmlAgilityPack.HtmlDocument Parsed
        {
            get { return this.parsed; }
        }

        /// <summary>
        /// Gets the address of the loaded page; null for text set directly.
        /// </summary>
        internal Uri BaseUri
        {
            get { return this.baseUri; }
        }

        /// <summary>
        /// Gets or sets the selected text; setting replaces the selection while the document can be
        /// changed.
        /// </summary>
        internal string SelectedText
        {
            get
            {
                return this.view.SelectedText;
            }

            set
            {
                if (!this.view.ReadOnly)
                {
                    this.view.SelectedText = value ?? string.Empty;
                }
            }
        }

        /// <summary>
        /// Gets or sets how far the view is scrolled down, in pixels.
        /// </summary>
        internal int ScrollTop
        {
            get
            {
                return this.view.TextLength == 0 ? 0 : -this.view.GetPositionFromCharIndex(0).Y;
            }

            set
            {
                int current = this.ScrollTop;
                if (this.view.TextLength == 0 || value == current)
                {
                    return;
                }

                // The first line that starts at or below the wanted offset goes to the top.
                int low = 0;
                int high = this.view.GetLineFromCharIndex(this.view.TextLength);
                while (low < high)
                {
                    int middle = (low + high) / 2;
                    if (this.view.GetPositionFromCharIndex(this.view.GetFirstCharIndexFromLine(middle)).Y + current < value)
                    {
                        low = middle + 1;
                    }
                    else
                    {
                        high = middle;
                    }
                }

                this.ScrollToCharIndex(this.view.GetFirstCharIndexFromLine(low));
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Empties the document.
        /// </summary>
        public void Clear()
        {
            this.DocumentText = string.Empty;
        }

        /// <summary>
        /// Loads a page: a local file, or a web page fetched through the system's proxy setting. A
        /// page that cannot be had shows the reason.
        /// </summary>
        /// <param name="url">the page</param>
        public void Navigate(Uri url)
        {
            string html;
            try
            {
                if (url.IsFile)
                {
                    html = File.ReadAllText(url.LocalPath);
                }
                else
                {
                    using (WebClient client = new WebClient())
                    {
                        client.Encoding = Encoding.UTF8;
                        html = client.DownloadString(url);
                    }
                }
            }
            catch (Exception ex) when (ex is WebException || ex is IOException || ex is UnauthorizedAccessException || ex is NotSupportedException)
            {
                html = string.Format("<html><body><h3>{0}</h3><p>{1}</p></body></html>", WebUtility.HtmlEncode(url.ToString()), WebUtility.HtmlEncode(ex.Message));
            }

            this.DocumentText = html;
            this.baseUri = url;
        }

        /// <summary>
        /// Scrolls the element with the given id (a verse span) to the top.
        /// </summary>
        /// <param name="spanId">the id</param>
        public void ScrollToVerse(string spanId)
        {
            HtmlElement element = this.document.GetElementById(spanId);
            if (element != null)
            {
                this.ScrollToCharIndex(element.Start);
            }
        }

        /// <summary>
        /// Selects the given verse text: the occurrence at or before the last mouse press.
        /// </summary>
        /// <param name="verseText">the text</param>
        public void SelectVerseRightClick(string verseText)
        {
            if (string.IsNullOrEmpty(verseText))
            {
                return;
            }

            string text = this.view.Text;
            int best = -1;
            int found = text.IndexOf(verseText, StringComparison.Ordinal);
            while (found >= 0 && (best < 0 || found <= this.mouseCharIndex))
            {
                best = found;
                found = found + 1 < text.Length ? text.IndexOf(verseText, found + 1, StringComparison.Ordinal) : -1;
            }

            if (best >= 0)
            {
                this.view.Select(best, verseText.Length);
            }
        }

        /// <summary>
        /// Prints the text of the document.
        /// </summary>
        public void Print()
        {
            if (this.HasPrinter())
            {
                this.printDocument.Print();
            }
        }

        /// <summary>
        /// Shows the print preview of the document.
        /// </summary>
        public void PrintPreview()
        {
            if (!this.HasPrinter())
            {
                return;
            }

            using (PrintPreviewDialog dialog = new PrintPreviewDialog())
            {
                dialog.Document = this.printDocument;
                dialog.ShowDialog(this.FindForm());
            }
        }

        /// <summary>
        /// Copies the selection to the clipboard.
        /// </summary>
        public void Copy()
        {
            this.view.Copy();
        }

        /// <summary>
        /// Moves the selection to the clipboard.
        /// </summary>
        public void Cut()
        {
            this.view.Cut();
        }

        /// <summary>
        /// Pastes the clipboard's text.
        /// </summary>
        public void Paste()
        {
            if (!this.view.ReadOnly && Clipboard.ContainsText())
            {
                this.view.SelectedText = Clipboard.GetText();
            }
        }

        /// <summary>
        /// Selects the whole document.
        /// </summary>
        public void SelectAll()
        {
            this.view.SelectAll();
        }

        /// <summary>
        /// Undoes the last edit.
        /// </summary>
        public void Undo()
        {
            this.view.Undo();
        }

        /// <summary>
        /// Redoes the last undone edit.
        /// </summary>
        public void Redo()
        {
            this.view.Redo();
        }

        /// <summary>
        /// Gets whether there is an edit to undo.
        /// </summary>
        /// <returns>true if so</returns>
        public bool CanUndo()
        {
            return !this.view.ReadOnly && this.view.CanUndo;
        }

        /// <summary>
        /// Gets whether there is an undone edit to redo.
        /// </summary>
        /// <returns>true if so</returns>
        public bool CanRedo()
        {
            return !this.view.ReadOnly && this.view.CanRedo;
        }

        /// <summary>
        /// Gets whether a selection can be cut.
        /// </summary>
        /// <returns>true if so</returns>
        public bool CanCut()
        {
            return !this.view.ReadOnly && this.view.SelectionLength > 0;
        }

        /// <summary>
        /// Gets whether a selection can be copied.
        /// </summary>
        /// <returns>true if so</returns>
        public bool CanCopy()
        {
            return this.view.SelectionLength > 0;
        }

        /// <summary>
        /// Gets whether text can be pasted.
        /// </summary>
        /// <returns>true if so</returns>
        public bool CanPaste()
        {
            return !this.view.ReadOnly;
        }

        /// <summary>
        /// Inserts a line break at the caret.
        /// </summary>
        public void InsertBreak()
        {
            this.SelectedText = "\n";
        }

        /// <summary>
        /// Starts a new paragraph at the caret.
        /// </summary>
        public void InsertParagraph()
        {
            this.SelectedText = "\n\n";
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Gets the innermost element whose text lies under a point of the client area, or the body.
        /// </summary>
        /// <param name="point">the point</param>
        /// <returns>the element</returns>
        internal HtmlElement ElementFromPoint(Point point)
        {
            int index = this.CharIndexAt(point);
            if (index >= 0)
            {
                for (int i = this.shown.Count - 1; i >= 0; i--)
                {
                    if (this.shown[i].Start <= index && index < this.shown[i].End)
                    {
                        return this.shown[i];
                    }
                }
            }

            return this.document.Body;
        }

        /// <summary>
        /// Gets the text that an element shows.
        /// </summary>
        /// <param name="element">the element</param>
        /// <returns>the text</returns>
        internal string TextOf(HtmlElement element)
        {
            string text = this.view.Text;
            return element.End <= text.Length ? text.Substring(element.Start, element.End - element.Start) : string.Empty;
        }

        /// <summary>
        /// Selects the next occurrence of a text after the selection, from the top again at the end.
        /// </summary>
        /// <param name="text">the text</param>
        /// <param name="matchCase">whether the case must match</param>
        /// <returns>true if found</returns>
        internal bool FindNext(string text, bool matchCase)
        {
            if (string.IsNullOrEmpty(text))
            {
                return false;
            }

            string shownText = this.view.Text;
            StringComparison comparison = matchCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            int start = Math.Min(this.view.SelectionStart + this.view.SelectionLength, shownText.Length);
            int found = shownText.IndexOf(text, start, comparison);
            if (found < 0)
            {
                found = shownText.IndexOf(text, 0, comparison);
            }

            if (found >= 0)
            {
                this.view.Select(found, text.Length);
                this.view.ScrollToCaret();
            }

            return found >= 0;
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Starts the tick with the handle.
        /// </summary>
        /// <param name="e">Event arguments</param>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            this.tickTimer.Start();
        }

        /// <summary>
        /// Stops the tick with the handle.
        /// </summary>
        /// <param name="e">Event arguments</param>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            this.tickTimer.Stop();
            base.OnHandleDestroyed(e);
        }

        /// <summary>
        /// Shows the document again in the new font.
        /// </summary>
        /// <param name="e">Event arguments</param>
        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            this.Render();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.tickTimer.Dispose();
                this.printDocument.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Loading and rendering

        /// <summary>
        /// Parses and shows a document.
        /// </summary>
        /// <param name="html">the HTML</param>
        private void Load(string html)
        {
            this.readyState = ReadyState.Loading;
            this.documentText = html ?? string.Empty;
            this.parsed = new HtmlAgilityPack.HtmlDocument();
            this.parsed.LoadHtml(this.documentText);
            this.readyState = ReadyState.Loaded;
            this.Render();
            this.readyState = ReadyState.Complete;
        }

        /// <summary>
        /// Shows the parsed document: its text, then the formatting of each run of text.
        /// </summary>
        private void Render()
        {
            if (this.document == null)
            {
                return;
            }

            HtmlNode body = this.parsed.DocumentNode.SelectSingleNode("//body") ?? this.parsed.DocumentNode;
            this.document.Reset(body);
            this.shown.Clear();
            this.hoverElement = null;

            Font baseFont = this.BaseFont();
            TextStyle style = new TextStyle { Style = FontStyle.Regular, Color = this.view.ForeColor, Size = baseFont.SizeInPoints };
            StringBuilder text = new StringBuilder();
            List<KeyValuePair<int, TextStyle>> runs = new List<KeyValuePair<int, TextStyle>>();
            this.RenderNode(body, style, text, runs, false);

            this.view.SuspendLayout();
            bool readOnly = this.view.ReadOnly;
            this.view.ReadOnly = false;
            this.view.Font = baseFont;
            string shownText = text.ToString().TrimEnd('\n');
            this.view.Text = shownText;
            for (int i = 0; i < runs.Count; i++)
            {
                int start = runs[i].Key;
                int end = Math.Min(i + 1 < runs.Count ? runs[i + 1].Key : this.view.TextLength, this.view.TextLength);
                TextStyle run = runs[i].Value;
                while (end > start && shownText[end - 1] == '\n')
                {
                    end--;
                }

                if (end > start && (run.Style != style.Style || run.Color != style.Color || run.Size != style.Size))
                {
                    this.view.Select(start, end - start);
                    this.view.SelectionFont = this.FontOf(baseFont.Name, run.Size, run.Style);
                    this.view.SelectionColor = run.Color;
                }
            }

            this.view.Select(0, 0);
            this.view.ReadOnly = readOnly;
            this.view.ClearUndo();
            this.view.Modified = false;
            this.view.ResumeLayout();
        }

        /// <summary>
        /// Appends the text of a node and its children, and notes where each element's text lies.
        /// </summary>
        private void RenderNode(HtmlNode node, TextStyle style, StringBuilder text, List<KeyValuePair<int, TextStyle>> runs, bool pre)
        {
            if (node.NodeType == HtmlNodeType.Comment)
            {
                return;
            }

            if (node.NodeType == HtmlNodeType.Text)
            {
                string value = WebUtility.HtmlDecode(node.InnerText);
                if (!pre)
                {
                    value = Regex.Replace(value, @"\s+", " ");
                    if (text.Length == 0 || char.IsWhiteSpace(text[text.Length - 1]))
                    {
                        value = value.TrimStart(' ');
                    }
                }

                Append(text, runs, style, value);
                return;
            }

            string tag = node.Name.ToLowerInvariant();
            if (Regex.IsMatch(node.GetAttributeValue("style", string.Empty), @"font-weight\s*:\s*bold(er)?\b", RegexOptions.IgnoreCase))
            {
                style.Style |= FontStyle.Bold;
            }

            switch (tag)
            {
                case "head":
                case "title":
                case "style":
                case "script":
                case "meta":
                case "link":
                    return;
                case "b":
                case "strong":
                    style.Style |= FontStyle.Bold;
                    break;
                case "i":
                case "em":
                    style.Style |= FontStyle.Italic;
                    break;
                case "u":
                    style.Style |= FontStyle.Underline;
                    break;
                case "a":
                    if (node.Attributes["href"] != null)
                    {
                        style.Style |= FontStyle.Underline;
                        style.Color = Color.Blue;
                    }

                    break;
                case "font":
                    style.Color = ParseColor(node.GetAttributeValue("color", string.Empty), style.Color);
                    int size;
                    if (int.TryParse(node.GetAttributeValue("size", string.Empty).TrimStart('+'), out size) && size >= 1 && size <= 7)
                    {
                        style.Size = FontSizePoints[size];
                    }

                    break;
                case "h1":
                case "h2":
                case "h3":
                case "h4":
                case "h5":
                case "h6":
                    style.Style |= FontStyle.Bold;
                    style.Size = FontSizePoints[Math.Max(1, 7 - (tag[1] - '0'))];
                    break;
                case "pre":
                    pre = true;
                    break;
            }

            bool block = Regex.IsMatch(tag, "^(p|div|h[1-6]|ul|ol|li|table|tr|blockquote|pre|hr|center|dl|dt|dd|form)$");
            bool spaced = Regex.IsMatch(tag, "^(p|h[1-6]|ul|ol|table|blockquote|pre|hr)$");
            if (block)
            {
                EndLine(text, runs, style, spaced);
            }

            HtmlElement element = node.NodeType == HtmlNodeType.Element ? this.document.ElementOf(node) : null;
            if (element != null)
            {
                element.Start = text.Length;
                this.shown.Add(element);
            }

            switch (tag)
            {
                case "br":
                    Append(text, runs, style, "\n");
                    break;
                case "hr":
                    Append(text, runs, style, new string('\u2500', 40));
                    break;
                case "li":
                    // An ordered list's items are numbered by their place among its items.
                    int number = 1;
                    for (HtmlNode before = node.PreviousSibling; before != null; before = before.PreviousSibling)
                    {
                        number += string.Equals(before.Name, "li", StringComparison.OrdinalIgnoreCase) ? 1 : 0;
                    }

                    bool ordered = node.ParentNode != null && string.Equals(node.ParentNode.Name, "ol", StringComparison.OrdinalIgnoreCase);
                    Append(text, runs, style, ordered ? number + ". " : "\u2022 ");
                    break;
                case "td":
                case "th":
                    if (text.Length > 0 && text[text.Length - 1] != '\n')
                    {
                        Append(text, runs, style, "\t");
                    }

                    break;
                case "img":
                    TextStyle mark = style;
                    mark.Color = MarkColor(node.GetAttributeValue("src", string.Empty));
                    Append(text, runs, mark, "\u25CF");
                    Append(text, runs, style, node.GetAttributeValue("alt", string.Empty).Length > 0 ? " " + WebUtility.HtmlDecode(node.GetAttributeValue("alt", string.Empty)) : string.Empty);
                    break;
            }

            foreach (HtmlNode child in node.ChildNodes)
            {
                this.RenderNode(child, style, text, runs, pre);
            }

            if (element != null)
            {
                element.End = text.Length;
            }

            if (block)
            {
                EndLine(text, runs, style, spaced);
            }
        }

        /// <summary>
        /// Appends text in a style, starting a new run when the style changes.
        /// </summary>
        private static void Append(StringBuilder text, List<KeyValuePair<int, TextStyle>> runs, TextStyle style, string value)
        {
            if (value.Length == 0)
            {
                return;
            }

            if (runs.Count == 0 || !runs[runs.Count - 1].Value.Equals(style))
            {
                runs.Add(new KeyValuePair<int, TextStyle>(text.Length, style));
            }

            text.Append(value);
        }

        /// <summary>
        /// Ends the current line (and leaves a blank line) unless that is done already.
        /// </summary>
        private static void EndLine(StringBuilder text, List<KeyValuePair<int, TextStyle>> runs, TextStyle style, bool blankLine)
        {
            if (text.Length == 0)
            {
                return;
            }

            if (text[text.Length - 1] != '\n')
            {
                Append(text, runs, style, "\n");
            }

            if (blankLine && (text.Length < 2 || text[text.Length - 2] != '\n'))
            {
                Append(text, runs, style, "\n");
            }
        }

        /// <summary>
        /// Reads an HTML colour, keeping the given one when it cannot be read.
        /// </summary>
        private static Color ParseColor(string value, Color fallback)
        {
            try
            {
                return string.IsNullOrEmpty(value) ? fallback : ColorTranslator.FromHtml(value);
            }
            catch (Exception ex) when (ex is ArgumentException || ex is FormatException)
            {
                return fallback;
            }
        }

        /// <summary>
        /// Gets the colour of the mark that stands for an image, from the colour its file is named after.
        /// </summary>
        private static Color MarkColor(string source)
        {
            string name = Path.GetFileName(source ?? string.Empty).ToLowerInvariant();
            return name.Contains("green") ? Color.Green : name.Contains("red") ? Color.Red : name.Contains("blue") ? Color.Blue :
                name.Contains("yellow") ? Color.Goldenrod : Color.Gray;
        }

        /// <summary>
        /// Gets the base font: the control's Font, or FontName and FontSize when set.
        /// </summary>
        private Font BaseFont()
        {
            return this.FontOf(
                string.IsNullOrEmpty(this.fontName) ? this.Font.Name : this.fontName,
                this.fontSize == FontSize.NA ? this.Font.SizeInPoints : FontSizePoints[(int)this.fontSize],
                FontStyle.Regular);
        }

        /// <summary>
        /// Gets a font, made once for each name, size and style (the view keeps using them).
        /// </summary>
        private Font FontOf(string name, float size, FontStyle style)
        {
            string key = string.Format("{0}|{1}|{2}", name, size, style);
            Font font;
            if (!this.fonts.TryGetValue(key, out font))
            {
                font = new Font(name, size, style, GraphicsUnit.Point);
                this.fonts.Add(key, font);
            }

            return font;
        }

        /// <summary>
        /// Gets the HTML of the edited text: each run of bold, italic and underlined text in its
        /// tags, line ends as breaks.
        /// </summary>
        private string EditedHtml()
        {
            int selectionStart = this.view.SelectionStart;
            int selectionLength = this.view.SelectionLength;
            string text = this.view.Text;
            StringBuilder html = new StringBuilder();
            FontStyle current = FontStyle.Regular;
            for (int i = 0; i < text.Length; i++)
            {
                FontStyle style = FontStyle.Regular;
                if (text.Length < 20000)
                {
                    this.view.Select(i, 1);
                    style = this.view.SelectionFont == null ? FontStyle.Regular : this.view.SelectionFont.Style;
                }

                if (style != current)
                {
                    html.Append(StyleTags(current, true));
                    html.Append(StyleTags(style, false));
                    current = style;
                }

                html.Append(text[i] == '\n' ? "<br>" : WebUtility.HtmlEncode(text[i].ToString()));
            }

            html.Append(StyleTags(current, true));
            this.view.Select(selectionStart, selectionLength);
            return html.ToString();
        }

        /// <summary>
        /// Gets the opening or closing tags of a style.
        /// </summary>
        private static string StyleTags(FontStyle style, bool closing)
        {
            string tags = ((style & FontStyle.Bold) != 0 ? "b," : string.Empty) + ((style & FontStyle.Italic) != 0 ? "i," : string.Empty) + ((style & FontStyle.Underline) != 0 ? "u," : string.Empty);
            StringBuilder result = new StringBuilder();
            foreach (string tag in tags.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (closing)
                {
                    result.Insert(0, "</" + tag + ">");
                }
                else
                {
                    result.Append("<" + tag + ">");
                }
            }

            return result.ToString();
        }

        #endregion

        #region View helpers

        /// <summary>
        /// Applies the mode: editable with the editor's colours, or read-only on white.
        /// </summary>
        private void ApplyMode()
        {
            this.view.ReadOnly = !(this.editMode && this.editDocument);
            this.view.BackColor = this.editMode ? this.editorBackColor : SystemColors.Window;
            this.view.ForeColor = this.editMode ? this.editorForeColor : SystemColors.WindowText;
        }

        /// <summary>
        /// Gets the character under a point, or -1 where no character is.
        /// </summary>
        private int CharIndexAt(Point point)
        {
            int length = this.view.TextLength;
            if (length == 0)
            {
                return -1;
            }

            int index = this.view.GetCharIndexFromPosition(point);
            // Mono gives the nearest caret place, which for a point on the right half of a
            // character is the next one.
            if (index > 0 && (index >= length || this.view.GetPositionFromCharIndex(index).X > point.X))
            {
                index--;
            }

            if (index < 0 || index >= length || this.view.Text[index] == '\n')
            {
                return -1;
            }

            Point at = this.view.GetPositionFromCharIndex(index);
            Font font = this.view.Font;
            Point next = index + 1 < length ? this.view.GetPositionFromCharIndex(index + 1) : new Point(at.X + font.Height, at.Y);
            int right = next.Y == at.Y ? next.X : at.X + font.Height;
            bool onIt = point.X >= at.X - 1 && point.X <= right + 1 && point.Y >= at.Y - 1 && point.Y <= at.Y + (int)(font.Height * 2.5);
            return onIt ? index : -1;
        }

        /// <summary>
        /// Gets whether a printer is there to print on or to lay out the preview's pages; says so
        /// when there is none.
        /// </summary>
        private bool HasPrinter()
        {
            if (!this.printDocument.PrinterSettings.IsValid)
            {
                MessageBox.Show(this.FindForm(), "No printers are installed.", this.printDocument.DocumentName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Scrolls so that a character's line is at the top.
        /// </summary>
        private void ScrollToCharIndex(int index)
        {
            this.view.Select(this.view.TextLength, 0);
            this.view.ScrollToCaret();
            this.view.Select(Math.Max(0, Math.Min(index, this.view.TextLength)), 0);
            this.view.ScrollToCaret();
        }

        /// <summary>
        /// Makes a button of the edit bar.
        /// </summary>
        private ToolStripButton EditButton(string text, EventHandler click)
        {
            ToolStripButton button = new ToolStripButton(text);
            button.DisplayStyle = ToolStripItemDisplayStyle.Text;
            button.Click += click;
            return button;
        }

        /// <summary>
        /// Turns a style on or off for the selection.
        /// </summary>
        private void ToggleStyle(FontStyle style)
        {
            if (!this.view.ReadOnly)
            {
                Font font = this.view.SelectionFont ?? this.view.Font;
                this.view.SelectionFont = this.FontOf(font.Name, font.SizeInPoints, font.Style ^ style);
            }
        }

        #endregion

        #region Event handlers

        private void View_MouseDown(object sender, MouseEventArgs e)
        {
            this.mouseCharIndex = this.view.GetCharIndexFromPosition(e.Location);
            this.document.Raise("MouseDown", new HtmlElementEventArgs(e.Location, e.Button));
        }

        private void View_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left || this.view.SelectionLength > 0)
            {
                return;
            }

            HtmlElementEventArgs args = new HtmlElementEventArgs(e.Location, e.Button);
            this.document.Raise("Click", args);
            if (!args.ReturnValue || !this.AllowNavigation)
            {
                return;
            }

            // The default action of a click on a link: load the page it names into the box.
            for (HtmlElement element = this.ElementFromPoint(e.Location); element != null; element = element.Parent)
            {
                if (element.TagName == "A")
                {
                    Uri link;
                    // GetAttribute gives a relative href already resolved against the page's address.
                    string href = element.GetAttribute("href");
                    bool made = Uri.TryCreate(href, UriKind.Absolute, out link);
                    if (made && string.Compare(element.GetAttribute("target"), "_blank", StringComparison.OrdinalIgnoreCase) != 0 &&
                        (link.Scheme == Uri.UriSchemeHttp || link.Scheme == Uri.UriSchemeHttps || link.Scheme == Uri.UriSchemeFile))
                    {
                        this.Navigate(link);
                    }

                    return;
                }
            }
        }

        private void View_MouseMove(object sender, MouseEventArgs e)
        {
            HtmlElement element = this.ElementFromPoint(e.Location);
            if (element == this.hoverElement)
            {
                return;
            }

            this.hoverElement = element;
            bool link = false;
            for (HtmlElement item = element; item != null; item = item.Parent)
            {
                link |= item.TagName == "A" && item.GetAttribute("href").Length > 0;
            }

            this.view.Cursor = link ? Cursors.Hand : Cursors.IBeam;
            this.document.Raise("MouseOver", new HtmlElementEventArgs(e.Location, e.Button));
        }

        private void View_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+F opens find on page, as a browser does.
            if (e.Control && e.KeyCode == Keys.F)
            {
                e.Handled = true;
                using (SearchPageDialog dialog = new SearchPageDialog(this))
                {
                    dialog.ShowDialog(this.FindForm());
                }
            }
        }

        private void View_HandleCreated(object sender, EventArgs e)
        {
            // Formatting given before the view had a window is lost when the window is made.
            this.view.BeginInvoke((MethodInvoker)delegate
            {
                if (!this.view.Modified)
                {
                    this.Render();
                }
            });
        }

        private void View_VScroll(object sender, EventArgs e)
        {
            this.OnScroll(new ScrollEventArgs(ScrollEventType.ThumbPosition, this.ScrollTop));
        }

        private void TickTimer_Tick(object sender, EventArgs e)
        {
            if (this.Tick != null)
            {
                this.Tick(this, EventArgs.Empty);
            }
        }

        private void PrintDocument_BeginPrint(object sender, PrintEventArgs e)
        {
            this.printText = this.view.Text;
            this.printOffset = 0;
        }

        private void PrintDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            // Each page takes as much of the remaining text as fits its margins.
            string rest = this.printText.Substring(this.printOffset);
            int characters;
            int lines;
            e.Graphics.MeasureString(rest, this.view.Font, e.MarginBounds.Size, StringFormat.GenericTypographic, out characters, out lines);
            e.Graphics.DrawString(rest.Substring(0, characters), this.view.Font, Brushes.Black, e.MarginBounds, StringFormat.GenericTypographic);
            this.printOffset += Math.Max(1, characters);
            e.HasMorePages = this.printOffset < this.printText.Length;
        }

        #endregion

        #region TextStyle

        /// <summary>
        /// The style of a run of text.
        /// </summary>
        private struct TextStyle
        {
            public FontStyle Style;
            public Color Color;
            public float Size;
        }

        #endregion
    }
}
