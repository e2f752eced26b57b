namespace Evvelia.Presentation.Controls
{
    /// <summary>
    /// The liturgical colour of a day. CalendarDayWindow casts the stored CalendarDay.Color byte to
    /// this type, so the numbers are the colour codes of the CalendarDay table.
    /// </summary>
    public enum LiturgicalColor : byte
    {
        White = 0,
        Red = 1,
        Rose = 2,
        Green = 3,
        Violet = 4,
        Black = 5,
        Purple = 6,
        Crimson = 7,
        BlueViolet = 8,
        DullGold = 9
    }
}
