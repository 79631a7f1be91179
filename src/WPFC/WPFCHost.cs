using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Interop;
using System.Windows.Input;
using System.Windows.Documents;
using System.Windows.Threading;
using System.Runtime.InteropServices;

    namespace WPFC
{

public class WPFCTextBox : System.Windows.Controls.TextBox
{
	public WPFCTextBox() { }

	public static unsafe Dictionary<TextBox, SelectionHighlightAdorner> dictHighlightAdorner = new Dictionary<TextBox, SelectionHighlightAdorner>();

	// event handlers

	public static unsafe void OnGotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
	{
		TextBox tb = sender as TextBox;
		if (tb != null)
		{
			// we need the focus, for had no focus enent before.
			WPFCHelper.SendMessage(WPFCHelper.GetObjectHwnd(sender), 7, 0, 0); // WM_SETFOCUS

			// tab into need select all contents by VC.
			if(e.KeyboardDevice.IsKeyDown(Key.Tab))
			{
				tb.SelectAll();
			}

			// make sure we have selection highligh adorner, it will be suppressed while not we need.
			CreateSelectionHighlightAdorner(tb);

			// update highlight adorner while got focus if have.
			UpdateSelectionHighlightAdorner(tb);
		}
	}

	public static void OnLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
	{
		TextBox tb = sender as TextBox;
		if (tb != null)
		{
			// update highlight adorner while we lost focus.
			UpdateSelectionHighlightAdorner(tb);
		}
	}

	public static unsafe void OnTextChanged(object sender, TextChangedEventArgs e)
	{
		TextBox textBox = sender as TextBox;
		System.Diagnostics.Debug.Assert(textBox != null);
		// focus changed for the TextBox will bubble to the window while sometimes (the MFC not allow change the focus), need give it back after DispatchMessage
		bool bFocusTextBox = (Keyboard.FocusedElement as TextBox) == textBox;
		(WPFCHelper.GetWindow(textBox) as WPFCWindow).DispatchMessage(
			(uint)WM.COMMAND,
			(uint)(ushort)WPFCHelper.GetObjectID(textBox) | (uint)CLASSES.CEdit.NotifyEvent.EN_CHANGE << 16,
			WPFCHelper.GetObjectHwnd(textBox),
			false,
			sender);
		if (bFocusTextBox == true)
		{
			Keyboard.Focus(textBox);// put the focus back
		}
	}

	public static void OnAccessKeyPressed(object sender, AccessKeyPressedEventArgs e)
	{
		// too bad, we even have this call, while press alt + key, will notify elements have access key.
		if ((Keyboard.Modifiers & ModifierKeys.Alt) != 0)
		{
			// make sure not for tab key.
			FrameworkElement elementFocused = Keyboard.FocusedElement as FrameworkElement;
			if ((elementFocused != null) && //focused element
				(sender == elementFocused) && // focused element is the sender
				(!e.Handled) && // not handled
				(e.Scope == null) && // scope changed, never happen for TextBox
				(e.Key == null)) // not tab, type is Win32.VK.TAB
			{
				(sender as TextBox).SelectAll();
			}
		}
	}

	public static unsafe void CheckPastedSize(object sender, DataObjectPastingEventArgs e)
	{
		if (e.SourceDataObject.GetDataPresent(System.Windows.DataFormats.Text, true)) // only check text data
		{
			TextBox pBox = sender as TextBox;
			string strText = e.SourceDataObject.GetData(System.Windows.DataFormats.Text) as string;

			if (pBox.MaxLength > 0)
			{
				int cbSizeDiff = strText.Length - pBox.SelectedText.Length; // relative to selected text
				if ((pBox.Text.Length + cbSizeDiff) > pBox.MaxLength)
				{
					e.CancelCommand();
					(WPFCHelper.GetWindow(pBox) as WPFCWindow).DispatchMessage((uint)WM.COMMAND, (uint)(ushort)WPFCHelper.GetObjectID(pBox) | (uint)CLASSES.CEdit.NotifyEvent.EN_MAXTEXT << 16, WPFCHelper.GetObjectHwnd(pBox), true, sender);
				}
			}
		}
	}

	public static void OnSelectionChanged(object sender, RoutedEventArgs e)
	{
		TextBox tb = sender as TextBox;
		if (tb != null)
		{
			UpdateSelectionHighlightAdorner(tb);
			e.Handled = true;
		}
	}

