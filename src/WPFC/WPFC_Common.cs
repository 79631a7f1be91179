/*
 * Binding data for the list views: ListViewColumnData describes a column, and ListViewRowData is
 * the item for each row. Most row properties return the row itself, and their setters store
 * nothing but raise PropertyChanged. Assigning any value therefore makes bindings re-read and hand
 * the row to a converter such as ImageBytesConverter, which calls back into the row with its index
 * and the column data. Cell texts are kept in the row, while graying and images are read from the
 * native list window through SendMessageW. A recorded row move sits in static fields shared by all
 * rows, and GetDisplayRowIndex uses it to map displayed rows to data rows.
 */
#pragma warning disable 1591

namespace WPFC
{
    using System;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Imaging;
    using System.ComponentModel;
    using System.Collections.Generic;   // Dictionary
    using System.Windows.Data;
    using System.Globalization;
    using System.Runtime.InteropServices;
    using System.Windows.Interop;

    public class ListViewColumnData : INotifyPropertyChanged
    {
        private int mColumn;
        private ListView mListView;
        private int mExParam;

        /// <summary>
        /// exParam is the image list selector that IsBreakpointColumn tests and GetCellImage
        /// receives; the two-argument constructor sets it to 0.
        /// </summary>
        public ListViewColumnData(int nCol, ListView lview, int exParam)
        {
            mListView = lview;
            mColumn = nCol;
            mExParam = exParam;
        }

        public ListViewColumnData(int nCol, ListView lview)
        {
            mListView = lview;
            mColumn = nCol;
            mExParam = 0;
        }

        public int GetColumnIndex()
        {
            return mColumn;
        }

        public int GetExParam()
        {
            return mExParam;
        }

        /// <summary>
        /// The extra value names the native list's image list that the column's images come from
        /// (LVSIL_*). The breakpoint column shows the items' state images.
        /// </summary>
        internal const int LVSIL_STATE = 2;

        public bool IsBreakpointColumn()
        {
            return mExParam == LVSIL_STATE;
        }

