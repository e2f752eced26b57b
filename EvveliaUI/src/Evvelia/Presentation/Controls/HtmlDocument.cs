using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using HtmlAgilityPack;
using mshtml;

namespace Evvelia.Presentation.Controls
{
    /// <summary>
    /// Handles a mouse event of a HypertextBox document.
    /// </summary>
    /// <param name="sender">the document</param>
    /// <param name="e">where the pointer is and which buttons are down</param>
    public delegate void HtmlElementEventHandler(object sender, HtmlElementEventArgs e);

    /// <summary>
    /// The data of a mouse event of a HypertextBox document (System.Windows.Forms.HtmlElementEventArgs
    /// can only be made by the WebBrowser).
    /// </summary>
    public class HtmlElementEventArgs : EventArgs
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="HtmlElementEventArgs"/> class
        /// </summary>
        /// <param name="clientMousePosition">the pointer in the box's client area</param>
        /// <param name="buttons">the buttons down</param>
        public HtmlElementEventArgs(Point clientMousePosition, MouseButtons buttons)
        {
            this.ClientMousePosition = clientMousePosition;
            this.MousePosition = clientMousePosition;
            this.MouseButtonsPressed = buttons;
            this.ReturnValue = true;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the position of the pointer in the client area of the document.
        /// </summary>
        public Point ClientMousePosition { get; private set; }

        /// <summary>
        /// Gets the position of the pointer, relative to the box (as the client position).
        /// </summary>
        public Point MousePosition { get; private set; }

        /// <summary>
        /// Gets the mouse buttons that were down.
        /// </summary>
        public MouseButtons MouseButtonsPressed { get; private set; }

        /// <summary>
        /// Gets or sets whether the default action (following a link) goes ahead; false cancels it.
        /// </summary>
        public bool ReturnValue { get; set; }

        #endregion
    }

    /// <summary>
    /// An element of a HypertextBox document, with the members of System.Windows.Forms.HtmlElement
    /// that the windows use.
    /// </summary>
    public class HtmlElement
    {
        #region Private Fields

        private readonly HtmlDocument document;
        private readonly HtmlNode node;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="HtmlElement"/> class
        /// </summary>
        /// <param name="document">the document that holds the node</param>
        /// <param name="node">the parsed node</param>
        internal HtmlElement(HtmlDocument document, HtmlNode node)
        {
            this.document = document;
            this.node = node;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the tag name in upper case ("A", "IMG", "SPAN").
        /// </summary>
        public string TagName
        {
            get { return this.node.Name.ToUpperInvariant(); }
        }

        /// <summary>
        /// Gets the name attribute.
        /// </summary>
        public string Name
        {
            get { return this.GetAttribute("name"); }
        }

        /// <summary>
        /// Gets the id attribute.
        /// </summary>
        public string Id
        {
            get { return this.GetAttribute("id"); }
        }

        /// <summary>
        /// Gets the text of the element as shown.
        /// </summary>
        public string InnerText
        {
            get { return this.document.Owner.TextOf(this); }
        }

        /// <summary>
        /// Gets the element that holds this one; null for the outermost.
        /// </summary>
        public HtmlElement Parent
        {
            get
            {
                HtmlNode parent = this.node.ParentNode;
                return parent == null || parent.NodeType == HtmlNodeType.Document ? null : this.document.ElementOf(parent);
            }
        }

        /// <summary>
        /// Gets or sets how far the view is scrolled down, in pixels (the body only; 0 for others).
        /// </summary>
        public int ScrollTop
        {
            get { return this == this.document.Body ? this.document.Owner.ScrollTop : 0; }
            set
            {
                if (this == this.document.Body)
                {
                    this.document.Owner.ScrollTop = value;
                }
            }
        }

        #endregion

        #region Internal Properties

        /// <summary>
        /// Gets the parsed node.
        /// </summary>
        internal HtmlNode Node
        {
            get { return this.node; }
        }

        /// <summary>
        /// Gets or sets where the element's text starts in the display.
        /// </summary>
        internal int Start { get; set; }

        /// <summary>
        /// Gets or sets where the element's text ends (exclusive) in the display.
        /// </summary>
        internal int End { get; set; }

        #endregion

        #region Public Methods

        /// <summary>
        /// Gets an attribute's value; empty when the element has no such attribute.
        /// </summary>
        /// <param name="attributeName">the attribute</param>
        /// <returns>the value</returns>
        public string GetAttribute(string attributeName)
        {
            string value = System.Net.WebUtility.HtmlDecode(this.node.GetAttributeValue(attributeName, string.Empty));

            // As in a browser's DOM, a relative href comes back resolved against the page's address.
            Uri link;
            if (attributeName == "href" && value.Length > 0 && this.document.Owner.BaseUri != null &&
                !System.Text.RegularExpressions.Regex.IsMatch(value, "^[A-Za-z][A-Za-z0-9+.-]*:") && Uri.TryCreate(this.document.Owner.BaseUri, value, out link))
            {
                return link.AbsoluteUri;
            }

            return value;
        }

        #endregion
    }

