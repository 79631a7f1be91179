#pragma warning disable 1591

namespace WPFC
{
    using System;
    using System.Runtime.InteropServices;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Interop;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;

    public enum WM : uint
    {
        PAINT = 0x000F,
        COMMAND = 0x0111,
    }

    public static class CLASSES
    {
        public static class CEdit
        {
            public enum NotifyEvent : uint
            {
                EN_CHANGE = 0x0300,
                EN_MAXTEXT = 0x0501,
            }
        }
    }

    /// <summary>
    /// The data kept in an element's Tag: the native window that stands behind the element, and the
    /// image resource that an Image shows.
    /// </summary>
    public class WPFCTag
    {
        private int mImageType;
        private int mImageID;
        private unsafe HWND__* mHwnd;

        public void SetImageType(int type) { mImageType = type; }
        public int GetImageType() { return mImageType; }
        public void SetImageID(int id) { mImageID = id; }
        public int GetImageID() { return mImageID; }
        public unsafe void SetHwnd(HWND__* hWnd) { mHwnd = hWnd; }
        public unsafe HWND__* GetHwnd() { return mHwnd; }
    }

    /// <summary>
    /// A window whose native side (the MFC window that owns its controls) receives the controls'
    /// notifications.
    /// </summary>
    public class WPFCWindow : Window
    {
        /// <summary>
        /// Sends the message to the window's native side, or posts it when post is true.
        /// </summary>
        public unsafe long DispatchMessage(uint msg, uint wParam, HWND__* lParam, bool post, object sender)
        {
            HWND__* hWnd = (HWND__*)new WindowInteropHelper(this).Handle;
            return post ? WPFCHelper.PostMessage(hWnd, msg, wParam, (long)lParam) : WPFCHelper.SendMessage(hWnd, msg, wParam, (long)lParam);
        }
    }

    public static class WPFCLibNet
    {
        [DllImport("user32.dll")]
        public static unsafe extern long SendMessageW(HWND__* hWnd, uint msg, ulong wParam, long lParam);
    }

    public static class WPFCHelper
    {
        internal const int IMAGE_TYPE_BITMAP = 2; // WPFCTag image type
        private const uint LR_CREATEDIBSECTION = 0x2000;
        private const int LOGPIXELSX = 88;

        [DllImport("user32.dll", EntryPoint = "PostMessageW")]
        public static unsafe extern long PostMessage(HWND__* hWnd, uint msg, ulong wParam, long lParam);
        [DllImport("user32.dll")]
        public static unsafe extern int DestroyWindow(HWND__* hWnd);
        [DllImport("user32.dll")]
        public static extern int RedrawWindow(long hWnd, long lprcUpdate, long hrgnUpdate, uint flags);
        [DllImport("user32.dll")]
        public static unsafe extern HWND__* SetFocus(HWND__* hWnd);
        [DllImport("user32.dll")]
        public static unsafe extern int GetDlgCtrlID(HWND__* hWnd);
        [DllImport("user32.dll")]
        public static unsafe extern int IsWindowEnabled(HWND__* hWnd);
        [DllImport("user32.dll")]
        public static unsafe extern int SetWindowPos(HWND__* hWnd, long hWndInsertAfter, int x, int y, int cx, int cy, uint flags);
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        internal static unsafe extern HWND__* CreateWindowExW(uint exStyle, string className, string windowName, uint style, int x, int y, int cx, int cy, IntPtr hWndParent, IntPtr hMenu, IntPtr hInstance, IntPtr param);
        [DllImport("user32.dll")]
        internal static unsafe extern HWND__* GetParent(HWND__* hWnd);
        [DllImport("user32.dll")]
        internal static unsafe extern HWND__* SetParent(HWND__* hWndChild, HWND__* hWndNewParent);
        [DllImport("user32.dll")]
        internal static extern int DestroyIcon(IntPtr hIcon);
        [DllImport("user32.dll")]
        private static extern IntPtr LoadImageW(IntPtr hInstance, IntPtr name, uint type, int cx, int cy, uint load);
        [DllImport("user32.dll")]
        private static extern IntPtr GetDC(IntPtr hWnd);
        [DllImport("user32.dll")]
        private static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);
        [DllImport("gdi32.dll")]
        private static extern int GetDeviceCaps(IntPtr hDC, int index);
        [DllImport("gdi32.dll")]
        private static extern int DeleteObject(IntPtr hObject);
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr GetModuleHandleW(string moduleName);