	public static void SuppressAdorner(TextBox tb, bool suppress)
	{
		if (AdornerLayer.GetAdornerLayer(tb) != null)
		{
			SelectionHighlightAdorner Adorner = null;
			if (dictHighlightAdorner.TryGetValue(tb, out Adorner))
			{
				Adorner.SetSuppress(suppress);
			}
		}
	}

	/// <summary>
	/// For CEdit_1 and CEdit (text change is same for TextBox and PasswordBox)
	/// </summary>
	public static unsafe void OnPasswordChanged(object sender, RoutedEventArgs e)
	{
		PasswordBox passwordBox = sender as PasswordBox;
		System.Diagnostics.Debug.Assert(passwordBox != null);
		(WPFCHelper.GetWindow(passwordBox) as WPFCWindow).DispatchMessage(
			(uint)WM.COMMAND,
			(uint)(ushort)WPFCHelper.GetObjectID(passwordBox) | (uint)CLASSES.CEdit.NotifyEvent.EN_CHANGE << 16,
			WPFCHelper.GetObjectHwnd(passwordBox),
			false,
			sender);
	}

	/// <summary>
	/// For PasswordBox, need capslock tips
	/// </summary>
	public static void OnPasswordGotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
	{
		HandleCapsLockIfNeeded(sender, true);
	}

	public static void OnPasswordLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
	{
		HandleCapsLockIfNeeded(sender, false);
	}

	protected static void HandleCapsLockIfNeeded(object sender, bool focus)
	{
		PasswordBox pBox = sender as PasswordBox;
		System.Diagnostics.Debug.Assert(pBox != null);

		ImageBrush capsImage = null;
		if (Console.CapsLock == true && focus == true)
		{
			Image imgCapsLock = new Image();
			
			// to get the size and type(why CImageCache always cached as 16bit image???)
			WPFCTag tag = imgCapsLock.Tag as WPFCTag;
			if (tag == null)
			{
				tag = new WPFCTag();
				imgCapsLock.Tag = tag;
			}
			tag.SetImageType(WPFCHelper.IMAGE_TYPE_BITMAP);
			tag.SetImageID(17102); // IDB_CAPITALON

			WPFCHelper.SetImageObjectWithImage(imgCapsLock);
			capsImage = new ImageBrush(imgCapsLock.Source);
			capsImage.AlignmentX = AlignmentX.Right;
			capsImage.Stretch = Stretch.Uniform;
			pBox.Padding = new Thickness(pBox.Padding.Left, pBox.Padding.Top, pBox.Padding.Right + 16, pBox.Padding.Bottom);
		}
		else
		{
			if(pBox.Background is ImageBrush)
			{
				// reset the padding back only if we had left it (not always reset this, for the padding never set by us while user set it from resource)
				if(pBox.Padding.Right >= 16)
				{
					pBox.Padding = new Thickness(pBox.Padding.Left, pBox.Padding.Top, pBox.Padding.Right - 16, pBox.Padding.Bottom);
				}
			}
		}

		if (capsImage != null)
		{
			// special for phantom demo
			Grid pGrid = WPFCHelper.FindVisualParent(pBox, typeof(Grid)) as Grid;
			if (pGrid != null && pGrid.Tag as string == "PhantomGrid")
			{
				pGrid.Background = SystemColors.WindowBrush;
			}

			pBox.Background = capsImage;
		}
		else
		{
			pBox.Background = SystemColors.WindowBrush;
		}
	}


	private static void UpdateSelectionHighlightAdorner(TextBox tb)
	{
		if (tb != null && NoHideSelection(tb))
		{
			SelectionHighlightAdorner Adorner = null;
			if (dictHighlightAdorner.TryGetValue(tb, out Adorner))
			{
				Adorner.InvalidateVisual();
			}
		}
	}

	private static void CreateSelectionHighlightAdorner(TextBox tb)
	{
		if (tb != null && NoHideSelection(tb))
		{
			AdornerLayer aLayer = AdornerLayer.GetAdornerLayer(tb);
			if (aLayer != null)
			{
				SelectionHighlightAdorner Adorner = null;
				if (dictHighlightAdorner.TryGetValue(tb, out Adorner) == false)
				{
					Adorner = new SelectionHighlightAdorner(tb);
					aLayer.Add(Adorner);
					aLayer.Update();
				}
			}
		}
	}

