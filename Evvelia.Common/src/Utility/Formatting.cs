/*
 * Static helpers for word wrapping, HTML and URL encoding, GDI+ text measurement, and file names,
 * processes and paths. Most methods are independent string transforms. ReplaceImagePathAuto and
 * GetTargetUrl both build paths from the executing assembly's directory, and GetUrlEncodedKey
 * decodes through UrlDecode. The only shared state is the log, which MeasureDisplayStringWidth
 * writes to when measuring throws.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Net;
using System.Text.RegularExpressions;
using System.Security.Cryptography;
using System.Globalization;
using System.Linq;
using System.Security.Principal;
using System.Runtime.InteropServices;
using System.Reflection;

using Evvelia.Common.Diagnostics;
using Evvelia.Common.Utility;
using System.Diagnostics;

namespace Evvelia.Common.Utility
{
    public static class Formatting
    {
        /// <summary>
        /// Shared logger; in this class only measurement failures are written to it.
        /// </summary>
        private static Log log = Log.Instance;

        public const int SQL_TIMEOUT_TRANSACTION              = 60;          // specify SQL command timeout in seconds for CommandTimeout property
        public const int TOOLTIP_LINE_LEN                     = 80;

        // URL add Extension Strings
        public static readonly string FILE_URL_PREFIX         = "file://";
        public static readonly string PATH_SEPARATOR          = "/";

        #region TEXT - Formatting

        /// <summary>
        /// Ordinal replacement of every occurrence of the placeholder prefix. Its trailing slash is
        /// consumed, so path must end with a separator to keep the rest of the link intact.
        /// </summary>
        private static string ReplaceImagePath(string html, string path)
        {
            return html.Replace("file://ApplicationPath/", path);
        }

        public static string ReplaceImagePathAuto(string html)
        {
            // Used to determine file path where assembly (exe) resides
            string exePath      = System.Reflection.Assembly.GetExecutingAssembly().Location;
            FileInfo exeInfo    = new FileInfo(exePath);
            string exeDir       = exeInfo.DirectoryName;

            // and generate a URL path that is used to locate the Help Image
            string url = Formatting.FILE_URL_PREFIX + exeDir + Formatting.PATH_SEPARATOR;         // example:  file://./MyDirectory
            return ReplaceImagePath(html, url);
        }

        /// <summary>
        /// Walks the text keeping space as the count of characters since the last CR, LF or
        /// inserted break. A space met after more than maxLength characters gets a break inserted
        /// before it, so the space starts the next line. Either kind of break is skipped when a
        /// line feed lies within five characters ahead. With maxLength 10, "aaaa bbbb cccc dddd"
        /// reaches the space at index 14 with space 14, giving "aaaa bbbb cccc" + NewLine + "
        /// dddd".
        /// </summary>
        public static string WordWrapText(string fullText, int maxLength)
        {
            for (int i = 0, space = 0; i < fullText.Length; i++)
            {
                if (fullText[i] == '\r')                    // Carriage return ends line
                    space = 0;
                if (fullText[i] == '\n')                    // Line Feed ends line
                    space = 0;
                if (fullText[i] == ' ' && space > maxLength)     // space characters, at least maxLength between line feeds
                {
                    space = 0;
                    int nextLineFeed = fullText.IndexOf('\n', i);
                    if (-1 == nextLineFeed || (-1 != nextLineFeed && (nextLineFeed - i > 5)))
                        fullText = fullText.Insert(i, Environment.NewLine);
                }
                // Tested after the space case, so a run of maxLength + 11 or more characters with
                // no qualifying space is split mid-word.
                if (space > maxLength + 10)                    // word length  at least maxLength between line feeds
                {
                    space = 0;
                    int nextLineFeed = fullText.IndexOf('\n', i);
                    if (-1 == nextLineFeed || (-1 != nextLineFeed && (nextLineFeed - i > 5)))
                        fullText = fullText.Insert(i, Environment.NewLine);
                }
                space++;
            }
            return fullText;
        }
        #endregion

        #region HTML - URL encoding and decoding

        /// <summary>
        /// Decodes, rather than adds, four entities: &amp;nbsp; becomes two spaces, and &amp;lt;,
        /// &amp;gt; and &amp;quot; become their characters. &amp;amp; and numeric references are
        /// left as they are.
        /// </summary>
        public static string AddHTML(string text)
        {
            StringBuilder html = new StringBuilder(text);
            html.Replace("&nbsp;", "  ");
            html.Replace("&lt;", "<");
            html.Replace("&gt;", ">");
            html.Replace("&quot;", "\"");
            return html.ToString();
        }

        /// <summary>
        /// Null yields null. The characters &lt;, &gt;, " and &amp; become named entities, and any
        /// character above 159 becomes a decimal reference, so é (233) gives "&amp;#233;".
        /// Everything else, '=' included, is copied unchanged.
        /// </summary>
        public static string HtmlEncode(string text)
        {
            if (text == null)
                return null;

            StringBuilder sb    = new StringBuilder(text.Length);
            int length          = text.Length;

            for (int i = 0; i < length; i++)
            {
                switch (text[i])
                {
                    case '<':
                        sb.Append("&lt;");
                        break;

                    case '>':
                        sb.Append("&gt;");
                        break;

                    case '"':
                        sb.Append("&quot;");
                        break;

                    case '&':
                        sb.Append("&amp;");
                        break;

                    case '=': // can be ascii 61
                    default:
                        if (text[i] > 159)
                        {
                            sb.Append("&#");
                            sb.Append(((int)text[i]).ToString(CultureInfo.InvariantCulture));
                            sb.Append(";");
                        }
                        else
                            sb.Append(text[i]);
                        break;
                }
            }
            return sb.ToString();
        }

        // UrlEncoding and UrlDecoding
        public static string UrlEncode(string text)
        {
            return Uri.EscapeDataString(text);
        }

        public static string UrlDecode(string text)
        {
            // Form encoding uses '+' for space, which UnescapeDataString leaves alone, so it is
            // converted first; a literal plus survives only when sent as %2B.
            text = text.Replace("+", " ");
            return Uri.UnescapeDataString(text);
        }

        /// <summary>
        /// Returns the decoded value of the first case-insensitive key match, or an empty string
        /// when the key is absent or its value is empty. Wrapping the input in '&amp;' lets the
        /// first and last pairs match "&amp;key=" and ensures a closing '&amp;'. For
        /// "a=1&amp;b=x%20y" and key "b": wrapped "&amp;a=1&amp;b=x%20y&amp;", idx 4, start 7, end
        /// 12, result "x y".
        /// </summary>
        public static string GetUrlEncodedKey(string urlEncoded, string key)
        {
            // Wrap string with '&' prefix and postfix to more easily search for keys
            urlEncoded = "&" + urlEncoded + "&";

            // Find key with case insensitivity
            int idx = urlEncoded.IndexOf("&" + key + "=", StringComparison.OrdinalIgnoreCase);

            // key not found
            if (idx < 0) return "";

            // Determine starting char, add 2 to account for '&' prefix and '='
            // to precede the value
            int start = idx + 2 + key.Length;

            // end 
            int end = urlEncoded.IndexOf("&", start);

            // no value key=value pair?
            if (end < 0) return "";

            // URL decode the value
            return Formatting.UrlDecode(urlEncoded.Substring(start, end - start));
        }

        #endregion

        #region Text - HTML and String Format Utilities

        /// <summary>
        /// Decodes entities before stripping, so encoded markup such as &amp;lt;b&amp;gt; is also
        /// removed as a tag. The lazy pattern deletes each '&lt;' through the nearest '&gt;', even
        /// across lines. Line breaks are then dropped, joining lines with no space. Each run of
        /// three spaces is deleted, so four spaces leave one.
        /// </summary>
        public static string RemoveHtml(string htmlText)
        {
            string result = WebUtility.HtmlDecode(htmlText);
            result = Regex.Replace(result, "<(.|\n)*?>", ""); //removes all the html tags...
            result = result.Replace("&nbsp;", ""); //will remove empty spacess
            result = result.Replace("&amp;", "&"); //replace ampersand just incase it doesn't do the replacement right
            result = result.Replace("   ", ""); //will remove empty spacess from the front of the remaining string
            result = result.Replace("\r", ""); //pesky carrige returns
            result = result.Replace("\n", ""); //pesky line feeds
            return result;
        }

        /// <summary>
        /// Decomposes to Form D so accents become separate combining marks, drops those marks, then
        /// recomposes: "café" becomes "cafe". Letters with no decomposition, such as ø, stay
        /// unchanged.
        /// </summary>
        public static string RemoveDiacritics(this string input)
        {
            var normalizedString = input.Normalize(NormalizationForm.FormD);
            var stringLen = normalizedString.Length;
            StringBuilder stringBuilder = new StringBuilder();

            for (int i = 0; i < stringLen; i++)
            {
                UnicodeCategory unicodeCategory = CharUnicodeInfo.GetUnicodeCategory(normalizedString[i]);
                if (unicodeCategory != UnicodeCategory.NonSpacingMark)
                    stringBuilder.Append(normalizedString[i]);
            }

            return stringBuilder.ToString().Normalize(NormalizationForm.FormC);
        }
        #endregion

        #region Text Measurement Utilities

        public static int MeasureDisplayStringWidth(Graphics graphics, string text, Font font)
        {
            return MeasureDisplayStringWidth(graphics, text, font, StringFormatFlags.MeasureTrailingSpaces);
        }

        /// <summary>
        /// Measures one character range spanning the whole text inside a 2000 by 1000 layout box.
        /// Returns the region's right edge plus one, truncated, so a right edge of 57.3 gives 58.
        /// Any exception is logged and 0 is returned.
        /// </summary>
        public static int MeasureDisplayStringWidth(Graphics graphics, string text, Font font, StringFormatFlags formatFlag)
        {
            int width = 0;
            try
            {
                RectangleF rect = new RectangleF(0, 0, 2000, 1000);                // Measure string.
                StringFormat format = new StringFormat(StringFormat.GenericDefault);

                // allow trailing spaces in string
                CharacterRange[] characterRanges;
                Region[] stringRegions = new Region[1];
                characterRanges = new CharacterRange[] { new CharacterRange(0, text.Length) };
                format.SetMeasurableCharacterRanges(characterRanges);
                format.FormatFlags = formatFlag;
                stringRegions = graphics.MeasureCharacterRanges(text, font, rect, format);

                // Get rectangle representing bounds of string.
                rect = stringRegions[0].GetBounds(graphics);
                width = (int)(rect.Right + 1.0f);
            }
            catch (Exception ex)
            {
                log.Write(Log.MsgType.Error, ex.Message, ex);
            }
            return width;
        }

        /// <summary>
        /// Replaces each run of characters that are invalid on the current platform with a single
        /// underscore, so on Windows "a&lt;&gt;b" becomes "a_b". Regex.Escape keeps those
        /// characters literal inside the class.
        /// </summary>
        public static string MakeValidFileName(string name)
        {
            string invalidChars = Regex.Escape(new string(Path.GetInvalidFileNameChars()));
            string invalidRegStr = string.Format(@"[{0}]+", invalidChars);

            return Regex.Replace(name, invalidRegStr, "_");
        }
        #endregion

        #region File Utilities

        public static bool ProcessExists(string name)
        {
            bool exists = false;
            // Process names omit the extension, so a trailing ".exe" is cut before the
            // case-insensitive compare; "Notepad.EXE" matches notepad.
            string match = name.ToLower().EndsWith(".exe") ? name.Substring(0, name.Length - 4).ToLower() : name.ToLower();

            Process[] processlist = Process.GetProcesses();
            foreach (Process process in processlist)
            {
                if (string.Compare(process.ProcessName.ToLower(), match, true) == 0)
                {
                    exists = true;
                    break;
                }
            }
            return exists;
        }

        /// <summary>
        /// Keeps only the file name of sourceUrl and places it under the subdirectory named by
        /// targetDirectory's enum name, beside the executing assembly. With the assembly in C:\App
        /// and source "docs/report.pdf", the result is C:\App\&lt;name&gt;\report.pdf.
        /// </summary>
        public static string GetTargetUrl(string sourceUrl, Types.LocalApplicationDirectory targetDirectory)
        {
            string fileName = Path.GetFileName(sourceUrl);
            string currentPath = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            string appPath = targetDirectory.ToString();

            return Path.Combine(Path.Combine(currentPath, appPath), fileName);
        }
        #endregion

    }
}
