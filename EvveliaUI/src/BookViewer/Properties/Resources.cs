namespace BookViewer.Properties
{
    using System.Drawing;
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// Strongly typed access to the program's resources (Resources.resx): its images and the
    /// paths of the local pages.
    /// </summary>
    internal static class Resources
    {
        private static ResourceManager resourceManager;

        /// <summary>
        /// Gets the resource manager of this class.
        /// </summary>
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceManager == null)
                {
                    resourceManager = new ResourceManager("BookViewer.Properties.Resources", typeof(Resources).Assembly);
                }

                return resourceManager;
            }
        }

        /// <summary>
        /// Gets or sets the culture the resources are looked up for.
        /// </summary>
        internal static CultureInfo Culture { get; set; }

        /// <summary>
        /// Gets the image AddBookMark.
        /// </summary>
        internal static Bitmap AddBookMark
        {
            get { return (Bitmap)ResourceManager.GetObject("AddBookMark", Culture); }
        }

        /// <summary>
        /// Gets the image AddTableHS.
        /// </summary>
        internal static Bitmap AddTableHS
        {
            get { return (Bitmap)ResourceManager.GetObject("AddTableHS", Culture); }
        }

        /// <summary>
        /// Gets the image AddToFavoritesHS.
        /// </summary>
        internal static Bitmap AddToFavoritesHS
        {
            get { return (Bitmap)ResourceManager.GetObject("AddToFavoritesHS", Culture); }
        }

        /// <summary>
        /// Gets the image AddToProject.
        /// </summary>
        internal static Bitmap AddToProject
        {
            get { return (Bitmap)ResourceManager.GetObject("AddToProject", Culture); }
        }

        /// <summary>
        /// Gets the image AlignObjectsBottomHS.
        /// </summary>
        internal static Bitmap AlignObjectsBottomHS
        {
            get { return (Bitmap)ResourceManager.GetObject("AlignObjectsBottomHS", Culture); }
        }

        /// <summary>
        /// Gets the image AlignToGridHS.
        /// </summary>
        internal static Bitmap AlignToGridHS
        {
            get { return (Bitmap)ResourceManager.GetObject("AlignToGridHS", Culture); }
        }

        /// <summary>
        /// Gets the image BackgroundSoundHS.
        /// </summary>
        internal static Bitmap BackgroundSoundHS
        {
            get { return (Bitmap)ResourceManager.GetObject("BackgroundSoundHS", Culture); }
        }

        /// <summary>
        /// Gets the image BarCodeHS.
        /// </summary>
        internal static Bitmap BarCodeHS
        {
            get { return (Bitmap)ResourceManager.GetObject("BarCodeHS", Culture); }
        }

        /// <summary>
        /// Gets the image Book_openHS.
        /// </summary>
        internal static Bitmap Book_openHS
        {
            get { return (Bitmap)ResourceManager.GetObject("Book_openHS", Culture); }
        }

        /// <summary>
        /// Gets the image Calendar_scheduleHS.
        /// </summary>
        internal static Bitmap Calendar_scheduleHS
        {
            get { return (Bitmap)ResourceManager.GetObject("Calendar_scheduleHS", Culture); }
        }

        /// <summary>
        /// Gets the image ClosePreviewHH.
        /// </summary>
        internal static Bitmap ClosePreviewHH
        {
            get { return (Bitmap)ResourceManager.GetObject("ClosePreviewHH", Culture); }
        }

        /// <summary>
        /// Gets the image CopyHS.
        /// </summary>
        internal static Bitmap CopyHS
        {
            get { return (Bitmap)ResourceManager.GetObject("CopyHS", Culture); }
        }

        /// <summary>
        /// Gets the image DataContainer_MoveFirstHS.
        /// </summary>
        internal static Bitmap DataContainer_MoveFirstHS
        {
            get { return (Bitmap)ResourceManager.GetObject("DataContainer_MoveFirstHS", Culture); }
        }

        /// <summary>
        /// Gets the image DataContainer_MoveLastHS.
        /// </summary>
        internal static Bitmap DataContainer_MoveLastHS
        {
            get { return (Bitmap)ResourceManager.GetObject("DataContainer_MoveLastHS", Culture); }
        }

        /// <summary>
        /// Gets the image DataContainer_MoveNext.
        /// </summary>
        internal static Bitmap DataContainer_MoveNext
        {
            get { return (Bitmap)ResourceManager.GetObject("DataContainer_MoveNext", Culture); }
        }

        /// <summary>
        /// Gets the image DataContainer_MovePrevious.
        /// </summary>
        internal static Bitmap DataContainer_MovePrevious
        {
            get { return (Bitmap)ResourceManager.GetObject("DataContainer_MovePrevious", Culture); }
        }

        /// <summary>
        /// Gets the image EnvelopeHS.
        /// </summary>
        internal static Bitmap EnvelopeHS
        {
            get { return (Bitmap)ResourceManager.GetObject("EnvelopeHS", Culture); }
        }

        /// <summary>
        /// Gets the image ExecuteSearch.
        /// </summary>
        internal static Bitmap ExecuteSearch
        {
            get { return (Bitmap)ResourceManager.GetObject("ExecuteSearch", Culture); }
        }

        /// <summary>
        /// Gets the image FindHS.
        /// </summary>
        internal static Bitmap FindHS
        {
            get { return (Bitmap)ResourceManager.GetObject("FindHS", Culture); }
        }

        /// <summary>
        /// Gets the image GenVideoDoc_32x32_72.
        /// </summary>
        internal static Bitmap GenVideoDoc_32x32_72
        {
            get { return (Bitmap)ResourceManager.GetObject("GenVideoDoc_32x32_72", Culture); }
        }

        /// <summary>
        /// Gets the image GoToBookMark.
        /// </summary>
        internal static Bitmap GoToBookMark
        {
            get { return (Bitmap)ResourceManager.GetObject("GoToBookMark", Culture); }
        }

        /// <summary>
        /// Gets the image GoToNextHS.
        /// </summary>
        internal static Bitmap GoToNextHS
        {
            get { return (Bitmap)ResourceManager.GetObject("GoToNextHS", Culture); }
        }

        /// <summary>
        /// Gets the image GoToPrevious.
        /// </summary>
        internal static Bitmap GoToPrevious
        {
            get { return (Bitmap)ResourceManager.GetObject("GoToPrevious", Culture); }
        }

        /// <summary>
        /// Gets the image NewDocumentHS.
        /// </summary>
        internal static Bitmap NewDocumentHS
        {
            get { return (Bitmap)ResourceManager.GetObject("NewDocumentHS", Culture); }
        }

        /// <summary>
        /// Gets the image OpenSelectedItemHS.
        /// </summary>
        internal static Bitmap OpenSelectedItemHS
        {
            get { return (Bitmap)ResourceManager.GetObject("OpenSelectedItemHS", Culture); }
        }

        /// <summary>
        /// Gets the image PageWidthHS.
        /// </summary>
        internal static Bitmap PageWidthHS
        {
            get { return (Bitmap)ResourceManager.GetObject("PageWidthHS", Culture); }
        }

        /// <summary>
        /// Gets the image PortraitHS.
        /// </summary>
        internal static Bitmap PortraitHS
        {
            get { return (Bitmap)ResourceManager.GetObject("PortraitHS", Culture); }
        }

        /// <summary>
        /// Gets the image PreviousPageHS.
        /// </summary>
        internal static Bitmap PreviousPageHS
        {
            get { return (Bitmap)ResourceManager.GetObject("PreviousPageHS", Culture); }
        }

        /// <summary>
        /// Gets the image PublishToWebHS.
        /// </summary>
        internal static Bitmap PublishToWebHS
        {
            get { return (Bitmap)ResourceManager.GetObject("PublishToWebHS", Culture); }
        }

        /// <summary>
        /// Gets the image RemoveBookMark.
        /// </summary>
        internal static Bitmap RemoveBookMark
        {
            get { return (Bitmap)ResourceManager.GetObject("RemoveBookMark", Culture); }
        }

        /// <summary>
        /// Gets the image RenameFolderHS.
        /// </summary>
        internal static Bitmap RenameFolderHS
        {
            get { return (Bitmap)ResourceManager.GetObject("RenameFolderHS", Culture); }
        }

        /// <summary>
        /// Gets the image RepeatHS.
        /// </summary>
        internal static Bitmap RepeatHS
        {
            get { return (Bitmap)ResourceManager.GetObject("RepeatHS", Culture); }
        }

        /// <summary>
        /// Gets the image SaveAsWebPageHS.
        /// </summary>
        internal static Bitmap SaveAsWebPageHS
        {
            get { return (Bitmap)ResourceManager.GetObject("SaveAsWebPageHS", Culture); }
        }

        /// <summary>
        /// Gets the image TextboxHS.
        /// </summary>
        internal static Bitmap TextboxHS
        {
            get { return (Bitmap)ResourceManager.GetObject("TextboxHS", Culture); }
        }

        /// <summary>
        /// Gets the image VSProject_generatedfile.
        /// </summary>
        internal static Bitmap VSProject_generatedfile
        {
            get { return (Bitmap)ResourceManager.GetObject("VSProject_generatedfile", Culture); }
        }

        /// <summary>
        /// Gets the image VSProject_genericproject_small.
        /// </summary>
        internal static Bitmap VSProject_genericproject_small
        {
            get { return (Bitmap)ResourceManager.GetObject("VSProject_genericproject_small", Culture); }
        }

        /// <summary>
        /// Gets the image Web.
        /// </summary>
        internal static Bitmap Web
        {
            get { return (Bitmap)ResourceManager.GetObject("Web", Culture); }
        }

        /// <summary>
        /// Gets the image Webcontrol_Fileupload.
        /// </summary>
        internal static Bitmap Webcontrol_Fileupload
        {
            get { return (Bitmap)ResourceManager.GetObject("Webcontrol_Fileupload", Culture); }
        }

        /// <summary>
        /// Gets the image _112_DownArrowLong_Blue_32x32_72.
        /// </summary>
        internal static Bitmap _112_DownArrowLong_Blue_32x32_72
        {
            get { return (Bitmap)ResourceManager.GetObject("_112_DownArrowLong_Blue_32x32_72", Culture); }
        }

        /// <summary>
        /// Gets the image _112_LeftArrowLong_Blue_32x32_72.
        /// </summary>
        internal static Bitmap _112_LeftArrowLong_Blue_32x32_72
        {
            get { return (Bitmap)ResourceManager.GetObject("_112_LeftArrowLong_Blue_32x32_72", Culture); }
        }

        /// <summary>
        /// Gets the image _112_RightArrowLong_Blue_32x32_72.
        /// </summary>
        internal static Bitmap _112_RightArrowLong_Blue_32x32_72
        {
            get { return (Bitmap)ResourceManager.GetObject("_112_RightArrowLong_Blue_32x32_72", Culture); }
        }

        /// <summary>
        /// Gets the image _112_UpArrowLong_Blue_32x32_72.
        /// </summary>
        internal static Bitmap _112_UpArrowLong_Blue_32x32_72
        {
            get { return (Bitmap)ResourceManager.GetObject("_112_UpArrowLong_Blue_32x32_72", Culture); }
        }

        /// <summary>
        /// Gets the image ar.
        /// </summary>
        internal static Bitmap ar
        {
            get { return (Bitmap)ResourceManager.GetObject("ar", Culture); }
        }

        /// <summary>
        /// Gets the image book_addressHS.
        /// </summary>
        internal static Bitmap book_addressHS
        {
            get { return (Bitmap)ResourceManager.GetObject("book_addressHS", Culture); }
        }

        /// <summary>
        /// Gets the image bookmark.
        /// </summary>
        internal static Bitmap bookmark
        {
            get { return (Bitmap)ResourceManager.GetObject("bookmark", Culture); }
        }

        /// <summary>
        /// Gets the image cab.
        /// </summary>
        internal static Bitmap cab
        {
            get { return (Bitmap)ResourceManager.GetObject("cab", Culture); }
        }

        /// <summary>
        /// Gets the image clipboard.
        /// </summary>
        internal static Bitmap clipboard
        {
            get { return (Bitmap)ResourceManager.GetObject("clipboard", Culture); }
        }

        /// <summary>
        /// Gets the image commentary.
        /// </summary>
        internal static Bitmap commentary
        {
            get { return (Bitmap)ResourceManager.GetObject("commentary", Culture); }
        }

        /// <summary>
        /// Gets the image crossreference.
        /// </summary>
        internal static Bitmap crossreference
        {
            get { return (Bitmap)ResourceManager.GetObject("crossreference", Culture); }
        }

        /// <summary>
        /// Gets the image de.
        /// </summary>
        internal static Bitmap de
        {
            get { return (Bitmap)ResourceManager.GetObject("de", Culture); }
        }

        /// <summary>
        /// Gets the image delete.
        /// </summary>
        internal static Bitmap delete
        {
            get { return (Bitmap)ResourceManager.GetObject("delete", Culture); }
        }

        /// <summary>
        /// Gets the image delete1.
        /// </summary>
        internal static Bitmap delete1
        {
            get { return (Bitmap)ResourceManager.GetObject("delete1", Culture); }
        }

        /// <summary>
        /// Gets the image divinemercy.
        /// </summary>
        internal static Bitmap divinemercy
        {
            get { return (Bitmap)ResourceManager.GetObject("divinemercy", Culture); }
        }

        /// <summary>
        /// Gets the image en.
        /// </summary>
        internal static Bitmap en
        {
            get { return (Bitmap)ResourceManager.GetObject("en", Culture); }
        }

        /// <summary>
        /// Gets the image es.
        /// </summary>
        internal static Bitmap es
        {
            get { return (Bitmap)ResourceManager.GetObject("es", Culture); }
        }

        /// <summary>
        /// Gets the image fasting.
        /// </summary>
        internal static Bitmap fasting
        {
            get { return (Bitmap)ResourceManager.GetObject("fasting", Culture); }
        }

        /// <summary>
        /// Gets the image fish.
        /// </summary>
        internal static Bitmap fish
        {
            get { return (Bitmap)ResourceManager.GetObject("fish", Culture); }
        }

        /// <summary>
        /// Gets the image fr.
        /// </summary>
        internal static Bitmap fr
        {
            get { return (Bitmap)ResourceManager.GetObject("fr", Culture); }
        }

        /// <summary>
        /// Gets the image gear_2.
        /// </summary>
        internal static Bitmap gear_2
        {
            get { return (Bitmap)ResourceManager.GetObject("gear_2", Culture); }
        }

        /// <summary>
        /// Gets the image graphhs.
        /// </summary>
        internal static Bitmap graphhs
        {
            get { return (Bitmap)ResourceManager.GetObject("graphhs", Culture); }
        }

        /// <summary>
        /// Gets the image halffish.
        /// </summary>
        internal static Bitmap halffish
        {
            get { return (Bitmap)ResourceManager.GetObject("halffish", Culture); }
        }

        /// <summary>
        /// Gets the image it.
        /// </summary>
        internal static Bitmap it
        {
            get { return (Bitmap)ResourceManager.GetObject("it", Culture); }
        }

        /// <summary>
        /// Gets the image mynetworkplaces.
        /// </summary>
        internal static Bitmap mynetworkplaces
        {
            get { return (Bitmap)ResourceManager.GetObject("mynetworkplaces", Culture); }
        }

        /// <summary>
        /// Gets the image papalarms.
        /// </summary>
        internal static Bitmap papalarms
        {
            get { return (Bitmap)ResourceManager.GetObject("papalarms", Culture); }
        }

        /// <summary>
        /// Gets the image pl.
        /// </summary>
        internal static Bitmap pl
        {
            get { return (Bitmap)ResourceManager.GetObject("pl", Culture); }
        }

        /// <summary>
        /// Gets the image pt.
        /// </summary>
        internal static Bitmap pt
        {
            get { return (Bitmap)ResourceManager.GetObject("pt", Culture); }
        }

        /// <summary>
        /// Gets the image rosary.
        /// </summary>
        internal static Bitmap rosary
        {
            get { return (Bitmap)ResourceManager.GetObject("rosary", Culture); }
        }

        /// <summary>
        /// Gets the image saveHS.
        /// </summary>
        internal static Bitmap saveHS
        {
            get { return (Bitmap)ResourceManager.GetObject("saveHS", Culture); }
        }

        /// <summary>
        /// Gets the image search.
        /// </summary>
        internal static Bitmap search
        {
            get { return (Bitmap)ResourceManager.GetObject("search", Culture); }
        }

        /// <summary>
        /// Gets the image searchWeb.
        /// </summary>
        internal static Bitmap searchWeb
        {
            get { return (Bitmap)ResourceManager.GetObject("searchWeb", Culture); }
        }

        /// <summary>
        /// Gets the image stmichael.
        /// </summary>
        internal static Bitmap stmichael
        {
            get { return (Bitmap)ResourceManager.GetObject("stmichael", Culture); }
        }

        /// <summary>
        /// Gets the image user.
        /// </summary>
        internal static Bitmap user
        {
            get { return (Bitmap)ResourceManager.GetObject("user", Culture); }
        }

        /// <summary>
        /// Gets the image zh.
        /// </summary>
        internal static Bitmap zh
        {
            get { return (Bitmap)ResourceManager.GetObject("zh", Culture); }
        }

        /// <summary>
        /// Gets the image GoToCrossReference.
        /// </summary>
        internal static Bitmap GoToCrossReference
        {
            get { return (Bitmap)ResourceManager.GetObject("GoToCrossReference", Culture); }
        }

        /// <summary>
        /// Gets the image RemoveCrossReference.
        /// </summary>
        internal static Bitmap RemoveCrossReference
        {
            get { return (Bitmap)ResourceManager.GetObject("RemoveCrossReference", Culture); }
        }
    }
}
