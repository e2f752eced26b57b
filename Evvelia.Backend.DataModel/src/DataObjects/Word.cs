/*
 * Holds a word's string WordId together with its byte LanguageId.
 */
namespace Evvelia.Backend.DataModel.DataObjects
{
    public class Word
    {
        #region Public Properties

        public string WordId { get; set; }
        public byte LanguageId { get; set; }
        
        #endregion    
    }
}
