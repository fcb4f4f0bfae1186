// Stands in for SkiaSharp.Views.Forms' SKCanvasView and SKPaintSurfaceEventArgs. With no renderer,
// the view draws itself: InvalidateSurface (also called when the view gets a size) makes a real
// SKSurface of the view's size in layout units (360 x 100 before layout) and raises PaintSurface.
using System;
using Xamarin.Forms;

namespace SkiaSharp.Views.Forms
{
    public class SKCanvasView : View
    {
        public event EventHandler<SKPaintSurfaceEventArgs> PaintSurface;

        public void InvalidateSurface()
        {
            var info = new SKImageInfo(Width > 0 ? (int)Math.Ceiling(Width) : 360, Height > 0 ? (int)Math.Ceiling(Height) : 100);
            using (var surface = SKSurface.Create(info))
                PaintSurface?.Invoke(this, new SKPaintSurfaceEventArgs(surface, info));
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            InvalidateSurface();
        }
    }

    public class SKPaintSurfaceEventArgs : EventArgs
    {
        public SKPaintSurfaceEventArgs(SKSurface surface, SKImageInfo info)
        {
            Surface = surface;
            Info = info;
        }

        public SKSurface Surface { get; }

        public SKImageInfo Info { get; }
    }
}