        public virtual event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// The handler is copied to a local before the null test, so one removed between the test
        /// and the call isn't invoked through a null reference.
        /// </summary>
        private void NotifyPropertyChanged(string prop)
        {
            PropertyChangedEventArgs eventArg = new PropertyChangedEventArgs(prop);
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, eventArg);
            }
        }
    }

    public partial class ListViewRowData : INotifyPropertyChanged
    {
        private ListView mListView;
        private readonly Dictionary<int /* column */, string> mCellText = new Dictionary<int, string>();
        private static int moving_detection_src_row = -1;
        private static int moving_detection_dst_row = -1;
        public ListViewRowData(int nRow, string col0, ListView lview)
        {
            // Need it here for DM can move rows internally
            moving_detection_src_row = moving_detection_dst_row = -1;
            // Building any row clears the recorded move for every row, since both move fields are
            // static. Only column 0's text is set here; later cells come from SetCellText.
            mCellText[0] = col0;
            mListView = lview;
        }

        /// <summary>
        /// Has no getter and stores nothing: assigning any value only raises PropertyChanged.
        /// </summary>
        public bool? SelectCheckBox
        {
            set
            {
                NotifyPropertyChanged("SelectCheckBox");
            }
        }

        public int IndentWidth
        {
            set
            {
                NotifyPropertyChanged("IndentWidth");
            }
        }

        /// <summary>
        /// Returns the row itself, so a binding on it hands the whole row to its converter;
        /// assigning any value just raises the change notice. The same holds for the properties
        /// below.
        /// </summary>
        public ListViewRowData OpacityValue
        {
            get { return this; }
            set { NotifyPropertyChanged("OpacityValue"); }
        }

        public ListViewRowData CellImage
        {
            get { return this; }
            set { NotifyPropertyChanged("CellImage"); }
        }

        public ListViewRowData CellText
        {
            get { return this; }
            set { NotifyPropertyChanged("CellText"); }
        }

        public ListViewRowData CellEnable
        {
            get { return this; }
            set { NotifyPropertyChanged("CellEnable"); }
        }

        public ListViewRowData TextTrimming
        {
            get { return this; }
            set { NotifyPropertyChanged("TextTrimming"); }
        }

        public ListViewRowData Tooltip
        {
            get { return this; }
            set { NotifyPropertyChanged("Tooltip"); }
        }

        public override string ToString()
        {
            string strText = "";
            // Joins cells 0 through Count-1 in order with single spaces and trims the ends.
            // TrimStart with an empty array strips leading white space from each cell; e.g. cells
            // "  a" and "b" give "a b".
            for (int index = 0; index < mCellText.Count; ++index)
            {
                strText += mCellText[index].TrimStart(new char[] { }) + " ";
            }
            return strText.Trim();
        }

        public int GetRowIndex()
        {
            // The row's position in its list's items, or -1 if it isn't there.
            return mListView.Items.IndexOf(this);
        }

        /// <summary>
        /// One source row is kept for all lists, and -1 means none is recorded. GetDisplayRowIndex
        /// remaps only when both this and MovingDstRow are set.
        /// </summary>
        public static int MovingSrcRow
        {
            get { return moving_detection_src_row; }
            set { moving_detection_src_row = value; }
        }

        public static int MovingDstRow
        {
            get { return moving_detection_dst_row; }
            set { moving_detection_dst_row = value; }
        }

        public virtual event PropertyChangedEventHandler PropertyChanged;

        public void SetCellText(int nRow, int nCol, String text)
        {
            SetCellText(nRow, nCol, text, true);
        }

        public void SetCellText(int nRow, int nCol, String text, bool notify)
        {
            // Replaces any earlier text for the column; nRow plays no part.
            mCellText[nCol] = text;
            if (notify)
            {
                NotifyPropertyChanged("CellText");
            }
        }

        /// <summary>
        /// The row whose data shows at displayed row nRow while a move from MovingSrcRow to MovingDstRow
        /// is recorded: the moved row shows at its destination and the rows between shift by one.
        /// </summary>
        public static int GetDisplayRowIndex(ListView lview, int nRow, int nCol)
        {
            int src = moving_detection_src_row, dst = moving_detection_dst_row;
            int row = nRow;
            // For example, with src 2 and dst 5, displayed row 5 shows row 2 and rows 2 to 4 show
            // rows 3 to 5. With src 5 and dst 2, row 2 shows row 5 and rows 3 to 5 show rows 2 to
            // 4. All other rows are unchanged.
            if (src != -1 && dst != -1)
            {
                if (nRow == dst)
                    row = src;
                else if (src < dst && nRow >= src && nRow < dst)
                    row = nRow + 1;
                else if (dst < src && nRow > dst && nRow <= src)
                    row = nRow - 1;
            }
            // A mapped index past the end of the items falls back to nRow itself.
            return row < lview.Items.Count ? row : nRow;
        }

        private const uint LVM_GETIMAGELIST = 0x1002;
        private const uint LVM_GETITEMSTATE = 0x102C;
        private const uint LVM_GETITEMW = 0x104B;
        private const uint LVIF_IMAGE = 0x0002;
        private const uint LVIS_CUT = 0x0004;
        private const uint LVIS_STATEIMAGEMASK = 0xF000;

        /// <summary>
        /// Fields follow the native LVITEMW order, with pointer-sized fields as IntPtr so the
        /// layout follows the process's bitness.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct LVITEMW
        {
            public uint mask; public int iItem; public int iSubItem; public uint state; public uint stateMask;
            public IntPtr pszText; public int cchTextMax; public int iImage; public IntPtr lParam; public int iIndent;
            public int iGroupId; public uint cColumns; public IntPtr puColumns; public IntPtr piColFmt; public int iGroup;
        }

        [DllImport("comctl32.dll")]
        private static extern IntPtr ImageList_GetIcon(IntPtr himl, int i, uint flags);

        /// <summary>
        /// Gray rows are the native list's cut items (LVIS_CUT), which a list control draws grayed.
        /// </summary>
        public unsafe bool IsItemInGray(int nRow, int nCol)
        {
            // Asks the native list for only the LVIS_CUT bit of row nRow's state; nCol isn't used.
            return (WPFCLibNet.SendMessageW(WPFCHelper.GetObjectHwnd(mListView), LVM_GETITEMSTATE, (ulong)nRow, LVIS_CUT) & LVIS_CUT) != 0;
        }

        /// <summary>
        /// The cell's image from the native list's image list that exParam names: the item's state image
        /// for the state list, else the cell's own image. Null when the cell has none.
        /// </summary>
        public unsafe Image GetCellImage(int nRow, int nCol, int exParam)
        {
            HWND__* hWnd = WPFCHelper.GetObjectHwnd(mListView);
            int index;
            if (exParam == ListViewColumnData.LVSIL_STATE)
            {
                // The state image index is one-based and sits in bits 12 to 15 of the item state.
                // Shifting by 12 and subtracting 1 gives the image list index, and a state of 0
                // gives -1, meaning no image; e.g. 0x2000 gives index 1.
                index = (int)((WPFCLibNet.SendMessageW(hWnd, LVM_GETITEMSTATE, (ulong)nRow, LVIS_STATEIMAGEMASK) & LVIS_STATEIMAGEMASK) >> 12) - 1;
            }
            else
            {
                // Only the image index is requested; iImage is preset to -1, which counts as no
                // image below.
                LVITEMW item = new LVITEMW { mask = LVIF_IMAGE, iItem = nRow, iSubItem = nCol, iImage = -1 };
                WPFCLibNet.SendMessageW(hWnd, LVM_GETITEMW, 0, (long)&item);
                index = item.iImage;
            }
            // A negative index skips the image list query and leads to a null result.
            IntPtr hIcon = index < 0 ? IntPtr.Zero : ImageList_GetIcon((IntPtr)WPFCLibNet.SendMessageW(hWnd, LVM_GETIMAGELIST, (ulong)exParam, 0), index, 0);
            if (hIcon == IntPtr.Zero)
            {
                return null;
            }
            Image img = new Image();
            img.Source = Imaging.CreateBitmapSourceFromHIcon(hIcon, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
            WPFCHelper.DestroyIcon(hIcon);
            return img;
        }

        public bool GetCellEnable(int nRow, int nCol)
        {
            int originalRowIdx = GetDisplayRowIndex(mListView, nRow, nCol);
            // When a recorded move maps this display row to another data row, that row's object
            // answers instead of this one.
            var item = (originalRowIdx == nRow ? this : mListView.Items[originalRowIdx] as ListViewRowData);
            return !item.IsItemInGray(originalRowIdx, nCol);
        }

        public double GetOpacityValue(int nRow, int nCol)
        {
            int originalRowIdx = GetDisplayRowIndex(mListView, nRow, nCol);
            var item = (originalRowIdx == nRow ? this : mListView.Items[originalRowIdx] as ListViewRowData);
            // Gray rows draw at half opacity.
            return item.IsItemInGray(originalRowIdx, nCol) ? 0.5 : 1;
        }

        public string GetDisplayingText(int nRow, int nCol)
        {
            // Unlike the enable and opacity lookups, text isn't remapped through
            // GetDisplayRowIndex. A column index at or past the stored count gives an empty
            // string.
            return nCol < mCellText.Count ? mCellText[nCol] : "";
        }

        private void NotifyPropertyChanged(string prop)
        {
            var eventArg = new PropertyChangedEventArgs(prop);
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, eventArg);
            }
        }
    }

    public class ImageBytesConverter : IValueConverter
    {
        public virtual object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            object imgSource = null;
            // Expects the bound row as the value and the column data as the converter parameter;
            // otherwise the result is null.
            ListViewRowData rowData = value as ListViewRowData;
            ListViewColumnData colParam = parameter as ListViewColumnData;
            if (rowData != null && colParam != null)
            {
                Image img = rowData.GetCellImage(rowData.GetRowIndex(), colParam.GetColumnIndex(), colParam.GetExParam());
                if (img != null)
                {
                    // Breakpoint-column images, and bitmap sources other than InteropBitmap, are
                    // encoded as JPEG and decoded into a new BitmapImage from a memory stream over
                    // the encoded bytes. InteropBitmap sources in other columns are passed through
                    // unchanged.
                    if (colParam.IsBreakpointColumn() || (img.Source is BitmapSource && !(img.Source is System.Windows.Interop.InteropBitmap)))
                    {
                        BitmapSource bitmapSource = (BitmapSource)img.Source;
                        JpegBitmapEncoder encoder = new JpegBitmapEncoder();
                        var stream = new System.IO.MemoryStream();
                        BitmapImage bi = new BitmapImage();
                        encoder.Frames.Add(BitmapFrame.Create(bitmapSource));
                        encoder.Save(stream);

                        bi.BeginInit();
                        bi.StreamSource = new System.IO.MemoryStream(stream.ToArray());
                        bi.EndInit();
                        stream.Close();
                        imgSource = bi;
                    }
                    else
                    {
                        if (img.Source.GetType() == typeof(System.Windows.Interop.InteropBitmap))
                        {
                            imgSource = img.Source;
                        }
                        else
                        {
                            Debug.Assert(false, "To be implemented!");
                        }
                    }
                }
            }
            return imgSource;
        }
        public virtual object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only one-way conversion is supported.
            throw new NotSupportedException();
        }
    }
}
#pragma warning restore 1591
