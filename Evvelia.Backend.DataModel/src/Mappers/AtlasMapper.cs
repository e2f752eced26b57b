/*
 * Turns one place record into an Atlas object, putting a default in place of each DBNull:
 * Guid.Empty for the id, an empty string for text, 0 for numbers, false for UserCreated and City
 * for the location type.
 */
using System;
using System.Data;
using Evvelia.Common.Types;
using Evvelia.Backend.DataModel.DataObjects;

namespace Evvelia.Backend.DataModel.Mappers
{
    /// <summary>
    /// Maps an Atlas row (a place on the map).
    /// </summary>
    public class AtlasMapper : MapperBase<Atlas>
    {
        /// <summary>
        /// Columns are read by name, so the query must return all ten of them. Weight, ZoomVisible
        /// and UserCreated are unboxed directly and must be stored exactly as byte and bool, or the
        /// cast throws InvalidCastException. Type, Latitude and Longitude go through Convert and
        /// accept any numeric column type.
        /// </summary>
        protected override Atlas Map(IDataRecord record)
        {
            // AtlasId is parsed from its string form, so this works whether the column comes back
            // as a Guid or as a string.
            return new Atlas
            {
                AtlasId = (record["AtlasId"] == DBNull.Value ? Guid.Empty : Guid.Parse(record["AtlasId"].ToString())),
                MatchId = (record["MatchId"] == DBNull.Value ? string.Empty : (string)record["MatchId"]),
                Title = (record["Title"] == DBNull.Value ? string.Empty : (string)record["Title"]),
                Type = (record["Type"] == DBNull.Value ? AtlasLocationType.City : (AtlasLocationType)Convert.ToByte(record["Type"])),
                Weight = (record["Weight"] == DBNull.Value ? (byte)0 : (byte)record["Weight"]),
                ZoomVisible = (record["ZoomVisible"] == DBNull.Value ? (byte)0 : (byte)record["ZoomVisible"]),
                Latitude = (record["Latitude"] == DBNull.Value ? 0d : Convert.ToDouble(record["Latitude"])),
                Longitude = (record["Longitude"] == DBNull.Value ? 0d : Convert.ToDouble(record["Longitude"])),
                UserCreated = (record["UserCreated"] != DBNull.Value ? (bool)record["UserCreated"] : false),
                Comment = (record["Comment"] == DBNull.Value ? string.Empty : (string)record["Comment"])
            };
        }
    }
}
