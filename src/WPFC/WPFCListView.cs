/*
 * Static event handlers for ListView controls that pass WPF events on to a native list window and
 * run row dragging. Selection, size and scroll changes become WM_COMMAND, WM_SIZE and
 * EnsureVisible calls on the control's window handle or CWnd. Pressing a row's drag icon records
 * the source row in ListViewRowData.MovingSrcRow, switches the cursor and adds a drag separator
 * adorner. The separator is held in one static field, so at most one exists across all list views.
 * It is removed when the pointer leaves for a non-row area during a multi-row press. The image
 * handlers keep the cursor in step with hovering over and releasing the icon.
 */
#pragma warning disable 1591

namespace WPFC
{
    using System;
    using System.Diagnostics;

    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Collections.Generic;   // Dictionary

    using System.Windows.Input;

    public partial class WPFCListView : ListView
    {
        private const uint WM_SIZE = 0x0005;

        public WPFCListView()
            : base()
        {
        }

        public static void OnPreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            ListView lview = sender as ListView;

            // Hit-testing the press point tells empty space, the scroll viewer background and
            // image buttons apart from row content.
            Point pt = e.GetPosition(lview);
            HitTestResult result = System.Windows.Media.VisualTreeHelper.HitTest(lview, pt);

            // the mouse click on the empty area of ListView
            // or hit some [x] button in the row-item template
            if (result == null || result.VisualHit is ScrollViewer || result.VisualHit is Image)
            {
                // For such a press while a TextBox holds keyboard focus, focus moves to the list
                // and the press is marked handled, so the click takes focus from the TextBox and
                // goes no further.
                if (Keyboard.FocusedElement is TextBox)
                {
                    Keyboard.Focus(lview); // Set a new one on lview
                    e.Handled = true;
                }
            }
        }

        public static void OnMouseLeave(object sender, MouseEventArgs e)
        {
            Debug.Assert(sender.GetType() == typeof(ListView));

            // Acts only while the left button is held in a multi-select list with more than one
            // row selected.
            if (e.LeftButton == MouseButtonState.Pressed &&
                ((ListView)sender).SelectionMode != SelectionMode.Single &&
                ((ListView)sender).SelectedItems.Count > 1)
            {
                Point pt = e.GetPosition((ListView)sender);

                HitTestResult result = System.Windows.Media.VisualTreeHelper.HitTest((ListView)sender, pt);

                // No hit at all, or a hit outside any ListViewItem, counts as the pointer having
                // left the rows.
                ListViewItem item = (result == null ? null : result.VisualHit.FindJustVisualParent<ListViewItem>());

                if (item == null)
                {
                    // moving the mouse onto the listView header area and remove the ant-lines
                    RemoveDragFeedbackSeparator((ListView)sender);
                }
            }
        }

