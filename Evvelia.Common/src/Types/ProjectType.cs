/*
 * Byte-backed project kinds from 0 to 7, with Project as the zero default. Each Display attribute
 * names a Resources string property for DisplayAttribute.GetName. Order runs one above the value,
 * from Project at 0 with Order 1 through Unknown at 7 with Order 8, so sorting by Order and
 * sorting by value agree.
 */
using System.ComponentModel.DataAnnotations;

namespace Evvelia.Common.Types
{
    using Evvelia.Common.Localize.Properties;

    public enum ProjectType : byte
    {
        [Display(Name = "ProjectTypeProject", ResourceType = typeof(Resources), Order = 1)]
        Project = 0,
        [Display(Name = "ProjectTypeBookMark", ResourceType = typeof(Resources), Order = 2)]
        BookMark = 1,
        [Display(Name = "ProjectTypeCrossReference", ResourceType = typeof(Resources), Order = 3)]
        CrossReference = 2,
        [Display(Name = "ProjectTypeNoteBook", ResourceType = typeof(Resources), Order = 4)]
        NoteBook = 3,
        /// <summary>
        /// The resource key for this member ends in SearchData, not in the member name.
        /// </summary>
        [Display(Name = "ProjectTypeSearchData", ResourceType = typeof(Resources), Order = 5)]
        Search = 4,
        [Display(Name = "ProjectTypeAtlas", ResourceType = typeof(Resources), Order = 6)]
        Atlas = 5,
        [Display(Name = "ProjectTypeBookLink", ResourceType = typeof(Resources), Order = 7)]
        BookLink = 6,
        [Display(Name = "ProjectTypeUnknown", ResourceType = typeof(Resources), Order = 8)]
        Unknown = 7
    }
}