	private static unsafe bool NoHideSelection(TextBox tb)
	{
		WPFCEditCtl* pWndEdit = (WPFCEditCtl*)CWnd.FromHandle(WPFCHelper.GetObjectHwnd(tb));
		if(pWndEdit != null && (((CWnd*)pWndEdit)->GetStyle() & 256u) != 0u) // ES_NOHIDESEL
		{
			return true; // no hide selection
		}
		return false;
	}
}

public partial class WPFCHwndHost : System.Windows.Interop.HwndHost
{
	protected FrameworkElement mElement;
	protected unsafe HWND__* mHostHwnd;
	protected bool mInitFocus; // need set the init focus, sometimes (the Popup window) we don't need.

	public unsafe WPFCHwndHost(FrameworkElement element)
	{
		mElement = element;
		mHostHwnd = null;
		mInitFocus = true;
	}

	public void SetNeedInitFocus(bool value)
	{
		mInitFocus = value;
	}
	
	protected override unsafe HandleRef BuildWindowCore(HandleRef hwndParent)
	{
		mHostHwnd = WPFCHelper.CreateWindowExW(0, "Static", "", 0x52000000, 0, 0, 0, 0, hwndParent.Handle, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero); // WS_CHILD | WS_VISIBLE | WS_CLIPCHILDREN

		// show and focus once the dispatcher has laid out the host
		DispatcherTimer timer = new DispatcherTimer();
		timer.Tick += OnTimer;
		timer.Start();
		return new HandleRef(this, (IntPtr)mHostHwnd);
	}

	protected override unsafe void DestroyWindowCore(HandleRef hwnd)
	{
		WPFCHelper.DestroyWindow(mHostHwnd);
	}

	protected override unsafe IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
	{
		if(msg == (uint)WM.PAINT)
			{
				// can not remove, or popup window will blinking(first no border, then border, why???)
				WPFCHelper.RedrawWindow(hwnd.ToInt64(), 0, 0, 5); // RDW_UPDATENOW, RDW_INVALIDATE

				// Make sure parent gets repainted?
				WPFCHelper.PostMessage(WPFCHelper.GetObjectHwnd(mElement), (uint)WM.PAINT, 0, 0);
			}
		return base.WndProc(hwnd, msg, wParam, lParam, ref handled);
	}
	// -------------------------------------------------------------------------

	protected virtual void SetControlFocus() { }
	// -------------------------------------------------------------------------

	private void OnTimer(object sender, EventArgs e)
    {
        DispatcherTimer timer = sender as DispatcherTimer;
	        timer.Stop();
			timer.Tick -= OnTimer;

			this.Visibility = System.Windows.Visibility.Visible;
			if(mInitFocus)
				SetControlFocus();
	}
}

public partial class WPFCControlHwndHost : WPFCHwndHost
{
	// Controls
	protected unsafe HWND__* mControlHwnd;
	protected unsafe HWND__* mControlParent;
	private static readonly HashSet<IntPtr> hostedControls = new HashSet<IntPtr>();

	// -------------------------------------------------------------------------
	public unsafe WPFCControlHwndHost(FrameworkElement element) : base(element)
	{
		mControlHwnd   = null;
		mControlParent = null;
	}
	// -------------------------------------------------------------------------

	// -------------------------------------------------------------------------
	public unsafe void SetControlHwnd(HWND__* controlHWnd) { mControlHwnd = controlHWnd; }
	public unsafe HWND__* GetControlHwnd() { return mControlHwnd; }
	public unsafe HWND__* GetHostHwnd() { return mHostHwnd; }
	// -------------------------------------------------------------------------

	public unsafe void OnGotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
	{
		if (sender is Button)
		{
			if (Keyboard.Modifiers == ModifierKeys.Shift &&
				e.KeyboardDevice.IsKeyDown(Key.Tab))
			{
				// moving focus should be done here, instead of ProcessDialogKey()
				TraversalRequest tRequest = new TraversalRequest(FocusNavigationDirection.Previous);
				mElement.MoveFocus(tRequest);
			}
			else
			{
				WPFCHelper.SetFocus(mControlHwnd);
				WPFCHelper.SendMessage(mControlHwnd, 296, 65538, 0);  // WM_UPDATEUISTATE, UIS_CLEAR | UISF_HIDEFOCUS
				WPFCHelper.SendMessage(mControlHwnd, 296, 262145, 0); // WM_UPDATEUISTATE, UIS_SET | UISF_ACTIVE
			}
		}
	}

