namespace RendaVio
{
    /// <summary>
    /// The update status list of the updater window.
    /// </summary>
    public static class UpdateStatusListView
    {
        /// <summary>
        /// The images of the status list, as indexes into its image list (OK.bmp, Critical.bmp, Warning.bmp).
        /// </summary>
        public static class ImageType
        {
            /// <summary>
            /// A step that went well.
            /// </summary>
            public const int Information = 0;

            /// <summary>
            /// A step that failed.
            /// </summary>
            public const int Error = 1;
        }
    }
}
