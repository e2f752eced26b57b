/*
 * Byte-backed interface language choices, where Automatic is 0 and therefore the default. Each
 * Display attribute points at a string property on the localized Resources class, read through
 * DisplayAttribute.GetName, and its Order equals the numeric value. The numbers differ from
 * LanguageId: French is 4 here but 2 there, so casting LanguageUI.French to LanguageId gives
 * Portuguese.
 */
using System.ComponentModel.DataAnnotations;

namespace Evvelia.Common.Types
{
    using Evvelia.Common.Localize.Properties;

    public enum LanguageUI : byte
    {
        /// <summary>
        /// Automatic has no counterpart in LanguageId or among the culture codes in Constants.
        /// </summary>
        [Display(Name = "CommonTypesLanguageUIAutomatic", ResourceType = typeof(Resources), Order = 0)]
        Automatic = 0,
        [Display(Name = "CommonTypesLanguageUIEnglish", ResourceType = typeof(Resources), Order = 1)]
        English = 1,
        [Display(Name = "CommonTypesLanguageUISpanish", ResourceType = typeof(Resources), Order = 2)]
        Spanish = 2,
        [Display(Name = "CommonTypesLanguageUIPortuguese", ResourceType = typeof(Resources), Order = 3)]
        Portuguese = 3,
        [Display(Name = "CommonTypesLanguageUIFrench", ResourceType = typeof(Resources), Order = 4)]
        French = 4,
        [Display(Name = "CommonTypesLanguageUIGerman", ResourceType = typeof(Resources), Order = 5)]
        German = 5,
        [Display(Name = "CommonTypesLanguageUIPolish", ResourceType = typeof(Resources), Order = 6)]
        Polish = 6,
        [Display(Name = "CommonTypesLanguageUIItalian", ResourceType = typeof(Resources), Order = 7)]
        Italian = 7,
        [Display(Name = "CommonTypesLanguageUIArabic", ResourceType = typeof(Resources), Order = 8)]
        Arabic = 8,
        [Display(Name = "CommonTypesLanguageUIChinese", ResourceType = typeof(Resources), Order = 9)]
        Chinese = 9
    }
}
