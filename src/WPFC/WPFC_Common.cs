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

    /// <summary>
    /// Ties a column index and an extra value to a list view. ImageBytesConverter receives this as
    /// its binding parameter and reads both values to pick the cell image.
    /// </summary>
    public class ListViewColumnData : INotifyPropertyChanged
    {
        private int mColumn;
        private ListView mListView;
        private int mExParam;

        public ListViewColumnData(int nCol, ListView lview, int exParam)
        {
            mListView = lview;
            mColumn = nCol;
            mExParam = exParam;
        }

        /// <summary>
        /// The extra value defaults to 0 when it is not given.
        /// </summary>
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

        public virtual event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Copying the handler to a local first means a subscriber removed between the null check
        /// and the call cannot cause a call on null.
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
        /// <summary>
        /// These are static, so all rows and all list views share one move record. A value of -1
        /// means no row move is in progress; OnMouseLeaveImage tests MovingSrcRow for -1.
        /// </summary>
        private static int moving_detection_src_row = -1;
        private static int moving_detection_dst_row = -1;
        /// <summary>
        /// Every new row resets both move markers, so building rows drops any move record. Only the
        /// column 0 text is stored here.
        /// </summary>
        public ListViewRowData(int nRow, string col0, ListView lview)
        {
            // Need it here for DM can move rows internally
            moving_detection_src_row = moving_detection_dst_row = -1;
            mCellText[0] = col0;
            mListView = lview;
        }

        /// <summary>
        /// Write-only. Setting any value just raises a change notification so bindings refresh.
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
        /// These properties return the row itself so a converter gets the whole row and can pick
        /// the per-cell value. Setting one ignores the value and only raises a change notification
        /// to force a refresh.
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

        /// <summary>
        /// Joins the cell texts with single spaces, e.g. cells "a" and "  b" give "a b". Keys must
        /// run from 0 to Count-1 with no gaps, or the lookup throws.
        /// </summary>
        public override string ToString()
        {
            string strText = "";
            for (int index = 0; index < mCellText.Count; ++index)
            {
                strText += mCellText[index].TrimStart(new char[] { }) + " ";
            }
            return strText.Trim();
        }

        /// <summary>
        /// This is the position in the list's Items, and -1 when the row is not in the list.
        /// </summary>
        public int GetRowIndex()
        {
            return mListView.Items.IndexOf(this);
        }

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

        /// <summary>
        /// The row index is first mapped through GetDisplayRowIndex. When it maps elsewhere, the
        /// gray test runs on that other row's data. Gray cells report disabled.
        /// </summary>
        public bool GetCellEnable(int nRow, int nCol)
        {
            int originalRowIdx = GetDisplayRowIndex(mListView, nRow, nCol);
            var item = (originalRowIdx == nRow ? this : mListView.Items[originalRowIdx] as ListViewRowData);
            return item.IsItemInGray(originalRowIdx, nCol) ? false : true;
        }

        /// <summary>
        /// Gray cells render at half opacity and others at full opacity.
        /// </summary>
        public double GetOpacityValue(int nRow, int nCol)
        {
            int originalRowIdx = GetDisplayRowIndex(mListView, nRow, nCol);
            var item = (originalRowIdx == nRow ? this : mListView.Items[originalRowIdx] as ListViewRowData);
            return item.IsItemInGray(originalRowIdx, nCol) ? 0.5 : 1;
        }

        /// <summary>
        /// A column at or past the stored count yields an empty string. A column below the count
        /// must have an entry.
        /// </summary>
        public string GetDisplayingText(int nRow, int nCol)
        {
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

    /// <summary>
    /// Returns null unless the value is a ListViewRowData and the parameter is a
    /// ListViewColumnData.
    /// </summary>
    public class ImageBytesConverter : IValueConverter
    {
        public virtual object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            object imgSource = null;
            ListViewRowData rowData = value as ListViewRowData;
            ListViewColumnData colParam = parameter as ListViewColumnData;
            if (rowData != null && colParam != null)
            {
                Image img = rowData.GetCellImage(rowData.GetRowIndex(), colParam.GetColumnIndex(), colParam.GetExParam());
                if (img != null)
                {
                    // The image is re-encoded as JPEG and loaded from a fresh stream over a copy
                    // of the bytes, so closing the encoder stream does not affect the BitmapImage.
                    // JPEG carries no transparency.
                    if (colParam.IsBreakpointColumn() || img.Source.GetType() == typeof(BitmapSource))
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
                        // An InteropBitmap is passed through unchanged.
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
        /// <summary>
        /// Only the source-to-target direction is supported.
        /// </summary>
        public virtual object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
#pragma warning restore 1591
