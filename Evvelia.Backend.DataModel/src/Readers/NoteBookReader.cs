/*
 * Reads NoteBook rows through the base reader: one notebook by id or, when the id is null, all of
 * them, ordered by verse address. CommandText and GetParameters test the same HasValue, so the
 * @NoteBookId placeholder and its parameter appear together or not at all.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using Evvelia.Common.Types;
using Evvelia.Backend.DataModel.DataObjects;
using Evvelia.Backend.DataModel.Mappers;

namespace Evvelia.Backend.DataModel.Readers {
    public class NoteBookReader : ObjectReader<NoteBook> {
        /// <summary>
        /// Null means no filter. It is set once in the constructor and read by both CommandText and
        /// GetParameters.
        /// </summary>
        Nullable<Guid> noteBookId;

        public NoteBookReader(Nullable<Guid> noteBookId) {
            this.noteBookId = noteBookId;
        }

        protected override string CommandText {
            get {
                var builder = new StringBuilder();
                builder.Append("SELECT * FROM NoteBook ");
                if (noteBookId.HasValue)
                    builder.Append("WHERE NoteBookId=@NoteBookId ");
                // Sorting runs through all five address columns, from left to right.
                builder.Append("ORDER BY LibraryId,BookId,ChapterId,VerseId,Addendum");
                return builder.ToString();
            }
        }

        protected override CommandType CommandType { get { return CommandType.Text; } }

        protected override List<IDataParameter> GetParameters() {
            var list = new List<IDataParameter>();

            if (this.noteBookId.HasValue) {
                var paramNoteBookId = DatabaseAdapter.CreateParameter();
                paramNoteBookId.ParameterName = "@NoteBookId";
                paramNoteBookId.DbType = DbType.Guid;
                paramNoteBookId.Value = noteBookId;
                list.Add(paramNoteBookId);
            }

            return list;
        }

        protected override MapperBase<NoteBook> GetMapper() {
            MapperBase<NoteBook> mapper = new NoteBookMapper();
            return mapper;
        }
    }
}