        public static unsafe long SendMessage(HWND__* hWnd, uint msg, ulong wParam, long lParam)
        {
            return WPFCLibNet.SendMessageW(hWnd, msg, wParam, lParam);
        }

        /// <summary>
        /// The native window kept in the element's WPFCTag; null when the element has none.
        /// </summary>
        public static unsafe HWND__* GetObjectHwnd(object obj)
        {
            FrameworkElement element = obj as FrameworkElement;
            WPFCTag tag = element == null ? null : element.Tag as WPFCTag;
            return tag == null ? null : tag.GetHwnd();
        }

        /// <summary>
        /// The control ID of the element's native window.
        /// </summary>
        public static unsafe int GetObjectID(object obj)
        {
            return GetDlgCtrlID(GetObjectHwnd(obj));
        }

        public static Window GetWindow(object obj)
        {
            return Window.GetWindow(obj as DependencyObject);
        }

        /// <summary>
        /// Device pixels per device-independent unit along x (1.0 at 96 DPI).
        /// </summary>
        public static float GetDeviceDpiX()
        {
            IntPtr hDC = GetDC(IntPtr.Zero);
            float dpiX = GetDeviceCaps(hDC, LOGPIXELSX) / 96f;
            ReleaseDC(IntPtr.Zero, hDC);
            return dpiX;
        }

        /// <summary>
        /// Loads the bitmap resource named by the image's WPFCTag from the program's module into the image.
        /// </summary>
        public static void SetImageObjectWithImage(Image img)
        {
            WPFCTag tag = img.Tag as WPFCTag;
            if (tag != null && tag.GetImageType() == IMAGE_TYPE_BITMAP)
            {
                IntPtr hBitmap = LoadImageW(GetModuleHandleW(null), (IntPtr)tag.GetImageID(), 0 /* IMAGE_BITMAP */, 0, 0, LR_CREATEDIBSECTION);
                if (hBitmap != IntPtr.Zero)
                {
                    img.Source = Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
                    DeleteObject(hBitmap);
                }
            }
        }

        public static T FindVisualParent<T>(DependencyObject obj) where T : DependencyObject
        {
            return FindVisualParent(obj, typeof(T)) as T;
        }

        /// <summary>
        /// The nearest ancestor of the given type, through the visual tree and, for content elements,
        /// the logical tree.
        /// </summary>
        public static DependencyObject FindVisualParent(DependencyObject obj, Type type)
        {
            while (obj != null)
            {
                obj = obj is Visual ? VisualTreeHelper.GetParent(obj) : LogicalTreeHelper.GetParent(obj);
                if (obj != null && type.IsInstanceOfType(obj))
                    return obj;
            }
            return null;
        }
    }

    public static class WPFCExtensions
    {
        /// <summary>
        /// The object itself or its nearest visual ancestor of type T; null past the first object that
        /// is not a visual.
        /// </summary>
        public static T FindJustVisualParent<T>(this object obj) where T : DependencyObject
        {
            DependencyObject current = obj as Visual;
            while (current != null && !(current is T))
            {
                current = VisualTreeHelper.GetParent(current) as Visual;
            }
            return current as T;
        }

        public static Cursor SetCursorId(this ListView lview, WPFCListCtrl.CURSOR4LISTVIEW id)
        {
            return id == WPFCListCtrl.CURSOR4LISTVIEW.ICON_DRAGGERDROP ? Cursors.SizeNS : Cursors.Arrow;
        }

        public static unsafe CWnd* GetObjectCWnd(this ListView lview)
        {
            return CWnd.FromHandle(WPFCHelper.GetObjectHwnd(lview));
        }
    }
}
#pragma warning restore 1591
