/*
 * One chart bucket, a library and book pair with how many matches ChartDataReader counted there.
 */
namespace Evvelia.Backend.DataModel.DataObjects
{
    public class ChartData
    {
        public byte LibraryId { get; set; }
        public byte BookId { get; set; }
        public int Frequency { get; set; }
    }
}
