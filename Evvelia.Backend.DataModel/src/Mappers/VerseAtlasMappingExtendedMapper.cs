/*
 * Builds one VerseAtlasMapping from a joined row holding both the place columns and the
 * verse-marker columns. A single object therefore carries the place's coordinates and the verse
 * position it is marked on. Two separate UserCreated columns feed two separate members.
 */
using System;
using System.Data;
using Evvelia.Common.Types;
using Evvelia.Backend.DataModel.DataObjects;

namespace Evvelia.Backend.DataModel.Mappers
{
    /// <summary>
    /// Maps a place joined to the verse it is marked on. The place's UserCreated (AtlasUserCreated)
    /// goes to the Atlas level, the marker's (MarkerUserCreated) to the mapping's own.
    /// </summary>
    public class VerseAtlasMappingExtendedMapper : MapperBase<VerseAtlasMapping>
    {
        /// <summary>
        /// The place and position columns follow the same null defaults as AtlasMapper and
        /// BookMarkMapper. The record must contain both AtlasUserCreated and MarkerUserCreated,
        /// because the plain UserCreated name would be ambiguous after the join.
        /// </summary>
        protected override VerseAtlasMapping Map(IDataRecord record)
        {
            // In the initializer, UserCreated binds to the mapping's own member and takes the
            // marker's flag. The statement after it casts to Atlas so that its assignment reaches
            // the member declared on Atlas instead.
            VerseAtlasMapping mapping = new VerseAtlasMapping
            {
                AtlasId = (record["AtlasId"] == DBNull.Value ? Guid.Empty : Guid.Parse(record["AtlasId"].ToString())),
                MatchId = (record["MatchId"] == DBNull.Value ? string.Empty : (string)record["MatchId"]),
                Title = (record["Title"] == DBNull.Value ? string.Empty : (string)record["Title"]),
                Type = (record["Type"] == DBNull.Value ? AtlasLocationType.City : (AtlasLocationType)Convert.ToByte(record["Type"])),
                Weight = (record["Weight"] == DBNull.Value ? (byte)0 : (byte)record["Weight"]),
                ZoomVisible = (record["ZoomVisible"] == DBNull.Value ? (byte)0 : (byte)record["ZoomVisible"]),
                Latitude = (record["Latitude"] == DBNull.Value ? 0d : Convert.ToDouble(record["Latitude"])),
                Longitude = (record["Longitude"] == DBNull.Value ? 0d : Convert.ToDouble(record["Longitude"])),
                Comment = (record["Comment"] == DBNull.Value ? string.Empty : (string)record["Comment"]),
                LibraryId = (record["LibraryId"] == DBNull.Value ? (byte)0 : (byte)record["LibraryId"]),
                BookId = (record["BookId"] == DBNull.Value ? (byte)0 : (byte)record["BookId"]),
                ChapterId = (record["ChapterId"] == DBNull.Value ? (byte)0 : (byte)record["ChapterId"]),
                VerseId = (record["VerseId"] == DBNull.Value ? (byte)0 : (byte)record["VerseId"]),
                Addendum = (record["Addendum"] == DBNull.Value ? (byte)0 : (byte)record["Addendum"]),
                UserCreated = (record["MarkerUserCreated"] != DBNull.Value ? (bool)record["MarkerUserCreated"] : false),
                Range = (record["Range"] == DBNull.Value ? (byte)0 : (byte)record["Range"])
            };
            ((Atlas)mapping).UserCreated = (record["AtlasUserCreated"] != DBNull.Value ? (bool)record["AtlasUserCreated"] : false);
            // A null in either flag column gives false for that flag.
            return mapping;
        }
    }
}