	// -------------------------------------------------------------------------
	public static unsafe int EnableControlHwnd(CWnd* pWnd, int enable)
	{
		if(IsHostedControl(pWnd) != 0)
		{
			pWnd->EnableWindow(enable);	
			return 1;
		}
		return 0;
	}
	// -------------------------------------------------------------------------

	public static unsafe int IsHostedControl(CWnd* pWnd)
	{
		return pWnd != null && hostedControls.Contains((IntPtr)pWnd->m_hWnd) ? 1 : 0;
	}
	// -------------------------------------------------------------------------

	// -------------------------------------------------------------------------
	public unsafe void OnClick(object sender, RoutedEventArgs e)
	{
		if (sender is Button)
		{
			uint id = (uint)(ushort)WPFCHelper.GetDlgCtrlID(mControlHwnd);

			WPFCHelper.SendMessage(mControlParent, (uint)WM.COMMAND, id, (long)mControlHwnd); // BN_CLICKED
		}
	}
	// -------------------------------------------------------------------------

	protected override unsafe HandleRef BuildWindowCore(HandleRef hwndParent)
	{
		HandleRef host = base.BuildWindowCore(hwndParent);
		// the control moves into the host window, which forwards its notifications to the former parent
		mControlParent = WPFCHelper.GetParent(mControlHwnd);
		WPFCHelper.SetParent(mControlHwnd, mHostHwnd);
		hostedControls.Add((IntPtr)mControlHwnd);
		return host;
	}
	// -------------------------------------------------------------------------

	protected override unsafe void DestroyWindowCore(HandleRef hwnd)
	{
		hostedControls.Remove((IntPtr)mControlHwnd);
		WPFCHelper.SetParent(mControlHwnd, mControlParent); // the control outlives its host
		base.DestroyWindowCore(hwnd);
	}
	// -------------------------------------------------------------------------

	protected override unsafe IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
	{
		if(msg == (uint)WM.COMMAND)
		{
			ulong id = (ulong)wParam.ToPointer();
			WPFCHelper.SendMessage(mControlParent, (uint)WM.COMMAND, id, (long)lParam.ToPointer());
		}
		return base.WndProc(hwnd, msg, wParam, lParam, ref handled);
	}
	// -------------------------------------------------------------------------

	protected override unsafe bool TabIntoCore(TraversalRequest request) {
		bool handled = false;
		if (WPFCHelper.IsWindowEnabled(mControlHwnd) != 0) {
			WPFCHelper.SetFocus(mControlHwnd);
			// Simulate GotKeyboardFocus effect: Display default focus cue.
			WPFCHelper.SendMessage(mControlHwnd, 296, 65538, 0);  // WM_UPDATEUISTATE, UIS_CLEAR | UISF_HIDEFOCUS
			handled = true;
		}
		return handled;
	}
	// -------------------------------------------------------------------------

	protected override bool TranslateAcceleratorCore(ref System.Windows.Interop.MSG msg, ModifierKeys modifiers)
	{
		return false;
	}
	// -------------------------------------------------------------------------

	// -------------------------------------------------------------------------
	// void WPFCControlHwndHost::OnRenderSizeChanged(SizeChangedInfo sizeInfo) 
	// -------------------------------------------------------------------------
	protected override unsafe void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
	{
		base.OnRenderSizeChanged(sizeInfo);

		if (mControlHwnd != null)
		{
			float dpiX = WPFCHelper.GetDeviceDpiX();
			WPFCHelper.SetWindowPos(
				mControlHwnd, 0, 0, 0,
				(int)((mElement.ActualWidth  * dpiX)),
				(int)((mElement.ActualHeight * dpiX)),
				4 | 2); // SWP_NOZORDER | SWP_NOMOVE
		}
	}
	// -------------------------------------------------------------------------
} // Class
// -------------------------------------------------------------------------

} // Namespace
