/*
 * Byte-backed kinds of atlas entry, numbered from 1 so that the zero default matches no member.
 * Each Display attribute names a string property on the localized Resources class, which
 * DisplayAttribute.GetName reads, and its Order, equal to the numeric value here, sets the listing
 * order.
 */
using System.ComponentModel.DataAnnotations;

namespace Evvelia.Common.Types
{
    using Evvelia.Common.Localize.Properties;

    public enum AtlasLocationType : byte
    {
        [Display(Name = "AtlasLocationTypeCity", ResourceType = typeof(Resources), Order = 1)]
        City = 1,
        [Display(Name = "AtlasLocationTypePerson", ResourceType = typeof(Resources), Order = 2)]
        Person = 2,
        [Display(Name = "AtlasLocationTypeRegion", ResourceType = typeof(Resources), Order = 3)]
        Region = 3,
        [Display(Name = "AtlasLocationTypeLandmark", ResourceType = typeof(Resources), Order = 4)]
        Landmark = 4,
        [Display(Name = "AtlasLocationTypeRiver", ResourceType = typeof(Resources), Order = 5)]
        River = 5,
        [Display(Name = "AtlasLocationTypeEvent", ResourceType = typeof(Resources), Order = 6)]
        Event = 6
    }
}
