/*
 * Compile-time string constants for paths, file extensions, table names, culture codes,
 * configuration names and content addresses. Because they are const, their values are copied into
 * every assembly that reads them, so changing one means rebuilding those assemblies.
 */
using System;

namespace Evvelia.Common.Resources
{
    public static class Constants
    {
        #region Fields

        /// <summary>
        /// This is a verbatim literal, so each \\ stays as two backslash characters. The leading .
        /// makes the path relative to the process's current directory rather than the executable's
        /// folder.
        /// </summary>
        public const string EVVELIA_DATABASE_FILEPATHNAME = @".\\Database\\bookview.cbs";
        public const string EVVELIA_NEW_PROJECT_NAME = "New Project";
        public const string EVVELIA_NOTEBOOK_EDIT_MODE = "EDIT MODE";
        public const string EVVELIA_NOTEBOOK_VIEW_MODE = "VIEW MODE";
        public const string EVVELIA_EXPORT_DAT_EXT = ".dat";
        public const string EVVELIA_EXPORT_XML_EXT = ".xml";
        public const string EVVELIA_INSTALL_FOLDER_MODULES = "Modules";
        public const string EVVELIA_TABLE_NAME_CROSSREFERENCE = "CrossReference";
        public const string EVVELIA_TABLE_NAME_BOOKMARK = "BookMark";
        public const string EVVELIA_TABLE_NAME_NOTEBOOK = "NoteBook";
        public const string EVVELIA_TABLE_NAME_ATLAS = "Atlas";
        public const string EVVELIA_TABLE_NAME_VERSEATLASMAPPING = "VerseAtlasMapping";
        /// <summary>
        /// These are two-letter ISO 639-1 codes, usable as neutral culture names for CultureInfo.
        /// </summary>
        public const string EVVELIA_LOCALIZE_ENGLISH = "en";
        public const string EVVELIA_LOCALIZE_SPANISH = "es";
        public const string EVVELIA_LOCALIZE_PORTUGUESE = "pt";
        public const string EVVELIA_LOCALIZE_GERMAN = "de";
        public const string EVVELIA_LOCALIZE_FRENCH = "fr";
        public const string EVVELIA_LOCALIZE_ITALIAN = "it";
        public const string EVVELIA_LOCALIZE_POLISH = "pl";
        public const string EVVELIA_LOCALIZE_ARABIC = "ar";
        public const string EVVELIA_LOCALIZE_CHINESE = "zh";
        public const string EVVELIA_CONFIG_DOCK_LAYOUT_DEFAULT = "DefaultLayout.config";
        public const string EVVELIA_CONFIG_REGISTRY_SUBKEY = @"Software\Meldeza Corporation\Evvelia Bible Study";
        public const string EVVELIA_CONFIG_DESKMETRICS_GUID = "YOUR_DESKMETRICS_APP_ID";
        public const string EVVELIA_CONTENT_URL_DAILYHOMILY = "http://www.olamshrine.com/Mass_homilies.html";
        public const string EVVELIA_CONTENT_URL_UNDERCONSTRUCTION = @".\\Images\\Under Construction.htm";
        public const string EVVELIA_CONTENT_URL_DAILYROSARY = @".\\Devotions\\Holy Rosary.htm";
        /// <summary>
        /// Format template for string.Format with three arguments. The 00 specifier pads each
        /// argument to at least two digits, so the arguments 7, 4 and 25 produce 070425 in the
        /// address.
        /// </summary>
        public const string EVVELIA_CONTENT_URL_NOREADINGS = "http://www.usccb.org/bible/readings/{0:00}{1:00}{2:00}.cfm";
        public const string EVVELIA_CONTENT_URL_ABBREVIATIONS = @".\\Help\\Abbreviations.htm";
        public const string EVVELIA_CONTENT_URL_DIVINEMERCY = @".\\Devotions\\Chaplet of Divine Mercy.htm";
        public const string EVVELIA_CONTENT_URL_STMICHAEL = @".\\Devotions\\Chaplet of St. Michael.htm";
        public const string EVVELIA_CONTENT_URL_DEMOVIDEO = "http://www.gloria.tv/?media=269953";
        public const string EVVELIA_CONTENT_URL_REPORTBUG = "http://www.meldeza.com/index.php?option=com_agora&Itemid=40";
        /// <summary>
        /// This is a regular literal, so each \\ becomes a single backslash. ADO.NET replaces
        /// |DataDirectory| at connection time with the application domain's DataDirectory setting,
        /// and the file named is the same one as in EVVELIA_DATABASE_FILEPATHNAME.
        /// </summary>
        public const string EVVELIA_CONNECTION_STRING_MSQLCE = "Data Source ='|DataDirectory|\\Database\\bookview.cbs';Temp File Directory='';Case Sensitive=True;Max Database Size=4091;Max Buffer Size=1024;Persist Security Info=False;Encrypt Database=False;Temp File Max Size=4091";

        #endregion
    }


}
