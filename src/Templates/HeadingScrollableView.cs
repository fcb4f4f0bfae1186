namespace Japanese.Templates
{
    /// <summary>
    /// The tab pages: the title stays at the top and InnerContent scrolls under it.
    /// </summary>
    public class HeadingScrollableView : HeadingView
    {
        public HeadingScrollableView() : base(true)
        {
        }
    }
}
