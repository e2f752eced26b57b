/*
 * Turns one data record into a Project, reading its two Guid identifiers, its name and its type.
 */
namespace Evvelia.Backend.DataModel.Mappers
{
    using System;
    using System.Data;

    using Evvelia.Backend.DataModel.DataObjects;
    using Evvelia.Common.Types;

    /// <summary>
    /// Maps a Project row, putting Guid.Empty, an empty name or ProjectType.Project in place of
    /// database nulls.
    /// </summary>
    public class ProjectMapper : MapperBase<Project>
    {
        protected override Project Map(IDataRecord record)
        {
            try
            {
                Project project = new Project();
                // Parsing the text form works whether the column comes back as a Guid or a string.
                // Text that does not parse makes Guid.Parse throw a FormatException.
                project.ProjectId = record["ProjectId"] == DBNull.Value ? Guid.Empty : Guid.Parse(record["ProjectId"].ToString());
                project.RecordId = record["RecordId"] == DBNull.Value ? Guid.Empty : Guid.Parse(record["RecordId"].ToString());
                project.Name = record["Name"] == DBNull.Value ? string.Empty : (string)record["Name"];
                // Convert.ToByte accepts any integer column type, and the byte is then cast to
                // ProjectType.
                project.Type = record["Type"] == DBNull.Value ? ProjectType.Project : (ProjectType)Convert.ToByte(record["Type"]);
                return project;
            }
            catch
            {
                // Rethrows unchanged, keeping the original stack trace for the caller.
                throw;
            }
        }
    }
}