    /// <summary>
    /// The document shown by a HypertextBox, with the members of System.Windows.Forms.HtmlDocument
    /// that the windows use. It stays the same object across loads, so handlers attached once keep
    /// working.
    /// </summary>
    public class HtmlDocument
    {
        #region Private Fields

        private readonly HypertextBox owner;
        private readonly Dictionary<HtmlNode, HtmlElement> elements = new Dictionary<HtmlNode, HtmlElement>();
        private readonly DomSelection domDocument;
        private HtmlElement body;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="HtmlDocument"/> class
        /// </summary>
        /// <param name="owner">the box that shows the document</param>
        internal HtmlDocument(HypertextBox owner)
        {
            this.owner = owner;
            this.domDocument = new DomSelection(owner);
        }

        #endregion

        #region Public Events

        /// <summary>
        /// Raised when the document is clicked with the left button.
        /// </summary>
        public event HtmlElementEventHandler Click;

        /// <summary>
        /// Raised when a mouse button goes down over the document.
        /// </summary>
        public event HtmlElementEventHandler MouseDown;

        /// <summary>
        /// Raised when the pointer moves onto another element.
        /// </summary>
        public event HtmlElementEventHandler MouseOver;

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the body element.
        /// </summary>
        public HtmlElement Body
        {
            get { return this.body; }
        }

        /// <summary>
        /// Gets the document object that answers the mshtml selection calls (IHTMLDocument2).
        /// </summary>
        public object DomDocument
        {
            get { return this.domDocument; }
        }

        #endregion

        #region Internal Properties

        /// <summary>
        /// Gets the box that shows the document.
        /// </summary>
        internal HypertextBox Owner
        {
            get { return this.owner; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Gets the element under a point of the client area, or the body where no text is.
        /// </summary>
        /// <param name="point">the point</param>
        /// <returns>the innermost element there</returns>
        public HtmlElement GetElementFromPoint(Point point)
        {
            return this.owner.ElementFromPoint(point);
        }

        /// <summary>
        /// Gets the first element with the given id.
        /// </summary>
        /// <param name="id">the id</param>
        /// <returns>the element, or null</returns>
        public HtmlElement GetElementById(string id)
        {
            HtmlNode node = this.owner.Parsed.GetElementbyId(id);
            return node == null ? null : this.ElementOf(node);
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Starts a new load: forgets the elements of the previous one.
        /// </summary>
        /// <param name="bodyNode">the body node of the new document</param>
        internal void Reset(HtmlNode bodyNode)
        {
            this.elements.Clear();
            this.body = this.ElementOf(bodyNode);
        }

        /// <summary>
        /// Gets the one element object of a node.
        /// </summary>
        /// <param name="node">the node</param>
        /// <returns>the element</returns>
        internal HtmlElement ElementOf(HtmlNode node)
        {
            HtmlElement element;
            if (!this.elements.TryGetValue(node, out element))
            {
                element = new HtmlElement(this, node);
                this.elements.Add(node, element);
            }

            return element;
        }

        /// <summary>
        /// Raises Click, MouseDown or MouseOver.
        /// </summary>
        /// <param name="handler">which event</param>
        /// <param name="e">the event data</param>
        internal void Raise(string handler, HtmlElementEventArgs e)
        {
            HtmlElementEventHandler raised = handler == "Click" ? this.Click : handler == "MouseDown" ? this.MouseDown : this.MouseOver;
            if (raised != null)
            {
                raised(this, e);
            }
        }

        #endregion

        #region DomSelection

        /// <summary>
        /// Answers the mshtml selection calls from the box's selection: the document, its selection
        /// and the selection's text range are this one object.
        /// </summary>
        private sealed class DomSelection : IHTMLDocument2, IHTMLSelectionObject, IHTMLTxtRange
        {
            private readonly HypertextBox owner;

            public DomSelection(HypertextBox owner)
            {
                this.owner = owner;
            }

            public IHTMLSelectionObject selection
            {
                get { return this; }
            }

            public string type
            {
                get { return this.owner.SelectedText.Length > 0 ? "Text" : "None"; }
            }

            public string text
            {
                get { return this.owner.SelectedText; }
                set { this.owner.SelectedText = value; }
            }

            public object createRange()
            {
                return this;
            }
        }

        #endregion
    }
}
