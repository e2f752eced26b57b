/*
 * Deletes one bookmark row selected by its BookMarkId, passed as a single Guid parameter.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using System.Text;
using Evvelia.Backend.DataModel.DataObjects;

namespace Evvelia.Backend.DataModel.Writers
{
    /// <summary>
    /// Deletes the bookmark whose BookMarkId matches; an id with no row deletes nothing.
    /// </summary>
    public class BookMarkDelete : ObjectWriter<BookMark>
    {
        /// <summary>
        /// This is the only value the delete uses, so no other column can narrow or widen it.
        /// </summary>
        private Guid bookMarkId;

        public BookMarkDelete(Guid bookMarkId)
        {
            this.bookMarkId = bookMarkId;
        }

        #region ObjectWriter<BookMark> Members

        protected override string CommandText
        {
            get { return "DELETE FROM BookMark WHERE BookMarkId=@BookMarkId"; }
        }

        protected override CommandType CommandType
        {
            get { return CommandType.Text; }
        }

        protected override List<IDataParameter> GetParameters()
        {
            List<IDataParameter> parms = new List<IDataParameter>();
            DbParameter bookMarkIdParam = DatabaseAdapter.CreateParameter();
            bookMarkIdParam.ParameterName = "@BookMarkId";
            bookMarkIdParam.DbType = DbType.Guid;
            bookMarkIdParam.Value = bookMarkId;
            parms.Add(bookMarkIdParam);
            return parms;
        }

        #endregion
    }
}
