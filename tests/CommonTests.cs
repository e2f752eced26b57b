/*
 * Covers the common helpers: the log writing its file in the working directory, and the
 * application settings surviving a save under German culture and a reload from disk. It also
 * covers the property filter that shows options by category, and the string helpers for HTML,
 * diacritics, query keys and file names. The settings tests change the shared
 * AppSettings.Instance, and those values stay changed for anything that runs after them.
 */
using System;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Threading;
using Evvelia.Common.Configuration;
using Evvelia.Common.Diagnostics;
using Evvelia.Common.Types;
using Evvelia.Common.Utility;
using Xunit;

namespace Evvelia.Tests
{
    /// <summary>
    /// The common libraries: the log, the settings and the helpers.
    /// </summary>
    public class CommonTests
    {
        [Fact]
        public void LogWritesItsFile()
        {
            string marker = Guid.NewGuid().ToString();
            // A fresh Guid as the message makes the check independent of anything written to the
            // log earlier.
            Log.Instance.Write(Log.MsgType.Error, marker);
            // The log file is expected in the working directory under that fixed name.
            string file = Path.Combine(Environment.CurrentDirectory, "Program.log");
            Assert.Contains(marker, File.ReadAllText(file));
        }

        [Fact]
        public void SettingsAreSavedAndReadBack()
        {
            AppSettings settings = AppSettings.Instance;
            // SearchEnglish is kept apart from SearchOldTestament.
            settings.SearchEnglish = !settings.SearchOldTestament;
            // Each value is moved away from what was stored, so the read-back check cannot pass on
            // an unchanged value.
            settings.MaxHistoryCount = settings.MaxHistoryCount + 1;
            settings.WindowFont = new System.Drawing.Font(settings.WindowFont.FontFamily, 14.25f);
            settings.SettingsChanged = RefreshWindowType.DocumentViewer;

            // Saved while German (decimal comma) is chosen, read back in English.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                // A font size of 14.25 has a fraction, so how it is written under a decimal-comma
                // culture matters for the read-back below.
                settings.Save();
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }

            ((ApplicationSettingsBase)typeof(AppSettings).Assembly.GetType("Evvelia.Common.Configuration.Settings").GetProperty("Default").GetValue(null)).Reload();
            // The generated Settings type is found by name and reloaded from disk. A new
            // AppSettings, built through its non-public constructor, then reads those values
            // instead of the ones held in Instance.
            AppSettings read = (AppSettings)Activator.CreateInstance(typeof(AppSettings), true);
            Assert.Equal(settings.SearchEnglish, read.SearchEnglish);
            Assert.Equal(settings.SearchOldTestament, read.SearchOldTestament);
            Assert.Equal(settings.MaxHistoryCount, read.MaxHistoryCount);
            // The size must come back as exactly 14.25 points.
            Assert.Equal(14.25f, read.WindowFont.SizeInPoints);
        }

        [Fact]
        public void OptionsShowOnlyTheChosenCategory()
        {
            AppSettings settings = AppSettings.Instance;
            // With only the Dictionary category visible, the type descriptor lists Dictionary
            // options and hides the others, the connection string included.
            settings.VisibleCategories = BookOptionCategory.Dictionary;
            System.ComponentModel.PropertyDescriptorCollection shown = System.ComponentModel.TypeDescriptor.GetProperties(settings);
            Assert.NotNull(shown["LookupEnglish"]);
            Assert.Null(shown["SearchLatin"]);
            Assert.Null(shown["ConnectionString"]);
        }

        [Fact]
        public void FormattingRules()
        {
            // The angle brackets, the ampersand and the quote become named entities, and é becomes
            // the numeric reference 233, its code point.
            Assert.Equal("&lt;b&gt; &amp; &quot;&#233;", Formatting.HtmlEncode("<b> & \"\u00e9"));
            Assert.Equal("a & b", Formatting.RemoveHtml("<p>a &amp; <i>b</i></p>"));
            Assert.Equal("Genese", "Gen\u00e8se".RemoveDiacritics());
            // The key match ignores case, so Key matches key, and a plus sign decodes to a space.
            // When the key is absent, the result is empty.
            Assert.Equal("a b", Formatting.GetUrlEncodedKey("x=1&Key=a+b", "key"));
            Assert.Equal("", Formatting.GetUrlEncodedKey("x=1", "key"));
            // A slash cannot appear in a file name, so it is replaced with an underscore.
            Assert.Equal("a_b", Formatting.MakeValidFileName("a/b"));
        }
    }
}
