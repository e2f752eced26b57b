namespace Evvelia.Presentation.Controls
{
    /// <summary>
    /// The HTML font sizes (the size attribute of the font tag, 1 to 7) of a HypertextBox; NA leaves
    /// the size of the control's Font.
    /// </summary>
    public enum FontSize
    {
        NA,
        One,
        Two,
        Three,
        Four,
        Five,
        Six,
        Seven
    }
}
