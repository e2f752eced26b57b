/*
 * Runs the search window against the shared sample database on the UI thread, covering quick
 * search, the query builder and an empty search. The constructor resets the search options on the
 * process-wide AppSettings instance, so each test starts from the same options even when other
 * tests change them. Each test shows a SearchWindow, calls ExecuteSearch and reads private
 * controls through Field to check the result grid, the count label and the histogram chart.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Evvelia.Backend.DataModel.DataObjects;
using Evvelia.Common.Configuration;
using Evvelia.Presentation.Controls;
using Evvelia.Presentation.Windows;
using Xunit;
using static Evvelia.Tests.Members;

namespace Evvelia.Tests
{
    /// <summary>
    /// The search window against the sample database: quick search with its histogram, the query
    /// builder's WHERE clause, and an empty search.
    /// </summary>
    [Collection(DatabaseCollection.Name)]
    public class SearchTests
    {
        /// <summary>
        /// The fixture parameter is never used, but taking it makes xUnit build the shared database
        /// before the test runs.
        /// </summary>
        public SearchTests(DatabaseFixture database)
        {
            AppSettings.Instance.SearchEnglish = true;
            AppSettings.Instance.SearchLatin = true;
            AppSettings.Instance.SearchOldTestament = true;
            AppSettings.Instance.SearchNewTestament = true;
            AppSettings.Instance.SearchWholeWord = true;
            AppSettings.Instance.SearchMatchCase = false;
            AppSettings.Instance.SearchShowHistogram = true;
        }

        [Fact]
        public void QuickSearchFillsGridAndHistogram()
        {
            UiThread.Run(() =>
            {
                using (SearchWindow window = new SearchWindow())
                {
                    window.Show();
                    window.ExecuteSearch("God");

                    Collection<SearchData> rows = (Collection<SearchData>)Field<DataGridView>(window, "gridSearchResults").DataSource;
                    // "God" with whole word on and match case off is expected to hit Genesis
                    // 1:1–1:3 and 2:2, in that order.
                    Assert.Equal(new[] { "1:1", "1:2", "1:3", "2:2" }, rows.Select(r => r.ChapterId + ":" + r.VerseId));
                    Assert.Equal("4", Field<ToolStripStatusLabel>(window, "statusResultSetCount").Text);

                    // All four hits lie in Genesis, so the histogram has a single bar labelled
                    // "Gen" with height 4.
                    DataPoint bar = Field<Chart>(window, "resultSetChart").Series["Series1"].Points.Single();
                    Assert.Equal("Gen", bar.AxisLabel);
                    Assert.Equal(4, bar.YValue);
                    Assert.False(Field<SplitContainer>(window, "splitContainerChart").Panel2Collapsed);
                }
            });
        }

        [Fact]
        public void AdvancedQueryMatchesBothClauses()
        {
            UiThread.Run(() =>
            {
                using (SearchWindow window = new SearchWindow())
                {
                    window.Show();
                    TreeGridView builder = Field<TreeGridView>(window, "databaseParameterGridView");
                    // The builder's first row is dropped so the query holds only the two And rows
                    // added below.
                    builder.Nodes.Remove(builder.Nodes[0]);
                    builder.Nodes.Add(string.Empty, "And", "Verse", "Contains", "God");
                    builder.Nodes.Add(string.Empty, "And", "Chapter", "Equals", "2");

                    window.ExecuteSearch("<searchquery/>");

                    // Verse contains "God" and chapter equals 2 leaves only Genesis 2:2 of the
                    // four quick-search hits, and Single fails if any other row matches.
                    SearchData found = ((Collection<SearchData>)Field<DataGridView>(window, "gridSearchResults").DataSource).Single();
                    Assert.Equal("1:2:2", found.BookId + ":" + found.ChapterId + ":" + found.VerseId);
                }
            });
        }

        [Fact]
        public void EmptySearchAnswersWithNoRows()
        {
            UiThread.Run(() =>
            {
                using (SearchWindow window = new SearchWindow())
                {
                    window.Show();
                    // With no search text, the grid has no data source, the count is 0 and the
                    // chart panel stays collapsed.
                    window.ExecuteSearch();

                    Assert.Null(Field<DataGridView>(window, "gridSearchResults").DataSource);
                    Assert.Equal("0", Field<ToolStripStatusLabel>(window, "statusResultSetCount").Text);
                    Assert.True(Field<SplitContainer>(window, "splitContainerChart").Panel2Collapsed);
                }
            });
        }
    }
}