        /// <summary>
        /// Forwards the change to the native window the way the list box does: WM_COMMAND with the
        /// control ID in the low word and LBN_SELCHANGE in the high word.
        /// </summary>
        public unsafe static void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            (WPFCHelper.GetWindow(sender) as WPFCWindow).DispatchMessage((uint)WM.COMMAND, (uint)(ushort)WPFCHelper.GetObjectID(sender) | (WPFCListBox.LBN_SELCHANGE << 16), WPFCHelper.GetObjectHwnd(sender), false, sender);
        }

        /// <summary>
        /// A press on a row's drag icon starts the row drag: the pressed row becomes the move's source,
        /// the cursor turns to the drag cursor and the drag separator shows where the rows would go.
        /// </summary>
        public static void OnMouseLeftButtonDownImage(object sender, MouseButtonEventArgs e)
        {
            Image img = sender as Image;
            ListViewItem lvitem = img.FindJustVisualParent<ListViewItem>();
            ListView lview = WPFCHelper.FindVisualParent<ListView>(img);
            // Only the image that IsDragIcon accepts starts a drag; other images in the row are
            // ignored here.
            if (lvitem != null && lview != null && IsDragIcon(img))
            {
                // The index is the row's position among the list's items, or -1 if lvitem isn't
                // one of this list's containers.
                ListViewRowData.MovingSrcRow = lview.ItemContainerGenerator.IndexFromContainer(lvitem);
                lview.Cursor = lview.SetCursorId(WPFCListCtrl.CURSOR4LISTVIEW.ICON_DRAGGERDROP);
                CreateDragFeedbackSeparator(lview);
            }
        }

        /// <summary>
        /// The row template names its drag icon "DragIcon".
        /// </summary>
        private static bool IsDragIcon(Image img)
        {
            return img.Name == "DragIcon";
        }

        public static void OnMouseEnterImage(object sender, MouseEventArgs e)
        {
            Image img = sender as Image;
            if (img == null) return;
            ListView lview = WPFCHelper.FindVisualParent<ListView>(img);
            if (lview != null && IsDragIcon(img))
            {
                lview.Cursor = lview.SetCursorId(WPFCListCtrl.CURSOR4LISTVIEW.ICON_DRAGGERDROP);
            }
        }

        public static void OnMouseLeaveImage(object sender, MouseEventArgs e)
        {
            Image img = sender as Image;
            if (img == null) return;

            ListView lview = WPFCHelper.FindVisualParent<ListView>(img);
            if (lview == null) return;

            // The drag cursor stays while the button is down and a source row is recorded, that
            // is, during a drag. Otherwise the normal cursor returns.
            if (e.LeftButton != MouseButtonState.Pressed || ListViewRowData.MovingSrcRow == -1)
            {
                lview.Cursor = lview.SetCursorId(WPFCListCtrl.CURSOR4LISTVIEW.ICON_NORMAL);
            }
        }

        public static void OnPreviewMouseLeftButtonDownImage(object sender, MouseButtonEventArgs e)
        {
            if (sender is Image)
            {
                // manually call handler in the original window code
                ListViewItem lvitem= e.OriginalSource.FindJustVisualParent<ListViewItem>();
                if (lvitem != null)
                {
                    ListView lview = WPFCHelper.FindVisualParent<ListView>(lvitem);
                    // With several rows selected in Extended mode, the drag starts here and the
                    // press is marked handled, so the row's own click handling doesn't cut the
                    // selection down to the pressed row.
                    if (lview.SelectionMode == SelectionMode.Extended && lview.SelectedItems.Count > 1)
                    {
                        OnMouseLeftButtonDownImage(sender, e);
                        e.Handled = true;
                    }
                }
            }
        }

        public static void OnMouseLeftButtonUpImage(object sender, MouseButtonEventArgs e)
        {
            Image img = sender as Image;
            if (img == null) return;
            ListView lview = WPFCHelper.FindVisualParent<ListView>(img);
            if (lview != null)
            {
                lview.Cursor = lview.SetCursorId(WPFCListCtrl.CURSOR4LISTVIEW.ICON_NORMAL);
            }
        }

        public static void EnableSelectionChangedEvent(ListView lview, bool enable)
        {
            // Each enable adds one more subscription, so two enables without a disable forward
            // every change twice. Removing a handler that isn't attached does nothing.
            if (enable)
            {
                lview.SelectionChanged += OnSelectionChanged;
            }
            else
            {
                lview.SelectionChanged -= OnSelectionChanged;
            }
        }

        public unsafe static void OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            ListView lview = sender as ListView;
            // Only list views that have a native CWnd get the message.
            if (lview != null && lview.GetObjectCWnd() != null)
            {
                Size o = e.NewSize;
                // Width goes in the low 16 bits of lParam and height above it, as in a native
                // WM_SIZE. For example, 300 by 200 gives 300 | 200 << 16 = 13107500, and
                // fractional sizes are truncated.
                long lParam = (ushort)(ulong)o.Width | (long)(ushort)(ulong)o.Height << 16;
                WPFCLibNet.SendMessageW(WPFCHelper.GetObjectHwnd(sender), WM_SIZE, 0, lParam);
            }
        }

        public unsafe static void OnScrollChanged(object sender, RoutedEventArgs e)
        {
            ListView listView = sender as ListView;
            Debug.Assert(listView != null);

            ScrollChangedEventArgs scrollInfo = e as ScrollChangedEventArgs;
            if (scrollInfo != null)
            {
                int end;
                // Both values are truncated to ints, and every index from the offset through
                // offset plus viewport height is passed to EnsureVisible; e.g. offset 10 and
                // height 8 make nine calls, for indices 10 to 18.
                int i = (int)scrollInfo.VerticalOffset;
                int bottom = (int)scrollInfo.ViewportHeight;

                if (listView != null)
                {
                    CWnd* hWnd = listView.GetObjectCWnd();
                    if (hWnd != null)
                    {
                        for (end = bottom + i; i <= end; i++)
                        {
                            ((WPFCListCtrl*)hWnd)->EnsureVisible(i);
                        }
                    }
                }
            }
        }

        private static int GetColumnIndex(GridView gview, string columnName)
        {
            // Returns the first column whose header text equals columnName, or -1 when none
            // matches.
            for (int i = 0; i < gview.Columns.Count; i++)
            {
                if (gview.Columns[i].Header.ToString() == columnName)
                    return i;
            }
            return -1;
        }

        private static bool ClickOnEmptySpace(MouseButtonEventArgs e)
        {
            // allow to click on the empty background area
            bool bCanNotDrag = true;
            // Climbs the visual tree from the clicked element. Reaching the ListView without
            // passing a row or a column header means the click hit empty background, which gives
            // true. Meeting a row or a header, or running out of parents, gives false.
            var obj = e.OriginalSource;
            while (obj.GetType() != typeof(ListView))
            {
                if (obj.GetType() == typeof(ListViewItem))
                {
                    bCanNotDrag = false;
                    break;
                }

                if (obj.GetType() == typeof(GridViewColumnHeader))
                {
                    // don't return true to start drag in the column header area
                    bCanNotDrag = false;
                    break;
                }

                obj = System.Windows.Media.VisualTreeHelper.GetParent((DependencyObject)obj);
                if (obj == null)
                {
                    bCanNotDrag = false;
                    break;
                }
            }
            return bCanNotDrag;
        }

        private static bool ClickOnColumnHeader(MouseButtonEventArgs e)
        {
            var obj = e.OriginalSource;
            return WPFCHelper.FindVisualParent<GridViewColumnHeader>(obj as DependencyObject) != null;
        }

        /// <summary>
        /// Shared by every list view. CreateDragFeedbackSeparator adds nothing while a separator is
        /// present, and clearing the field lets the next drag create a fresh one.
        /// </summary>
        private static ListViewDragFeedbackSeparator visualFeedBackOnDrag = null;
        private static void CreateDragFeedbackSeparator(ListView lview)
        {
            if(visualFeedBackOnDrag == null)
            {
                var layer = System.Windows.Documents.AdornerLayer.GetAdornerLayer(lview);
                visualFeedBackOnDrag = new ListViewDragFeedbackSeparator(lview);
                layer.Add(visualFeedBackOnDrag);
            }
        }

        private static void RemoveDragFeedbackSeparator(ListView lview)
        {
            if(visualFeedBackOnDrag != null)
            {
                var layer = System.Windows.Documents.AdornerLayer.GetAdornerLayer(lview);
                layer.Remove(visualFeedBackOnDrag);

                visualFeedBackOnDrag = null;
            }
        }
    }
#pragma warning restore 1591
}
