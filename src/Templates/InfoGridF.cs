namespace Japanese.Templates
{
    /// <summary>
    /// An InfoGrid whose Text1 is a Font Awesome glyph.
    /// </summary>
    public class InfoGridF : InfoGrid
    {
        public InfoGridF() : base(new AwesomeXS300Label())
        {
        }
    }
}
