/*
 * Checks the atlas against the shared sample database. The first test reads a verse's places
 * through DataAccess, then opens AtlasWindow, finds its GMapControl and calls GoToAtlas for each
 * place. It asserts that the map centres on that place and that the place's marker in the
 * "BibleSites" overlay is visible with a tooltip that is always shown. The second test types
 * coordinates and a title into the addMarkerToolBar boxes and clicks its buttons to save a user
 * marker. It reads the marker back from the database, removes it, and then clicks the same buttons
 * with a latitude that is no number.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Evvelia.Backend.DataAccess;
using Evvelia.Backend.DataModel.DataObjects;
using Evvelia.Presentation.Windows;
using GMap.NET.WindowsForms;
using Xunit;

namespace Evvelia.Tests
{
    /// <summary>
    /// The atlas on the sample database: the places of a verse shown on the map, and a marker
    /// of the user's saved and deleted again.
    /// </summary>
    [Collection(DatabaseCollection.Name)]
    public class AtlasTests
    {
        /// <summary>
        /// The fixture parameter makes xUnit build the shared database before these tests run; the
        /// body needs nothing from it.
        /// </summary>
        public AtlasTests(DatabaseFixture fixture)
        {
        }

        [Fact]
        public void GoingToAVersesPlacesPutsTheirMarkersOnTheMap()
        {
            // The window and its controls are created and used only inside UiThread.Run, so all of
            // them live on that one thread.
            UiThread.Run(() =>
            {
                // The places of Exodus 1 as VerseWindow reads them, verse 1 with a range of 1: both bounds
                // are included, so Egypt (verse 1) and Judah (verse 2); with a range of 0, Egypt alone.
                DataAccess dal = new DataAccess();
                List<VerseAtlasMapping> places = dal.GetVerseAtlasMappingExtendedItems(new List<byte> { 1 }, 2, 1, 1, 0, 1).ToList();
                // VerseId is cast to int so the sequence compares with the int array element by
                // element, in order.
                Assert.Equal(new[] { 1, 2 }, places.Select(n => (int)n.VerseId));
                Assert.Equal(new[] { 1 }, dal.GetVerseAtlasMappingExtendedItems(new List<byte> { 1 }, 2, 1, 1, 0, 0).Select(n => (int)n.VerseId));

                using (AtlasWindow window = new AtlasWindow())
                {
                    window.Show();
                    // The map is reached by walking the layout: the single ToolStripContainer,
                    // then its ContentPanel, then the single GMapControl; each Single throws if
                    // the layout holds none or more than one.
                    GMapControl map = window.Controls.OfType<ToolStripContainer>().Single().ContentPanel.Controls.OfType<GMapControl>().Single();
                    foreach (VerseAtlasMapping place in places)
                    {
                        // Each call moves the map and shows a marker, and the asserts below check
                        // both before the next place is visited.
                        window.GoToAtlas(place);

                        Assert.Equal(place.Latitude, map.Position.Lat);
                        Assert.Equal(place.Longitude, map.Position.Lng);
                        // The marker is matched through its Tag, cast to Atlas, so every marker in
                        // the overlay must carry an Atlas.
                        GMapMarker marker = map.Overlays.Single(n => n.Id == "BibleSites").Markers
                            .Single(n => ((Atlas)n.Tag).AtlasId == place.AtlasId);
                        Assert.True(marker.IsVisible);
                        Assert.Equal(MarkerTooltipMode.Always, marker.ToolTipMode);
                    }
                }
            });
        }

        [Fact]
        public void SavedMarkerIsReadBackAndDeletedInACommaDecimalCulture()
        {
            UiThread.Run(() =>
            {
                // Both cultures are saved here and put back in finally, so code that runs later on
                // this thread keeps its own settings.
                CultureInfo culture = Thread.CurrentThread.CurrentCulture;
                CultureInfo uiCulture = Thread.CurrentThread.CurrentUICulture;
                // In de-DE the decimal separator is a comma, while the text typed below uses a
                // dot.
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("de-DE");
                try
                {
                    using (AtlasWindow window = new AtlasWindow())
                    {
                        window.Show();
                        // The toolbar is chosen by its Name among the strips in the top panel.
                        ToolStrip bar = window.Controls.OfType<ToolStripContainer>().Single().TopToolStripPanel.Controls.OfType<ToolStrip>().Single(n => n.Name == "addMarkerToolBar");
                        bar.Items["textLatitudeInput"].Text = "31.7043";
                        bar.Items["textLongitudeInput"].Text = "35.2076";
                        bar.Items["textAtlasNameInput"].Text = "Test well";

                        bar.Items["buttonSaveAtlas"].PerformClick();
                        // A new DataAccess reads the stored rows. Single throws if no marker, or
                        // more than one marker, has this title.
                        Atlas saved = new DataAccess().GetAtlasItems().Single(n => n.Title == "Test well");
                        Assert.True(saved.UserCreated);
                        Assert.Equal(31.7043, saved.Latitude);

                        // Remove is clicked while the boxes still hold the values that were saved.
                        bar.Items["buttonRemoveAtlas"].PerformClick();
                        Assert.DoesNotContain(new DataAccess().GetAtlasItems(), n => n.Title == "Test well");

                        // Locating, saving or removing by a latitude that is no number leaves the window open.
                        bar.Items["textLatitudeInput"].Text = "north";
                        bar.Items["buttonLocateByCoordinate"].PerformClick();
                        bar.Items["buttonSaveAtlas"].PerformClick();
                        bar.Items["buttonRemoveAtlas"].PerformClick();
                        // The window's only check here is that these clicks leave it undisposed.
                        Assert.False(window.IsDisposed);
                    }
                }
                finally
                {
                    Thread.CurrentThread.CurrentCulture = culture;
                    Thread.CurrentThread.CurrentUICulture = uiCulture;
                }
            });
        }
    }
}
