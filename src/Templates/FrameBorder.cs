/*
 * A Frame without a shadow whose background, border colour, corner radius, margin and padding
 * follow dynamic resources, so a theme change restyles it live.
 */
using Xamarin.Forms;

namespace Japanese.Templates
{
    public class FrameBorder : Frame
    {
        public FrameBorder()
        {
            HasShadow = false;
            SetDynamicResource(BackgroundColorProperty, "FrameBackgroundColor");
            SetDynamicResource(BorderColorProperty, "FrameBorderColor");
            SetDynamicResource(CornerRadiusProperty, "FrameCornerRadius");
            SetDynamicResource(MarginProperty, "FrameMargin");
            SetDynamicResource(PaddingProperty, "FrameBorderPadding");
        }
    }
}
