using System.Globalization;
using System.Resources;

namespace Evvelia.Common.Localize.Properties
{
    /// <summary>
    /// Strongly typed access to the neutral resources (Resources.resx), which are embedded as
    /// Evvelia.Common.Localize.Resources, the base name ResourceHelper loads.
    /// </summary>
    public class Resources
    {
        #region Instance variable
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;
        #endregion

        #region Constructors
        internal Resources()
        {
        }
        #endregion

        #region Properties
        /// <summary>
        /// The cached ResourceManager of this assembly's resources.
        /// </summary>
        public static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("Evvelia.Common.Localize.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// Overrides the current thread's UI culture for lookups through this class.
        /// </summary>
        public static CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        /// <summary>
        /// Looks up the localized string named AtlasLocationTypeCity.
        /// </summary>
        public static string AtlasLocationTypeCity
        {
            get
            {
                return ResourceManager.GetString("AtlasLocationTypeCity", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up the localized string named AtlasLocationTypeEvent.
        /// </summary>
        public static string AtlasLocationTypeEvent
        {
            get
            {
                return ResourceManager.GetString("AtlasLocationTypeEvent", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up the localized string named AtlasLocationTypeLandmark.
        /// </summary>
        public static string AtlasLocationTypeLandmark
        {
            get
            {
                return ResourceManager.GetString("AtlasLocationTypeLandmark", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up the localized string named AtlasLocationTypePerson.
        /// </summary>
        public static string AtlasLocationTypePerson
        {
            get
            {
                return ResourceManager.GetString("AtlasLocationTypePerson", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up the localized string named AtlasLocationTypeRegion.
        /// </summary>
        public static string AtlasLocationTypeRegion
        {
            get
            {
                return ResourceManager.GetString("AtlasLocationTypeRegion", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up the localized string named AtlasLocationTypeRiver.
        /// </summary>
        public static string AtlasLocationTypeRiver
        {
            get
            {
                return ResourceManager.GetString("AtlasLocationTypeRiver", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up the localized string named CommonTypesLanguageUIArabic.
        /// </summary>
        public static string CommonTypesLanguageUIArabic
        {
            get
            {
                return ResourceManager.GetString("CommonTypesLanguageUIArabic", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up the localized string named CommonTypesLanguageUIAutomatic.
        /// </summary>
        public static string CommonTypesLanguageUIAutomatic
        {
            get
            {
                return ResourceManager.GetString("CommonTypesLanguageUIAutomatic", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up the localized string named CommonTypesLanguageUIChinese.
        /// </summary>
        public static string CommonTypesLanguageUIChinese
        {
            get
            {
                return ResourceManager.GetString("CommonTypesLanguageUIChinese", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up the localized string named CommonTypesLanguageUIEnglish.
        /// </summary>
        public static string CommonTypesLanguageUIEnglish
        {
            get
            {
                return ResourceManager.GetString("CommonTypesLanguageUIEnglish", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up the localized string named CommonTypesLanguageUIFrench.
        /// </summary>
        public static string CommonTypesLanguageUIFrench
        {
            get
            {
                return ResourceManager.GetString("CommonTypesLanguageUIFrench", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up the localized string named CommonTypesLanguageUIGerman.
        /// </summary>
        public static string CommonTypesLanguageUIGerman
        {
            get
            {
                return ResourceManager.GetString("CommonTypesLanguageUIGerman", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up the localized string named CommonTypesLanguageUIItalian.
        /// </summary>
        public static string CommonTypesLanguageUIItalian
        {
            get
            {
                return ResourceManager.GetString("CommonTypesLanguageUIItalian", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up the localized string named CommonTypesLanguageUIPolish.
        /// </summary>
        public static string CommonTypesLanguageUIPolish
        {
            get
            {
                return ResourceManager.GetString("CommonTypesLanguageUIPolish", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up the localized string named CommonTypesLanguageUIPortuguese.
        /// </summary>
        public static string CommonTypesLanguageUIPortuguese
        {
            get
            {
                return ResourceManager.GetString("CommonTypesLanguageUIPortuguese", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up the localized string named CommonTypesLanguageUISpanish.
        /// </summary>
        public static string CommonTypesLanguageUISpanish
        {
            get
            {
                return ResourceManager.GetString("CommonTypesLanguageUISpanish", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up the localized string named ProjectTypeAtlas.
        /// </summary>
        public static string ProjectTypeAtlas
        {
            get
            {
                return ResourceManager.GetString("ProjectTypeAtlas", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up the localized string named ProjectTypeBookLink.
        /// </summary>
        public static string ProjectTypeBookLink
        {
            get
            {
                return ResourceManager.GetString("ProjectTypeBookLink", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up the localized string named ProjectTypeBookMark.
        /// </summary>
        public static string ProjectTypeBookMark
        {
            get
            {
                return ResourceManager.GetString("ProjectTypeBookMark", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up the localized string named ProjectTypeCrossReference.
        /// </summary>
        public static string ProjectTypeCrossReference
        {
            get
            {
                return ResourceManager.GetString("ProjectTypeCrossReference", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up the localized string named ProjectTypeNoteBook.
        /// </summary>
        public static string ProjectTypeNoteBook
        {
            get
            {
                return ResourceManager.GetString("ProjectTypeNoteBook", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up the localized string named ProjectTypeProject.
        /// </summary>
        public static string ProjectTypeProject
        {
            get
            {
                return ResourceManager.GetString("ProjectTypeProject", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up the localized string named ProjectTypeSearchData.
        /// </summary>
        public static string ProjectTypeSearchData
        {
            get
            {
                return ResourceManager.GetString("ProjectTypeSearchData", resourceCulture);
            }
        }

        /// <summary>
        /// Looks up the localized string named ProjectTypeUnknown.
        /// </summary>
        public static string ProjectTypeUnknown
        {
            get
            {
                return ResourceManager.GetString("ProjectTypeUnknown", resourceCulture);
            }
        }
        #endregion
    }
}
