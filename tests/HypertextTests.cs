/*
 * Tests HypertextBox, whose first child control is a RichTextBox holding the rendered text,
 * together with the windows built on it. Hit-testing maps a pixel point back to an element through
 * the character positions of the rendered text. The markup test checks list numbering and bold
 * taken from a style. The web page window keeps back and forward history across local files and
 * across pages served by a FileServer on a free port. The lexicon and advert windows fill their
 * boxes when they are constructed.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Evvelia.Common.Configuration;
using Evvelia.Presentation.Controls;
using Evvelia.Presentation.Windows;
using LocalServer;
using mshtml;
using Xunit;
using static Evvelia.Tests.Members;

namespace Evvelia.Tests
{
    /// <summary>
    /// HypertextBox (the HTML view without a browser) and the windows that show pages in it: the
    /// local pages, the advert feed and a dictionary look-up on the sample database.
    /// </summary>
    [Collection(DatabaseCollection.Name)]
    public class HypertextTests
    {
        public HypertextTests(DatabaseFixture database)
        {
        }

        [Fact]
        public void PageGivesTheElementUnderAPointAndTheSelectedText()
        {
            UiThread.Run(() =>
            {
                using (Form form = new Form())
                {
                    HypertextBox box = new HypertextBox { Dock = DockStyle.Fill };
                    form.Controls.Add(box);
                    // The bookmark anchor wraps an image, so hit-testing the image must give an
                    // IMG element whose parent is the anchor.
                    box.DocumentText = "<html><body><span lid=\"1\" id=\"3\"><font> In the beginning </font></span>" +
                        "<a href=\"bookmark:42\" name=\"3\"><img src=\"bookmark_blueicon.png\"></a></body></html>";
                    form.Show();
                    // DoEvents lets the queued load run, so ReadyState reads Complete before any
                    // hit-testing.
                    Application.DoEvents();
                    Assert.Equal(ReadyState.Complete, box.ReadyState);

                    RichTextBox view = (RichTextBox)box.Controls[0];
                    // The image appears in the text as a black-circle character, so its pixel
                    // position is found by searching for that character.
                    Point icon = view.GetPositionFromCharIndex(view.Text.IndexOf('\u25CF'));
                    // Offsets of 3 and 4 pixels move the point inside the glyph, away from its
                    // top-left corner, where a neighbouring character could be hit.
                    var element = box.Document.GetElementFromPoint(new Point(icon.X + 3, icon.Y + 4));
                    Assert.Equal("IMG", element.TagName);
                    Assert.Equal("bookmark:42", element.Parent.GetAttribute("href"));
                    Point word = view.GetPositionFromCharIndex(view.Text.IndexOf("beginning"));
                    // A point inside the word resolves to the font element, whose parent is the
                    // span with id 3.
                    Assert.Equal("3", box.Document.GetElementFromPoint(new Point(word.X + 3, word.Y + 4)).Parent.GetAttribute("id"));
                    // The right half of a character is that character too, not the next one.
                    Point space = view.GetPositionFromCharIndex(view.Text.IndexOf("beginning") + "beginning".Length);
                    // The point 2 pixels left of the character after the word lies in the word's
                    // last letter, so it still belongs to the span.
                    Assert.Equal("3", box.Document.GetElementFromPoint(new Point(space.X - 2, space.Y + 4)).Parent.GetAttribute("id"));

                    // The selection object is taken once and read again after the call, so this
                    // same object must reflect the new range.
                    IHTMLSelectionObject selection = ((IHTMLDocument2)box.Document.DomDocument).selection;
                    Assert.Equal("None", selection.type);
                    // After SelectVerseRightClick, a range made from the selection holds exactly
                    // the text that was passed in.
                    box.SelectVerseRightClick("In the beginning");
                    Assert.Equal("In the beginning", ((IHTMLTxtRange)selection.createRange()).text);
                }
            });
        }

        [Fact]
        public void MarkupRulesNumberOrderedListsAndBoldenAStyledWeight()
        {
            UiThread.Run(() =>
            {
                using (HypertextBox box = new HypertextBox())
                {
                    // The body holds an ordered list, an unordered list and two styled fonts. The
                    // font with bolder weight must render bold, and the one with normal weight
                    // must not.
                    box.DocumentText = "<html><body><ol><li>Creed</li><li>Our Father</li></ol><ul><li>Glory Be</li></ul>" +
                        "<font style=\"font-size:14px; font-weight:bolder\">Lead</font> <font style=\"font-weight:normal\">Other</font></body></html>";
                    // Ordered items are numbered from 1 with a period, each ending in a newline,
                    // and unordered items get a bullet instead.
                    Assert.Contains("1. Creed\n2. Our Father\n", box.BodyText);
                    Assert.Contains("\u2022 Glory Be", box.BodyText);

                    // Bold is checked through the inner RichTextBox by selecting each word and
                    // reading SelectionFont.
                    RichTextBox view = (RichTextBox)box.Controls[0];
                    view.Select(view.Text.IndexOf("Lead"), 4);
                    Assert.True(view.SelectionFont.Bold);
                    view.Select(view.Text.IndexOf("Other"), 5);
                    Assert.False(view.SelectionFont.Bold);
                }
            });
        }

        [Fact]
        public void WebPageWindowGoesBackAndForwardThroughPagesAndFollowedLinks()
        {
            // Served pages with relative links: first.html links second.html, which links third.html.
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            // Each page links to the next through a relative address, so following the links also
            // checks that addresses are resolved against the current page.
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "first.html"), "<html><body><a href=\"second.html\">second</a></body></html>");
            File.WriteAllText(Path.Combine(folder, "second.html"), "<html><body><a href=\"third.html\">third</a></body></html>");
            File.WriteAllText(Path.Combine(folder, "third.html"), "<html><body>end</body></html>");
            // A free port from the helper keeps the server from clashing with other listeners.
            int port = RendaVioTests.FreePort();
            // The using block keeps the server running for the whole UI run below.
            using (FileServer server = new FileServer(port, folder))
            {
                server.Start();
                UiThread.Run(() =>
                {
                    using (WebPageWindow window = new WebPageWindow())
                    {
                        HypertextBox box = Field<HypertextBox>(window, "BookHypertextBox");
                        // Two local files are opened so that one back step can be checked. The
                        // window title follows the file name without its extension.
                        window.SetDocument(@".\Help\Abbreviations.htm");
                        window.SetDocument(@".\Devotions\Holy Rosary.htm");
                        Assert.Equal("Holy Rosary", window.Text);
                        Call(window, "btnBackPage_Click");
                        Assert.Equal("Abbreviations", window.Text);
                        // After going back, the body shows the abbreviations page, which mentions
                        // Genesis.
                        Assert.Contains("Genesis", box.BodyText);

                        // The window is shown before the link clicks, which depend on pixel
                        // positions in the inner view.
                        window.Show();
                        window.SetPage(string.Format("http://127.0.0.1:{0}/first.html", port));
                        foreach (string link in new[] { "second", "third" })
                        {
                            RichTextBox view = (RichTextBox)box.Controls[0];
                            Point at = view.GetPositionFromCharIndex(view.Text.IndexOf(link));
                            // View_MouseUp is invoked by reflection with a left-button event at
                            // the link's position, as a mouse release over the link would raise
                            // it.
                            box.GetType().GetMethod("View_MouseUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { view, new MouseEventArgs(MouseButtons.Left, 1, at.X + 3, at.Y + 4, 0) });
                        }

                        Assert.Equal("end", box.BodyText.Trim());
                        // The first page's body reads second, the second page's reads third, and
                        // the third page's reads end. Back from the third page therefore shows
                        // third, back again shows second, and two steps forward return to end.
                        Call(window, "btnBackPage_Click");
                        Assert.Equal("third", box.BodyText.Trim());
                        Call(window, "btnBackPage_Click");
                        Assert.Equal("second", box.BodyText.Trim());
                        Call(window, "btnNextPage_Click");
                        Call(window, "btnNextPage_Click");
                        Assert.Equal("end", box.BodyText.Trim());
                    }
                });
            }
        }

        [Fact]
        public void LexiconWindowLooksAWordUp()
        {
            UiThread.Run(() =>
            {
                // The English look-up is switched on before the window is built, because the
                // constructor already shows the result for the word it is given.
                AppSettings.Instance.LookupEnglish = true;
                using (LexiconWindow window = new LexiconWindow("light"))
                {
                    Assert.Contains("That by which things are seen", Field<HypertextBox>(window, "BookDictionaryHypertextBox").BodyText);
                    // An unknown word empties the box instead of leaving the previous entry in
                    // place.
                    window.Word = "nosuchword";
                    window.ExecuteSearch();
                    Assert.Equal(string.Empty, Field<HypertextBox>(window, "BookDictionaryHypertextBox").BodyText);
                }
            });
        }

        [Fact]
        public void AdvertWindowShowsTheFeed()
        {
            UiThread.Run(() =>
            {
                using (AdvertWindow window = new AdvertWindow())
                {
                    // The advert box is filled during construction, without the window being
                    // shown.
                    Assert.Contains("Register Evvelia Bible Study", Field<HypertextBox>(window, "BookAdvertHypertextBox").BodyText);
                }
            });
        }
    }
}
