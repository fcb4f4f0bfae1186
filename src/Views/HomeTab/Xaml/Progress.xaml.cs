/*
 * Draws a progress ring with SkiaSharp: each paint pass clears the canvas, strokes a blue full
 * oval, then strokes a red quarter arc over it.
 */
using System;
using SkiaSharp;
using SkiaSharp.Views.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Japanese.Views.HomeTab.Xaml
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Progress
    {
        SKPaint outlinePaint = new SKPaint
        {
            Style = SKPaintStyle.Stroke,
            StrokeWidth = 3,
            Color = SKColors.Black
        };

        SKPaint arcPaint = new SKPaint
        {
            Style = SKPaintStyle.Stroke,
            StrokeWidth = 15,
            Color = SKColors.Red
        };

        SKPaint noPaint = new SKPaint
        {
            Style = SKPaintStyle.Stroke,
            StrokeWidth = 15,
            Color = SKColors.Blue
        };

        SKPaint blackTextPaint = new SKPaint
        {
            Style = SKPaintStyle.Stroke,
            StrokeWidth = 15,
            Color = SKColors.Blue
        };

        public Progress()
        {
            InitializeComponent();
        }


        void OnCanvasViewPaintSurface(object sender, SKPaintSurfaceEventArgs args)
        {
            SKCanvas canvas = args.Surface.Canvas;              //Surface here refers to the canvas
            // Pixels per view unit; e.g. 300 pixels on a 100-unit view gives 3, so dividing pixel
            // sizes by it yields view units.
            float scale = args.Info.Width / (float)this.Width;  //Info here refers to the canvas size

            float height = args.Info.Height / scale;
            float centerWidth = ((args.Info.Width / scale) / 2);
            float centerHeight = height / 2;

            // Applied after computing the centre, so drawing uses view units while rendering at
            // full pixel density.
            canvas.Scale(scale);
            canvas.Clear();

            // The box is 70 wide and 134 tall: it reaches 99 below the centre but only 35 above,
            // so the oval sits low.
            SKRect rect = new SKRect(centerWidth - 35, centerHeight - 35,
                             centerWidth + 35, centerHeight + 99);

            canvas.Clear();
            // Create a Path object
            
            using (SKPath path = new SKPath())
            {
                // Skia angles run clockwise from the right, so a 360 sweep starting at 90 begins
                // at the bottom.
                path.AddArc(rect, 90, 360);
                canvas.DrawPath(path, noPaint);
            }

            // Create a Path object
            using (SKPath path = new SKPath())
            {
                // Drawn second so this red quarter, from the right edge to the bottom, lies over
                // the blue oval.
                path.AddArc(rect, 0, 90);
                canvas.DrawPath(path, arcPaint);
            }

            
        }
    }
}
