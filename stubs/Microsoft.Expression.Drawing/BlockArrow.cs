// Stand-in for BlockArrow of the Blend SDK's Microsoft.Expression.Drawing.dll, a third-party WPF library that no
// package registry serves. It holds only what the tree uses: an arrow shape with its Orientation.
using System.Windows;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Shapes;

[assembly: XmlnsDefinition("http://schemas.microsoft.com/expression/2010/drawing", "Microsoft.Expression.Shapes")]
[assembly: XmlnsDefinition("http://schemas.microsoft.com/expression/2010/drawing", "Microsoft.Expression.Media")]

namespace Microsoft.Expression.Media
{
    public enum ArrowOrientation
    {
        Left,
        Right,
        Up,
        Down
    }
}

namespace Microsoft.Expression.Shapes
{
    using Microsoft.Expression.Media;

    public class BlockArrow : Shape
    {
        public static readonly DependencyProperty OrientationProperty = DependencyProperty.Register("Orientation", typeof(ArrowOrientation), typeof(BlockArrow),
            new FrameworkPropertyMetadata(ArrowOrientation.Right, FrameworkPropertyMetadataOptions.AffectsRender));

        public ArrowOrientation Orientation
        {
            get { return (ArrowOrientation)GetValue(OrientationProperty); }
            set { SetValue(OrientationProperty, value); }
        }

        /// <summary>
        /// The proportions are fixed in this stub, whereas Blend's BlockArrow sets them with its
        /// ArrowheadAngle and ArrowBodySize properties.
        /// </summary>
        protected override Geometry DefiningGeometry
        {
            get
            {
                double w = double.IsNaN(Width) ? (ActualWidth > 0 ? ActualWidth : 10) : Width;
                double h = double.IsNaN(Height) ? (ActualHeight > 0 ? ActualHeight : 10) : Height;
                bool vertical = Orientation == ArrowOrientation.Up || Orientation == ArrowOrientation.Down;
                double length = vertical ? h : w, thickness = vertical ? w : h;
                // Along the arrow and across it: a shaft of half the thickness and a head of half the length.
                double[,] outline =
                {
                    { 0, thickness / 4 }, { length / 2, thickness / 4 }, { length / 2, 0 }, { length, thickness / 2 },
                    { length / 2, thickness }, { length / 2, thickness * 3 / 4 }, { 0, thickness * 3 / 4 }
                };
                var figure = new PathFigure { IsClosed = true, IsFilled = true };
                for (int i = 0; i < outline.GetLength(0); i++)
                {
                    double along = outline[i, 0], across = outline[i, 1];
                    Point point;
                    switch (Orientation)
                    {
                        case ArrowOrientation.Left: point = new Point(w - along, across); break;
                        case ArrowOrientation.Down: point = new Point(across, along); break;
                        case ArrowOrientation.Up: point = new Point(across, h - along); break;
                        default: point = new Point(along, across); break;
                    }
                    if (i == 0)
                    {
                        figure.StartPoint = point;
                    }
                    else
                    {
                        figure.Segments.Add(new LineSegment(point, true));
                    }
                }
                var geometry = new PathGeometry(new[] { figure });
                return geometry;
            }
        }
    }
}
