/*
 * Declares ProjectExtendedReader, an internal class with no members.
 */
using System.Data.Common;

using Evvelia.Backend.DataModel.DataObjects;
using Evvelia.Backend.DataModel.Mappers;

namespace Evvelia.Backend.DataModel.Readers
{
    class ProjectExtendedReader
    {
    }
}
