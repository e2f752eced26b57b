/*
 * Holds one language record: its byte id, name, encoding name and right-to-left flag.
 */
namespace Evvelia.Backend.DataModel.DataObjects
{
    public class Language
    {
        public byte LanguageId { get; set; }
        public string Name { get; set; }
        public string Encoding { get; set; }
        public bool RightToLeft { get; set; }
    }
}
