/*
 * A WPF adorner that draws a dashed pink rectangle at Rect over the adorned element and, when
 * IsResizeHandleVisible is true, eight small square handles around its edges and corners. OnRender
 * computes the handle rectangles and stores them in fields. PointToResizeType and the MouseMove
 * handler read those fields to pick a resize direction and cursor, so hit-testing follows the most
 * recent render. Both dependency properties use AffectsRender, so setting either one schedules a
 * new render that refreshes the outline and the handles.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Documents;

namespace RaldaDex
{
    class SelectingAdorner : Adorner
    {
        /// <summary>
        /// Defaults to a zero-size rect at the origin; every change re-runs OnRender, which moves
        /// the outline and recomputes the handles.
        /// </summary>
        public static readonly DependencyProperty RectProperty = DependencyProperty.Register("Rect", typeof(Rect), typeof(SelectingAdorner), new FrameworkPropertyMetadata(new Rect(), FrameworkPropertyMetadataOptions.AffectsRender));
        public static readonly DependencyProperty IsResizeHandleVisibleProperty = DependencyProperty.Register("IsResizeHandleVisible", typeof(Boolean), typeof(SelectingAdorner), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Side length of each square handle; OnRender places the handles just outside the Rect
        /// edges, using this value as the offset.
        /// </summary>
        double handleSize = 5;

        /// <summary>
        /// Handle hit areas in adorner coordinates, written by OnRender and read by
        /// PointToResizeType.
        /// </summary>
        Rect resizeHandleTop;
        Rect resizeHandleBottom;
        Rect resizeHandleLeft;
        Rect resizeHandleRight;

        Rect resizeHandleTopLeft;

        Rect resizeHandleTopRight;
        Rect resizeHandleBottomLeft;
        Rect resizeHandleBottomRight;

        Pen handlePen;
        SolidColorBrush handleBrush;

        Pen renderPen;
        SolidColorBrush renderBrush;

        public SelectingAdorner(UIElement adornedElement) : base(adornedElement)
        {
            handlePen = new Pen(Brushes.HotPink, 2);

            handleBrush = new SolidColorBrush(Colors.White);
            // A 20% white fill lets the content under each handle show through.
            handleBrush.Opacity = 0.2;

            renderPen = new Pen(Brushes.HotPink, 2);
            renderPen.DashStyle = DashStyles.Dash;
            // A transparent fill, unlike a null brush, still makes the rectangle's interior
            // hit-testable.
            renderBrush = Brushes.Transparent;

            MouseMove += SelectingAdorner_MouseMove;
        }

        private void SelectingAdorner_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // While the mouse is captured, the cursor is left as it was set before capture, so it
            // does not change mid-gesture.
            if (!IsMouseCaptured)
            {
                Point p = e.GetPosition(this);
                ResizeType resizeType = PointToResizeType(p);
                if (resizeType == ResizeType.Top || resizeType == ResizeType.Bottom)
                {
                    // Top and bottom handles resize vertically, and corners get diagonal cursors
                    // that match their axis.
                    Cursor = System.Windows.Input.Cursors.SizeNS;
                }
                else if (resizeType == ResizeType.Left || resizeType == ResizeType.Right)
                {
                    Cursor = System.Windows.Input.Cursors.SizeWE;
                }
                else if (resizeType == ResizeType.TopLeft || resizeType == ResizeType.BottomRight)
                {
                    Cursor = System.Windows.Input.Cursors.SizeNWSE;
                }
                else if (resizeType == ResizeType.TopRight || resizeType == ResizeType.BottomLeft)
                {
                    Cursor = System.Windows.Input.Cursors.SizeNESW;
                }
                else
                {
                    // A null cursor falls back to the cursor inherited from the parent.
                    Cursor = null;
                }
            }
        }

        public Rect Rect
        {
            get { return (Rect)GetValue(RectProperty); }
            set { SetValue(RectProperty, value); }
        }

        public bool IsResizeHandleVisible
        {
            get { return (bool)GetValue(IsResizeHandleVisibleProperty); }
            set { SetValue(IsResizeHandleVisibleProperty, value); }
        }

        /// <summary>
        /// Edges are tested before corners, and the first handle containing p wins. For Rect
        /// (0,0,4,4), the top handle spans x −0.5..4.5 and the top-left handle spans −5..0. The
        /// point (−0.2,−2) lies in both and returns Top.
        /// </summary>
        public ResizeType PointToResizeType(Point p)
        {
            if (resizeHandleTop.Contains(p))
            {
                return ResizeType.Top;
            }
            if (resizeHandleBottom.Contains(p))
            {
                return ResizeType.Bottom;
            }
            if (resizeHandleLeft.Contains(p))
            {
                return ResizeType.Left;
            }
            if (resizeHandleRight.Contains(p))
            {
                return ResizeType.Right;
            }
            if (resizeHandleTopLeft.Contains(p))
            {
                return ResizeType.TopLeft;
            }
            if (resizeHandleTopRight.Contains(p))
            {
                return ResizeType.TopRight;
            }
            if (resizeHandleBottomLeft.Contains(p))
            {
                return ResizeType.BottomLeft;
            }
            if (resizeHandleBottomRight.Contains(p))
            {
                return ResizeType.BottomRight;
            }
            return ResizeType.Void;
        }

        /// <summary>
        /// Returns Void for every point, whatever p is.
        /// </summary>
        public ResizePoint PointToResizePoint(Point p)
        {
            return ResizePoint.Void;
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            if (IsResizeHandleVisible)
            {
                // For Rect (10,20,100,50), the top handle is at x = (10+110)/2 − 2.5 = 57.5 and y
                // = 20 − 5 = 15. It is a 5×5 square centered above the top edge.
                resizeHandleTop = new Rect((Rect.Left + Rect.Right) / 2 - handleSize / 2, Rect.Top - handleSize, handleSize, handleSize);
                resizeHandleBottom = new Rect((Rect.Left + Rect.Right) / 2 - handleSize / 2, Rect.Bottom, handleSize, handleSize);
                resizeHandleLeft = new Rect(Rect.Left - handleSize, (Rect.Top + Rect.Bottom) / 2 - handleSize / 2, handleSize, handleSize);
                resizeHandleRight = new Rect(Rect.Right, (Rect.Top + Rect.Bottom) / 2 - handleSize / 2, handleSize, handleSize);

                // Corner handles sit diagonally outside each corner and touch the Rect only at
                // that corner point.
                resizeHandleTopLeft = new Rect(Rect.Left - handleSize, Rect.Top - handleSize, handleSize, handleSize);
                resizeHandleTopRight = new Rect(Rect.Right, Rect.Top - handleSize, handleSize, handleSize);
                resizeHandleBottomLeft = new Rect(Rect.Left - handleSize, Rect.Bottom, handleSize, handleSize);
                resizeHandleBottomRight = new Rect(Rect.Right, Rect.Bottom, handleSize, handleSize);

                drawingContext.DrawRectangle(handleBrush, handlePen, resizeHandleTop);
                drawingContext.DrawRectangle(handleBrush, handlePen, resizeHandleBottom);
                drawingContext.DrawRectangle(handleBrush, handlePen, resizeHandleLeft);
                drawingContext.DrawRectangle(handleBrush, handlePen, resizeHandleRight);
                drawingContext.DrawRectangle(handleBrush, handlePen, resizeHandleTopLeft);
                drawingContext.DrawRectangle(handleBrush, handlePen, resizeHandleTopRight);
                drawingContext.DrawRectangle(handleBrush, handlePen, resizeHandleBottomLeft);
                drawingContext.DrawRectangle(handleBrush, handlePen, resizeHandleBottomRight);
            }
            // The outline is drawn last so its dashed stroke lies over any handle edges, and it is
            // drawn whether or not the handles are visible.
            drawingContext.DrawRectangle(renderBrush, renderPen, Rect);


        }
    }
}
