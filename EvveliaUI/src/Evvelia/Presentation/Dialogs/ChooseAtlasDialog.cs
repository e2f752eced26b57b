namespace Evvelia.Presentation.Dialogs
{
    using System.Collections.Generic;
    using Backend.DataModel.DataObjects;

    /// <summary>
    /// Choose one of several map places of a verse.
    /// </summary>
    public class ChooseAtlasDialog : ChooseItemDialog
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ChooseAtlasDialog"/> class.
        /// </summary>
        /// <param name="atlases">The places to choose from</param>
        public ChooseAtlasDialog(List<Atlas> atlases)
            : base("Atlas", atlases)
        {
        }

        /// <summary>
        /// Gets the chosen place.
        /// </summary>
        public Atlas Atlas
        {
            get
            {
                return this.SelectedItem as Atlas;
            }
        }
    }
}
