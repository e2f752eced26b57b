using System;
using Evvelia.Common.Types;

namespace Evvelia.Backend.DataModel.DataObjects
{
    /// <summary>
    /// A row of the Project table: the project itself (RecordId empty) or one record filed in it.
    /// </summary>
    public class Project
    {
        #region Constructors

        public Project()
        {
        }

        /// <summary>
        /// Copies the columns of another project row.
        /// </summary>
        public Project(Project copyFrom)
        {
            this.ProjectId = copyFrom.ProjectId;
            this.RecordId = copyFrom.RecordId;
            this.Type = copyFrom.Type;
            this.Name = copyFrom.Name;
        }

        #endregion

        #region Public Properties

        public Guid ProjectId { get; set; }

        public Guid RecordId { get; set; }

        public ProjectType Type { get; set; }

        public string Name { get; set; }

        #endregion

        public override string ToString()
        {
            return this.Name;
        }
    }

    /// <summary>
    /// A project row together with the record it files.
    /// </summary>
    /// <typeparam name="T">The record type, e.g. BookMark.</typeparam>
    public class Project<T> : Project
    {
        #region Constructors

        public Project()
        {
        }

        public Project(Project copyFrom) : base(copyFrom)
        {
        }

        #endregion

        #region Public Properties

        public T Subject { get; set; }

        #endregion

        public override string ToString()
        {
            return (null != this.Subject) ? this.Subject.ToString() : base.ToString();
        }
    }
}
