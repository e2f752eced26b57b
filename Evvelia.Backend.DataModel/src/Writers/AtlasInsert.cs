/*
 * Writes one new row to the Atlas table from values passed to the constructor, the id included.
 * The constructor only stores the values. GetParameters turns each one into a typed parameter
 * named like its placeholder in CommandText. AddParameter sends a null value as DBNull.Value.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using Evvelia.Backend.DataModel.DataObjects;

namespace Evvelia.Backend.DataModel.Writers
{
    /// <summary>
    /// Inserts one place on the map. The caller supplies the id.
    /// </summary>
    public class AtlasInsert : ObjectWriter<Atlas>
    {
        /// <summary>
        /// Each field matches one column of the insert. type holds the numeric value that
        /// AtlasMapper later reads back into AtlasLocationType.
        /// </summary>
        private Guid atlasId;
        private string matchId;
        private string title;
        private byte type;
        private byte weight;
        private byte zoomVisible;
        private double latitude;
        private double longitude;
        private bool userCreated;
        private string comment;

        public AtlasInsert(Guid atlasId, string matchId, string title, byte type, byte weight, byte zoomVisible, double latitude, double longitude, bool userCreated, string comment)
        {
            this.atlasId = atlasId;
            this.matchId = matchId;
            this.title = title;
            this.type = type;
            this.weight = weight;
            this.zoomVisible = zoomVisible;
            this.latitude = latitude;
            this.longitude = longitude;
            this.userCreated = userCreated;
            this.comment = comment;
        }

        #region ObjectWriter<Atlas> Members

        /// <summary>
        /// The placeholder names in VALUES must match those given in GetParameters exactly.
        /// </summary>
        protected override string CommandText
        {
            get
            {
                return "INSERT INTO Atlas (AtlasId, MatchId, Title, Type, Weight, ZoomVisible, Latitude, Longitude, UserCreated, Comment) " +
                       "VALUES(@AtlasId, @MatchId, @Title, @Type, @Weight, @ZoomVisible, @Latitude, @Longitude, @UserCreated, @Comment)";
            }
        }

        protected override CommandType CommandType
        {
            get { return CommandType.Text; }
        }

        protected override List<IDataParameter> GetParameters()
        {
            List<IDataParameter> parms = new List<IDataParameter>();
            this.AddParameter(parms, "@AtlasId", DbType.Guid, this.atlasId);
            this.AddParameter(parms, "@MatchId", DbType.String, this.matchId);
            this.AddParameter(parms, "@Title", DbType.String, this.title);
            this.AddParameter(parms, "@Type", DbType.Byte, this.type);
            this.AddParameter(parms, "@Weight", DbType.Byte, this.weight);
            this.AddParameter(parms, "@ZoomVisible", DbType.Byte, this.zoomVisible);
            this.AddParameter(parms, "@Latitude", DbType.Double, this.latitude);
            this.AddParameter(parms, "@Longitude", DbType.Double, this.longitude);
            this.AddParameter(parms, "@UserCreated", DbType.Boolean, this.userCreated);
            this.AddParameter(parms, "@Comment", DbType.String, this.comment);
            return parms;
        }

        #endregion

        /// <summary>
        /// Only the string fields can be null here, since the other fields are boxed value types. A
        /// null string is written as NULL, and AtlasMapper reads that back as an empty string.
        /// </summary>
        private void AddParameter(List<IDataParameter> parms, string name, DbType dbType, object value)
        {
            DbParameter parameter = DatabaseAdapter.CreateParameter();
            parameter.ParameterName = name;
            parameter.DbType = dbType;
            parameter.Value = value ?? DBNull.Value;
            parms.Add(parameter);
        }
    }
}
