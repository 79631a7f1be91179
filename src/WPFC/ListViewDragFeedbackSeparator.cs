#pragma warning disable 1591

namespace WPFC
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Input;
    using System.Windows.Media;

    /// <summary>
    /// The dashed line drawn across a list view above the row under the mouse: where the dragged rows
    /// would go. It follows the mouse while it is on the list.
    /// </summary>
    public class ListViewDragFeedbackSeparator : Adorner
    {
        private readonly ListView mListView;

        public ListViewDragFeedbackSeparator(ListView lview) : base(lview)
        {
            mListView = lview;
            IsHitTestVisible = false;
            mListView.PreviewMouseMove += OnListMouseMove;
        }

        private void OnListMouseMove(object sender, MouseEventArgs e)
        {
            InvalidateVisual();
        }

        protected override void OnVisualParentChanged(DependencyObject oldParent)
        {
            base.OnVisualParentChanged(oldParent);
            if (VisualParent == null)
            {
                mListView.PreviewMouseMove -= OnListMouseMove; // removed from the adorner layer
            }
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            HitTestResult result = VisualTreeHelper.HitTest(mListView, Mouse.GetPosition(mListView));
            ListViewItem item = (result == null ? null : result.VisualHit.FindJustVisualParent<ListViewItem>());
            if (item != null)
            {
                double y = item.TranslatePoint(new Point(0, 0), mListView).Y;
                Pen pen = new Pen(SystemColors.HighlightBrush, 2);
                pen.DashStyle = DashStyles.Dash;
                drawingContext.DrawLine(pen, new Point(0, y), new Point(mListView.ActualWidth, y));
            }
        }
    }
}
#pragma warning restore 1591
