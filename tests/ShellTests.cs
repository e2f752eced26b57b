using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Evvelia.Common.Configuration;
using Evvelia.Common.Types;
using Evvelia.Presentation.UI;
using Evvelia.Presentation.Windows;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

namespace Evvelia.Tests
{
    /// <summary>
    /// The program's start and its main window: BookViewer.Program.Main runs on a UI
    /// thread of its own, on the sample database, and the steps of a test run on that thread once
    /// the main window is up; then the window is closed and Main returns.
    /// </summary>
    [Collection(DatabaseCollection.Name)]
    public class ShellTests
    {
        public ShellTests(DatabaseFixture database)
        {
        }

        [Fact]
        public void MainWindowComesUpThroughProgram()
        {
            RunProgram(window =>
            {
                Assert.True(window.Visible);
                Assert.Equal("Scripture", Item(window, "menuScripture").Text.Replace("&", string.Empty));
                Assert.Empty(window.dockPanel.Contents.OfType<AdvertWindow>());
            });
        }

        [Fact]
        public void UnlicensedCopyGetsTheAdvertAfterFiveStarts()
        {
            RunProgram(
                window =>
                {
                    AdvertWindow advert = window.dockPanel.Contents.OfType<AdvertWindow>().Single();
                    Assert.Equal(DockState.DockTopAutoHide, advert.DockState);

                    // Slid out of its tab, the pane shows the advert across the panel.
                    window.dockPanel.ActiveAutoHideContent = advert;
                    Assert.True(advert.Width > window.dockPanel.Width / 2 && advert.Height > 20, advert.Size.ToString());
                },
                5);
        }

        [Fact]
        public void EachLanguageRelabelsTheMenus()
        {
            RunProgram(window =>
            {
                // Each item of Tools > Language, English first: every other language is found in
                // its own satellite resources through the culture the item sets.
                List<string> tools = new List<string>();
                foreach (ToolStripItem language in Item(window, "menuToolsLanguage").DropDownItems)
                {
                    language.PerformClick();
                    tools.Add(Item(window, "menuTools").Text);
                }

                Assert.Equal("&Tools", tools[0]);
                Assert.Equal(9, tools.Distinct().Count());
            });
        }

