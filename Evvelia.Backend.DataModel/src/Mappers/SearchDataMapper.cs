/*
 * Builds a SearchData from one row of a verse query that also carries library and book metadata.
 * Each column falls back to 0 or an empty string on DBNull. Type converts through Convert.ToByte
 * into LibraryType, and the corder and border aliases fill the separate Library and Book sort
 * orders through casts.
 */
using System;
using System.Data;
using Evvelia.Common.Types;
using Evvelia.Backend.DataModel.DataObjects;

namespace Evvelia.Backend.DataModel.Mappers
{
    public class SearchDataMapper : MapperBase<Evvelia.Backend.DataModel.DataObjects.SearchData>
    {
        #region MapperBase<Evvelia.Backend.DataModel.DataObjects.SearchData> Members

        protected override SearchData Map(IDataRecord record)
        {
            try
            {
                SearchData search = new SearchData();
                search.LibraryId = (DBNull.Value == record["LibraryId"]) ? (byte)0 : (Byte)record["LibraryId"];
                search.Type = (DBNull.Value != record["Type"]) ? (LibraryType)(Convert.ToByte(record["Type"])) : default(LibraryType);
                ((Library)search).SortOrder = (DBNull.Value == record["corder"]) ? 0 : (int)record["corder"];
                search.LanguageId = (DBNull.Value == record["LanguageId"]) ? (byte)0 : (Byte)record["LanguageId"];
                search.BookId = (DBNull.Value == record["BookId"]) ? (byte)0 : (Byte)record["BookId"];
                ((Book)search).SortOrder = (DBNull.Value == record["border"]) ? 0 : (int)record["border"];
                search.ChapterId = (DBNull.Value == record["ChapterId"]) ? (byte)0 : (Byte)record["ChapterId"];
                search.Addendum = (DBNull.Value == record["Addendum"]) ? (byte)0 : (Byte)record["Addendum"];
                search.VerseId = (DBNull.Value == record["VerseId"]) ? (byte)0 : (Byte)record["VerseId"];
                search.Xml = (DBNull.Value == record["Xml"]) ? string.Empty : (String)record["Xml"];
                // The verse text is Xml followed by XmlExtra, and either part contributes nothing
                // when it is DBNull.
                search.Xml += (DBNull.Value == record["XmlExtra"]) ? string.Empty : (String)record["XmlExtra"];
                // Category is not read from the row; it is always set to the SearchCategory
                // default, so any other category must be assigned after mapping.
                search.Category = default(SearchCategory);
                return search;
            }
            catch
            {
                throw;
            }
        }

        #endregion
    }
}
