/*
 * Forwards a list box's selection changes and double-clicks to its owning WPFCWindow as WM_COMMAND
 * messages, the way a native list box notifies its parent. Both handlers put the control ID in the
 * low word of wParam and the notification code in the high word, and also pass the control's
 * window handle and the sender.
 */
#pragma warning disable 1591

namespace WPFC
{
    using System.Windows.Controls;
    using System.Diagnostics;
    using System.Windows.Input;

    public class WPFCListBox : ListBox
    {
        private const uint WM_COMMAND = 0x0111;
        internal const uint LBN_SELCHANGE = 1;
        private const uint LBN_DBLCLK = 2;

        public WPFCListBox()
            : base()
        {
        }

        public unsafe static void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Debug.Assert(sender.GetType() == typeof(ListBox));

            // For example, control ID 5 with LBN_SELCHANGE gives 5 | 0x10000 = 65541. The ushort
            // cast keeps only the ID's low 16 bits.
            int nControlID = WPFCHelper.GetObjectID(sender);
            HWND__* hWndControl = WPFCHelper.GetObjectHwnd(sender);
            (WPFCHelper.GetWindow(sender) as WPFCWindow).DispatchMessage(WM_COMMAND, (uint)(ushort)nControlID | (LBN_SELCHANGE << 16), hWndControl, false, sender);
        }

        public unsafe static void OnMouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            ListBox lbox = sender as ListBox;

            Debug.Assert(lbox != null);

            HWND__* hWndControl = WPFCHelper.GetObjectHwnd(lbox);
            int nControlID = WPFCHelper.GetObjectID(lbox);

            (WPFCHelper.GetWindow(lbox) as WPFCWindow).DispatchMessage(WM_COMMAND, (uint)(ushort)nControlID | (LBN_DBLCLK << 16), hWndControl, false, sender);
        }

        /// <summary>
        /// A string comes back as itself, a Label gives its Content cast to string, and anything
        /// else gives its ToString().
        /// </summary>
        private static string GetObjectText(object obj)
        {
            if (obj.GetType() == typeof(string))
            {
                return (string)obj;
            }
            else if (obj.GetType() == typeof(Label))
            {
                return (string)((Label)obj).Content;
            }
            else
            {
                return obj.ToString();
            }
        }
    }
#pragma warning restore 1591
}
