namespace Evvelia.Presentation.Dialogs
{
    using System.Collections.Generic;
    using Backend.DataModel.DataObjects;

    /// <summary>
    /// Choose one of several cross references of a verse.
    /// </summary>
    public class ChooseCrossReferenceDialog : ChooseItemDialog
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ChooseCrossReferenceDialog"/> class.
        /// </summary>
        /// <param name="crossReferences">The cross references to choose from</param>
        public ChooseCrossReferenceDialog(List<CrossReference> crossReferences)
            : base("Cross References", crossReferences)
        {
        }

        /// <summary>
        /// Gets the chosen cross reference.
        /// </summary>
        public CrossReference SelectedCrossReference
        {
            get
            {
                return this.SelectedItem as CrossReference;
            }
        }
    }
}