        [Fact]
        public void OptionChangeIsSentForItsCategory()
        {
            RunProgram(window =>
            {
                Item(window, "menuToolsOpenOptions").PerformClick();
                OptionWindow options = window.dockPanel.Contents.OfType<OptionWindow>().Single();
                PropertyGrid grid = (PropertyGrid)typeof(OptionWindow).GetField("propertyGrid1", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(options);
                GridItem root = grid.SelectedGridItem;
                while (root.Parent != null)
                {
                    root = root.Parent;
                }

                GridItem showCities = root.GridItems.Cast<GridItem>().SelectMany(c => c.GridItems.Cast<GridItem>()).Single(i => i.PropertyDescriptor != null && i.PropertyDescriptor.Name == "ShowCities");
                AppSettings.Instance.SettingsChanged = RefreshWindowType.None;
                typeof(OptionWindow).GetMethod("OptionsPropertyGrid_PropertyValueChanged", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(options, new object[] { grid, new PropertyValueChangedEventArgs(showCities, true) });
                Assert.Equal(RefreshWindowType.Map, AppSettings.Instance.SettingsChanged);
            });
        }

        [Fact]
        public void EachMenuItemOpensItsWindowInTheDockPanel()
        {
            var items = new Dictionary<string, Type>
            {
                { "menuScriptureOpenScripture", typeof(VerseWindow) },
                { "menuScriptureOpenBookMark", typeof(BookMarkWindow) },
                { "menuScriptureOpenCrossReference", typeof(CrossReferenceWindow) },
                { "menuScriptureOpenHistory", typeof(HistoryWindow) },
                { "menuResearchOpenProject", typeof(ProjectWindow) },
                { "menuResearchOpenLibrary", typeof(LibraryWindow) },
                { "menuResearchOpenSearch", typeof(SearchWindow) },
                { "menuResearchOpenAtlas", typeof(AtlasWindow) },
                { "menuResearchOpenLexicon", typeof(LexiconWindow) },
                { "menuResearchOpenNoteBook", typeof(NoteBookWindow) },
                { "menuDevotionsHolyRosary", typeof(WebPageWindow) },
                { "menuDevotionsCalendar", typeof(CalendarDayWindow) },
                { "menuToolsOpenOptions", typeof(OptionWindow) },
            };

            RunProgram(window =>
            {
                foreach (var item in items)
                {
                    Item(window, item.Key).PerformClick();
                    Assert.True(window.dockPanel.Contents.Any(c => c.GetType() == item.Value && c.DockHandler.DockPanel == window.dockPanel), item.Key);
                }

                // A second click brings the open History window to the front, but opens another
                // Scripture window.
                int verseWindows = window.dockPanel.Contents.OfType<VerseWindow>().Count();
                Item(window, "menuScriptureOpenHistory").PerformClick();
                Item(window, "menuScriptureOpenScripture").PerformClick();
                Assert.Single(window.dockPanel.Contents.OfType<HistoryWindow>());
                Assert.Equal(verseWindows + 1, window.dockPanel.Contents.OfType<VerseWindow>().Count());
            });
        }

        [Fact]
        public void SavedLayoutLoadsBack()
        {
            RunProgram(window =>
            {
                CloseAll(window);
                Item(window, "menuScriptureOpenHistory").PerformClick();
                Item(window, "menuToolsOpenOptions").PerformClick();
                Item(window, "menuWindowsSaveLayout").PerformClick();
                CloseAll(window);

                Assert.Empty(window.dockPanel.Contents.OfType<HistoryWindow>());
                Item(window, "menuWindowsLoadLayout").PerformClick();
                Assert.Equal(DockState.DockLeft, window.dockPanel.Contents.OfType<HistoryWindow>().Single().DockState);
                Assert.Equal(DockState.DockRight, window.dockPanel.Contents.OfType<OptionWindow>().Single().DockState);
            });
        }

        private static void CloseAll(ParentWindow window)
        {
            foreach (IDockContent content in window.dockPanel.Contents.ToArray())
            {
                content.DockHandler.Close();
            }
        }

        private static ToolStripMenuItem Item(ParentWindow window, string name)
        {
            return (ToolStripMenuItem)typeof(ParentWindow).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(window);
        }

        /// <summary>
        /// Runs Program.Main on the tests' UI thread (UiThread) after the given number of earlier
        /// starts; once its main window has been shown for a moment the steps run on that thread,
        /// then the window closes. No tip of the day and no update at this start.
        /// </summary>
        private static void RunProgram(Action<ParentWindow> steps, int starts = 0)
        {
            AppSettings.Instance.ShowTipOfDay = false;
            AppSettings.Instance.ApplicationStarts = starts;

            // A copy left running by a failed test would hold the single-instance lock.
            File.Delete(Path.Combine(Environment.CurrentDirectory, "EvveliaUI.lock"));
            Exception failure = null;
            bool ran = false;

            UiThread.Run(() =>
            {
                // As under LANG=en_US.UTF-8: the start picks the UI language from the culture.
                Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en-US");
                int shownTicks = 0;
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 500 };
                timer.Tick += (sender, e) =>
                {
                    ParentWindow window = Application.OpenForms.OfType<ParentWindow>().FirstOrDefault();
                    if (window == null || !window.Visible || ++shownTicks < 4)
                    {
                        return;
                    }

                    timer.Stop();
                    try
                    {
                        steps(window);
                        ran = true;
                    }
                    catch (Exception ex)
                    {
                        failure = ex;
                    }

                    window.Close();
                };
                // Mono starts a timer only on a thread that already has its message queue, so
                // it starts once the program's message loop runs (Idle is raised by every UI
                // thread, hence the check).
                Thread ui = Thread.CurrentThread;
                EventHandler idle = null;
                idle = (sender, e) =>
                {
                    if (Thread.CurrentThread != ui)
                    {
                        return;
                    }

                    Application.Idle -= idle;
                    timer.Start();
                };
                Application.Idle += idle;
                BookViewer.Program.Main();
                timer.Dispose();
            });

            if (failure != null)
            {
                throw new Exception("A step failed on the UI thread.", failure);
            }

            Assert.True(ran, "The main window did not come up.");
        }
    }
}
