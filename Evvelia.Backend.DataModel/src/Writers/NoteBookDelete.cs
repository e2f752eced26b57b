/*
 * Removes one notebook row by id with a parameterized DELETE. The id given to the constructor is
 * kept in a field, CommandText names it only through the @NoteBookId placeholder, and
 * GetParameters supplies the stored value under that name, so the SQL text is the same for every
 * id.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using System.Text;

using Evvelia.Backend.DataModel.DataObjects;
using Evvelia.Backend.DataModel.Mappers;

namespace Evvelia.Backend.DataModel.Writers
{
    /// <summary>
    /// Deletes the notebook row whose NoteBookId matches; an id with no row deletes nothing.
    /// </summary>
    public class NoteBookDelete : ObjectWriter<NoteBook>
    {
        /// <summary>
        /// Assigned only in the constructor, so one instance always deletes by the same id.
        /// </summary>
        private Guid noteBookId;
        public NoteBookDelete(Guid noteBookId)
        {
            this.noteBookId = noteBookId;
        }

        #region ObjectWriter<NoteBook> Members

        protected override string CommandText
        {
            get
            {
                StringBuilder commandText = new StringBuilder();
                commandText.Append("DELETE FROM NoteBook ");
                commandText.Append("WHERE ");
                commandText.Append("NoteBookId=@NoteBookId ");
                return commandText.ToString();
            }
        }

        protected override CommandType CommandType
        {
            // Text makes the provider execute the string as SQL, not as a stored procedure name.
            get { return CommandType.Text; }
        }

        protected override List<IDataParameter> GetParameters()
        {
            // The parameter name must match the @NoteBookId placeholder in CommandText.
            List<IDataParameter> parms = new List<IDataParameter>();
            DbParameter noteBookIdParam = DatabaseAdapter.CreateParameter();
            noteBookIdParam.ParameterName = "@NoteBookId";
            noteBookIdParam.DbType = DbType.Guid;
            noteBookIdParam.Value = noteBookId;
            parms.Add(noteBookIdParam);
            return parms;
        }
        #endregion
    }
}
