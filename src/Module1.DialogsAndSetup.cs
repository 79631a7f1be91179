/*
 * Lets native window code hold managed dialogs and other objects by storing a normal GCHandle's
 * pointer in the first eight bytes of a native handle struct. For each handle type, Init allocates
 * an empty GCHandle into that slot, Assign sets its target, the Get and To methods read the target
 * back cast to the expected type, and Free releases the GCHandle and writes 0 to the slot. The
 * order is Init, then any number of Assign and Get calls, then exactly one Free. The two-argument
 * Init overloads copy a slot by allocating a second GCHandle to the same target. The remaining
 * methods return runtime-class and message-map pointers per window type, pass each command handle
 * type to the shared ReleaseCommand, install the app services for FMWindow, set the thread culture
 * from a numeric language ID, register global handlers and answer message 135 in a window hook.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;
using System.Windows.Interop;
using WindowsUI;
using WindowsUI.Scripting;

internal partial class Module1
{
	[SecuritySafeCritical]
	internal unsafe static WPFSignatureOptionsDialog GetSignatureOptionsDialog([In] SignatureOptionsHandle* root)
	{
		// Reads the slot as a 64-bit value and converts it back into the GCHandle that the
		// matching Init allocated; a slot already zeroed by Free makes this conversion throw
		// InvalidOperationException.
		IntPtr handleValue = new IntPtr(*(long*)root);
		GCHandle handle = (GCHandle)handleValue;
		// Casting null succeeds, so before any Assign this returns null; a target of another type
		// throws InvalidCastException.
		return (WPFSignatureOptionsDialog)handle.Target;
	}

	[SecuritySafeCritical]
	internal unsafe static WPFSignatureOptionsDialog ToSignatureOptionsDialog([In] SignatureOptionsHandle* root)
	{
		// Same body as GetSignatureOptionsDialog, so both names return the same object for the
		// same slot.
		IntPtr handleValue = new IntPtr(*(long*)root);
		GCHandle handle = (GCHandle)handleValue;
		return (WPFSignatureOptionsDialog)handle.Target;
	}

	internal unsafe static IDotControlSetupNativeModelWrapper* GetDotControlSetupNativeModel(DotControlSetupInteropWnd* window)
	{
		return null;
	}

	internal unsafe static CRuntimeClass* GetDotControlSetupRuntimeClass()
	{
		// Each dialog window type reports the InteropWnd runtime class, not one of its own.
		return InteropWndRuntimeClass();
	}

	internal unsafe static NativeMessageMap* GetDotControlSetupMessageMap(DotControlSetupInteropWnd* window)
	{
		// The window argument is not read, because the map depends only on the type, so callers
		// may pass null.
		return DotControlSetupInteropWndMessageMap();
	}

	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal unsafe static DotControlSetupHandle* InitDotControlSetupHandle([In][Out] DotControlSetupHandle* root)
	{
		// Alloc(null) makes a Normal handle with no target; it holds a handle-table entry until
		// Free, so every Init needs exactly one matching Free.
		IntPtr allocated = (IntPtr)GCHandle.Alloc(null);
		*(long*)root = (long)allocated.ToPointer();
		// Returning the same pointer lets the call be chained in a native expression.
		return root;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeDotControlSetupHandle([In] DotControlSetupHandle* root)
	{
		// Same conversion as the getters; freeing a slot twice throws on this line, because the
		// first Free left 0 in it.
		IntPtr handleValue = new IntPtr(*(long*)root);
		GCHandle handle = (GCHandle)handleValue;
		// Free releases the table entry and lets the target be collected; the next statement
		// zeroes the slot so no stale handle value stays behind.
		handle.Free();
		*(long*)root = 0L;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static DotControlSetupHandle* AssignDotControlSetupHandle([In][Out] DotControlSetupHandle* root, [In] WPFDotControlSetupDialog value)
	{
		IntPtr handleValue = new IntPtr(*(long*)root);
		GCHandle handle = (GCHandle)handleValue;
		// Changing Target keeps the same handle, so the slot value stays the same and the previous
		// target simply loses this reference; the new one is kept alive until Free.
		handle.Target = value;
		return root;
	}

	[SecuritySafeCritical]
	internal unsafe static WPFDotControlSetupDialog GetDotControlSetupDialog([In] DotControlSetupHandle* root)
	{
		IntPtr handleValue = new IntPtr(*(long*)root);
		GCHandle handle = (GCHandle)handleValue;
		// Returns the object Assign last stored, or null if Assign was never called.
		return (WPFDotControlSetupDialog)handle.Target;
	}

	[SecuritySafeCritical]
	internal unsafe static WPFDotControlSetupDialog ToDotControlSetupDialog([In] DotControlSetupHandle* root)
	{
		IntPtr handleValue = new IntPtr(*(long*)root);
		GCHandle handle = (GCHandle)handleValue;
		return (WPFDotControlSetupDialog)handle.Target;
	}

	internal unsafe static IEARNewPasswordNativeModel* GetEarNewPasswordNativeModel(EARNewPasswordWnd* window)
	{
		return null;
	}

	internal unsafe static CRuntimeClass* GetEarNewPasswordRuntimeClass()
	{
		return InteropWndRuntimeClass();
	}

	internal unsafe static NativeMessageMap* GetEarNewPasswordMessageMap(EARNewPasswordWnd* window)
	{
		// EARNewPasswordWnd windows get their own message map, yet share the InteropWnd runtime
		// class with the other dialogs.
		return EARNewPasswordWndMessageMap();
	}

	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal unsafe static EarNewPasswordHandle* InitEarNewPasswordHandle([In][Out] EarNewPasswordHandle* root)
	{
		// Same slot scheme as every other handle type here: the first eight bytes of the struct
		// hold the GCHandle pointer, and 0 means freed.
		IntPtr allocated = (IntPtr)GCHandle.Alloc(null);
		*(long*)root = (long)allocated.ToPointer();
		return root;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void FreeEarNewPasswordHandle([In] EarNewPasswordHandle* root)
	{
		IntPtr handleValue = new IntPtr(*(long*)root);
		GCHandle handle = (GCHandle)handleValue;
		// After this the EARNewPasswordUI object is no longer held by this slot; any later Get on
		// it must follow a fresh Init.
		handle.Free();
		*(long*)root = 0L;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static EarNewPasswordHandle* AssignEarNewPasswordHandle([In][Out] EarNewPasswordHandle* root, [In] EARNewPasswordUI value)
	{
		IntPtr handleValue = new IntPtr(*(long*)root);
		GCHandle handle = (GCHandle)handleValue;
		// Assign does not allocate; calling it on a slot that was never initialised or was already
		// freed fails at the conversion above.
		handle.Target = value;
		return root;
	}

	[SecuritySafeCritical]
	internal unsafe static EARNewPasswordUI GetEarNewPasswordUI([In] EarNewPasswordHandle* root)
	{
		IntPtr handleValue = new IntPtr(*(long*)root);
		GCHandle handle = (GCHandle)handleValue;
		// A slot holding a different UI type fails this cast, so each handle struct must only be
		// paired with its own Assign.
		return (EARNewPasswordUI)handle.Target;
	}

	internal unsafe static IEAROpenNativeModel* GetEarOpenNativeModel(EAROpenWnd* window)
	{
		return null;
	}

	internal unsafe static CRuntimeClass* GetEarOpenRuntimeClass()
	{
		return InteropWndRuntimeClass();
	}

	internal unsafe static NativeMessageMap* GetEarOpenMessageMap(EAROpenWnd* window)
	{
		return EAROpenWndMessageMap();
	}

	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal unsafe static EarOpenHandle* InitEarOpenHandle([In][Out] EarOpenHandle* root)
	{
		IntPtr allocated = (IntPtr)GCHandle.Alloc(null);
		*(long*)root = (long)allocated.ToPointer();
		// Writes the new pointer over whatever the slot held, so calling Init twice without Free
		// leaves the first GCHandle allocated with nothing pointing to it.
		return root;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void FreeEarOpenHandle([In] EarOpenHandle* root)
	{
		IntPtr handleValue = new IntPtr(*(long*)root);
		GCHandle handle = (GCHandle)handleValue;
		handle.Free();
		*(long*)root = 0L;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static EarOpenHandle* AssignEarOpenHandle([In][Out] EarOpenHandle* root, [In] EAROpenUI value)
	{
		IntPtr handleValue = new IntPtr(*(long*)root);
		GCHandle handle = (GCHandle)handleValue;
		handle.Target = value;
		return root;
	}

	[SecuritySafeCritical]
	internal unsafe static EAROpenUI GetEarOpenUI([In] EarOpenHandle* root)
	{
		IntPtr handleValue = new IntPtr(*(long*)root);
		GCHandle handle = (GCHandle)handleValue;
		// Returns null if no EAROpenUI was assigned since Init.
		return (EAROpenUI)handle.Target;
	}

	internal unsafe static IFieldPickerMixedModel* GetFieldPickerMixedModel(FieldPickerWnd* window)
	{
		return null;
	}

	internal unsafe static CRuntimeClass* GetFieldPickerRuntimeClass()
	{
		return InteropWndRuntimeClass();
	}

	internal unsafe static NativeMessageMap* GetFieldPickerMessageMap(FieldPickerWnd* window)
	{
		return FieldPickerWndMessageMap();
	}

	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal unsafe static FieldPickerHandle* InitFieldPickerHandle([In][Out] FieldPickerHandle* root)
	{
		IntPtr allocated = (IntPtr)GCHandle.Alloc(null);
		*(long*)root = (long)allocated.ToPointer();
		return root;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeFieldPickerHandle([In] FieldPickerHandle* root)
	{
		IntPtr handleValue = new IntPtr(*(long*)root);
		GCHandle handle = (GCHandle)handleValue;
		handle.Free();
		*(long*)root = 0L;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static FieldPickerHandle* AssignFieldPickerHandle([In][Out] FieldPickerHandle* root, [In] FieldPicker value)
	{
		IntPtr handleValue = new IntPtr(*(long*)root);
		GCHandle handle = (GCHandle)handleValue;
		// The handle keeps the FieldPicker alive while it is set, even when no managed variable
		// refers to it.
		handle.Target = value;
		return root;
	}

	[SecuritySafeCritical]
	internal unsafe static FieldPicker GetFieldPicker([In] FieldPickerHandle* root)
	{
		IntPtr handleValue = new IntPtr(*(long*)root);
		GCHandle handle = (GCHandle)handleValue;
		return (FieldPicker)handle.Target;
	}

	[SecuritySafeCritical]
	internal unsafe static FieldPicker ToFieldPicker([In] FieldPickerHandle* root)
	{
		IntPtr handleValue = new IntPtr(*(long*)root);
		GCHandle handle = (GCHandle)handleValue;
		// ToFieldPicker and GetFieldPicker have identical bodies.
		return (FieldPicker)handle.Target;
	}

	internal unsafe static IClearTagNativeSetter* GetClearTagNativeSetter(HostedTagAlertWnd* window)
	{
		return null;
	}

	internal unsafe static CRuntimeClass* GetHostedTagAlertRuntimeClass()
	{
		return InteropWndRuntimeClass();
	}

	internal unsafe static NativeMessageMap* GetHostedTagAlertMessageMap(HostedTagAlertWnd* window)
	{
		// HostedTagAlertWnd windows have their own message map; the window pointer is not read
		// here either.
		return HostedTagAlertWndMessageMap();
	}

	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal unsafe static HostedTagAlertHandle* InitHostedTagAlertHandle([In][Out] HostedTagAlertHandle* root)
	{
		// Allocates even though no target is known yet, so Assign can later fill the slot without
		// touching native memory again.
		IntPtr allocated = (IntPtr)GCHandle.Alloc(null);
		*(long*)root = (long)allocated.ToPointer();
		return root;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeHostedTagAlertHandle([In] HostedTagAlertHandle* root)
	{
		IntPtr handleValue = new IntPtr(*(long*)root);
		GCHandle handle = (GCHandle)handleValue;
		handle.Free();
		*(long*)root = 0L;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static HostedTagAlertHandle* AssignHostedTagAlertHandle([In][Out] HostedTagAlertHandle* root, [In] HostedTagAlertUI value)
	{
		IntPtr handleValue = new IntPtr(*(long*)root);
		GCHandle handle = (GCHandle)handleValue;
		handle.Target = value;
		return root;
	}

	[SecuritySafeCritical]
	internal unsafe static HostedTagAlertUI GetHostedTagAlertUI([In] HostedTagAlertHandle* root)
	{
		IntPtr handleValue = new IntPtr(*(long*)root);
		GCHandle handle = (GCHandle)handleValue;
		return (HostedTagAlertUI)handle.Target;
	}

	[SecuritySafeCritical]
	internal unsafe static FMWindow GetFMWindow([In] FmWindowHandle* root)
	{
		IntPtr handleValue = new IntPtr(*(long*)root);
		GCHandle handle = (GCHandle)handleValue;
		// The slot must already hold a live GCHandle whose target is an FMWindow.
		return (FMWindow)handle.Target;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static InteropHelperHandle* AssignInteropHelperHandle([In][Out] InteropHelperHandle* root, [In] WindowInteropHelper value)
	{
		IntPtr handleValue = new IntPtr(*(long*)root);
		GCHandle handle = (GCHandle)handleValue;
		// Like the dialog Assign methods, this only re-targets an existing GCHandle; the slot must
		// already hold one.
		handle.Target = value;
		return root;
	}

	[SecuritySafeCritical]
	internal unsafe static WindowInteropHelper GetWindowInteropHelper([In] InteropHelperHandle* root)
	{
		IntPtr handleValue = new IntPtr(*(long*)root);
		GCHandle handle = (GCHandle)handleValue;
		return (WindowInteropHelper)handle.Target;
	}

	internal unsafe static void SetInteropAppServices([In] CAppServices* cAppServices)
	{
		// Replaces the static getter for every FMWindow in the process; the wrapper keeps the raw
		// pointer, so the CAppServices it points to must stay valid as long as the getter is used.
		FMWindow.appKeyGetter = new InteropAppServices(cAppServices);
	}

	[SecuritySafeCritical]
	internal unsafe static System.Windows.Window GetWindow([In] WindowHandle* root)
	{
		IntPtr handleValue = new IntPtr(*(long*)root);
		GCHandle handle = (GCHandle)handleValue;
		// The cast accepts any subclass of System.Windows.Window stored in the slot.
		return (System.Windows.Window)handle.Target;
	}

	internal static IntPtr DialogCodeHook(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
	{
		// Only message 135 is claimed: handled becomes true and 135 is returned. Any other message
		// returns 0 and leaves handled as the caller set it; hwnd, wParam and lParam are never
		// read.
		if (msg == 135)
		{
			handled = true;
			return new IntPtr(135);
		}
		return new IntPtr(0);
	}

	internal unsafe static CRuntimeClass* GetInteropWndRuntimeClass()
	{
		// The base InteropWnd type reports the CWnd runtime class, where the dialog windows report
		// the InteropWnd one.
		return CWndRuntimeClass();
	}

	internal unsafe static NativeMessageMap* GetInteropWndMessageMap(InteropWnd* window)
	{
		return InteropWndMessageMap();
	}

	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal unsafe static HwndSourceHandle* InitHwndSourceHandle([In][Out] HwndSourceHandle* root)
	{
		IntPtr allocated = (IntPtr)GCHandle.Alloc(null);
		*(long*)root = (long)allocated.ToPointer();
		return root;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void FreeHwndSourceHandle([In] HwndSourceHandle* root)
	{
		IntPtr handleValue = new IntPtr(*(long*)root);
		GCHandle handle = (GCHandle)handleValue;
		handle.Free();
		*(long*)root = 0L;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static HwndSourceHandle* AssignHwndSourceHandle([In][Out] HwndSourceHandle* root, [In] System.Windows.Interop.HwndSource value)
	{
		IntPtr handleValue = new IntPtr(*(long*)root);
		GCHandle handle = (GCHandle)handleValue;
		// Keeps the HwndSource alive through the handle until FreeHwndSourceHandle is called.
		handle.Target = value;
		return root;
	}

	internal unsafe static ILayoutBuilderNativeModel* GetLayoutBuilderNativeModel(LayoutBuilderWnd* window)
	{
		return null;
	}

	internal unsafe static CRuntimeClass* GetLayoutBuilderRuntimeClass()
	{
		return InteropWndRuntimeClass();
	}

	internal unsafe static NativeMessageMap* GetLayoutBuilderMessageMap(LayoutBuilderWnd* window)
	{
		return LayoutBuilderWndMessageMap();
	}

	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal unsafe static LayoutBuilderHandle* InitLayoutBuilderHandle([In][Out] LayoutBuilderHandle* root)
	{
		IntPtr allocated = (IntPtr)GCHandle.Alloc(null);
		*(long*)root = (long)allocated.ToPointer();
		return root;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeLayoutBuilderHandle([In] LayoutBuilderHandle* root)
	{
		IntPtr handleValue = new IntPtr(*(long*)root);
		GCHandle handle = (GCHandle)handleValue;
		handle.Free();
		*(long*)root = 0L;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static LayoutBuilderHandle* AssignLayoutBuilderHandle([In][Out] LayoutBuilderHandle* root, [In] LayoutBuilderUI value)
	{
		IntPtr handleValue = new IntPtr(*(long*)root);
		GCHandle handle = (GCHandle)handleValue;
		handle.Target = value;
		return root;
	}

	[SecuritySafeCritical]
	internal unsafe static LayoutBuilderUI GetLayoutBuilderUI([In] LayoutBuilderHandle* root)
	{
		IntPtr handleValue = new IntPtr(*(long*)root);
		GCHandle handle = (GCHandle)handleValue;
		// Returns the LayoutBuilderUI stored by AssignLayoutBuilderHandle, or null if none was
		// stored since Init.
		return (LayoutBuilderUI)handle.Target;
	}

	internal unsafe static NETFramework* AssignNETFramework([In][Out] NETFramework* target, [In] NETFramework* source)
	{
		return target;
	}

	internal static void RegisterGlobalHandlers()
	{
		GlobalEventHandler.RegisterHandlers();
	}

	internal static void SetThreadCulture(int langID)
	{
		CultureInfo cultureInfo;
		// Maps a numeric language ID to a culture name: for example 17 gives ja, 2052 gives
		// zh-Hans and 1046 gives pt. Any ID with no case, including 0 and negative values, falls
		// to the default en, so an unknown ID never throws.
		switch (langID)
		{
		case 18:
			cultureInfo = new CultureInfo("ko");
			break;
		case 17:
			cultureInfo = new CultureInfo("ja");
			break;
		case 16:
			cultureInfo = new CultureInfo("it");
			break;
		case 29:
			cultureInfo = new CultureInfo("sv");
			break;
		case 2052:
			cultureInfo = new CultureInfo("zh-Hans");
			break;
		case 12:
			cultureInfo = new CultureInfo("fr");
			break;
		case 1046:
			cultureInfo = new CultureInfo("pt");
			break;
		case 10:
			cultureInfo = new CultureInfo("es");
			break;
		case 7:
			cultureInfo = new CultureInfo("de");
			break;
		case 19:
			cultureInfo = new CultureInfo("nl");
			break;
		default:
			cultureInfo = new CultureInfo("en");
			break;
		}
		// Both the formatting culture and the UI culture are set, and only on the calling thread;
		// other threads keep their own cultures.
		Thread.CurrentThread.CurrentCulture = cultureInfo;
		Thread.CurrentThread.CurrentUICulture = cultureInfo;
	}

	internal unsafe static IOpenCloudNativeModel* GetOpenCloudNativeModel(OpenCloudWnd* window)
	{
		return null;
	}

	internal unsafe static CRuntimeClass* GetOpenCloudRuntimeClass()
	{
		return InteropWndRuntimeClass();
	}

	internal unsafe static NativeMessageMap* GetOpenCloudMessageMap(OpenCloudWnd* window)
	{
		return OpenCloudWndMessageMap();
	}

	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal unsafe static OpenCloudHandle* InitOpenCloudHandle([In][Out] OpenCloudHandle* root)
	{
		IntPtr allocated = (IntPtr)GCHandle.Alloc(null);
		*(long*)root = (long)allocated.ToPointer();
		return root;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void FreeOpenCloudHandle([In] OpenCloudHandle* root)
	{
		IntPtr handleValue = new IntPtr(*(long*)root);
		GCHandle handle = (GCHandle)handleValue;
		handle.Free();
		*(long*)root = 0L;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static OpenCloudHandle* AssignOpenCloudHandle([In][Out] OpenCloudHandle* root, [In] OpenCloudUI value)
	{
		IntPtr handleValue = new IntPtr(*(long*)root);
		GCHandle handle = (GCHandle)handleValue;
		handle.Target = value;
		return root;
	}

	[SecuritySafeCritical]
	internal unsafe static OpenCloudUI GetOpenCloudUI([In] OpenCloudHandle* root)
	{
		IntPtr handleValue = new IntPtr(*(long*)root);
		GCHandle handle = (GCHandle)handleValue;
		// A freed or never-initialised slot makes the conversion above throw; an initialised but
		// unassigned slot yields null.
		return (OpenCloudUI)handle.Target;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool QueryScriptingWindow(ScriptingInteropWindow* window)
	{
		// Answers true for every window without reading it; the U1 return marshaling makes the
		// result a one-byte bool for native callers.
		return true;
	}

	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal unsafe static DebugWorkspaceHandle* InitDebugWorkspaceHandle([In][Out] DebugWorkspaceHandle* root)
	{
		IntPtr allocated = (IntPtr)GCHandle.Alloc(null);
		*(long*)root = (long)allocated.ToPointer();
		return root;
	}

	[SpecialName]
	internal unsafe static DebugWorkspaceHandle* InitDebugWorkspaceHandle([In][Out] DebugWorkspaceHandle* root, [In] DebugWorkspaceHandle* source)
	{
		// Copy overload: reads the source slot's current target and allocates a second, separate
		// GCHandle to it. Root and source must then each be freed on their own, and a later Assign
		// on one does not change the other.
		IntPtr handleValue = new IntPtr(*(long*)source);
		GCHandle handle = (GCHandle)handleValue;
		// If the source has no target, the copy starts empty too; the target stays alive until
		// both handles are freed.
		IntPtr allocated = (IntPtr)GCHandle.Alloc(handle.Target);
		*(long*)root = (long)allocated.ToPointer();
		return root;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeDebugWorkspaceHandle([In] DebugWorkspaceHandle* root)
	{
		IntPtr handleValue = new IntPtr(*(long*)root);
		GCHandle handle = (GCHandle)handleValue;
		handle.Free();
		*(long*)root = 0L;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static DebugWorkspaceHandle* AssignDebugWorkspaceHandle([In][Out] DebugWorkspaceHandle* root, [In] DebugWorkspace value)
	{
		IntPtr handleValue = new IntPtr(*(long*)root);
		GCHandle handle = (GCHandle)handleValue;
		handle.Target = value;
		return root;
	}

	[SecuritySafeCritical]
	internal unsafe static DebugWorkspace GetDebugWorkspace([In] DebugWorkspaceHandle* root)
	{
		IntPtr handleValue = new IntPtr(*(long*)root);
		GCHandle handle = (GCHandle)handleValue;
		// Reads the current target; slots copied from this one keep the target they had when
		// copied.
		return (DebugWorkspace)handle.Target;
	}

	[SecuritySafeCritical]
	internal unsafe static DebugWorkspace ToDebugWorkspace([In] DebugWorkspaceHandle* root)
	{
		IntPtr handleValue = new IntPtr(*(long*)root);
		GCHandle handle = (GCHandle)handleValue;
		return (DebugWorkspace)handle.Target;
	}

	[SpecialName]
	internal unsafe static EditWorkspaceHandle* InitEditWorkspaceHandle([In][Out] EditWorkspaceHandle* root, [In] EditWorkspaceHandle* source)
	{
		// Same copy scheme as the DebugWorkspace overload: a new GCHandle to the source's target,
		// so each slot needs its own Free.
		IntPtr handleValue = new IntPtr(*(long*)source);
		GCHandle handle = (GCHandle)handleValue;
		IntPtr allocated = (IntPtr)GCHandle.Alloc(handle.Target);
		*(long*)root = (long)allocated.ToPointer();
		return root;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeEditWorkspaceHandle([In] EditWorkspaceHandle* root)
	{
		IntPtr handleValue = new IntPtr(*(long*)root);
		GCHandle handle = (GCHandle)handleValue;
		handle.Free();
		*(long*)root = 0L;
	}

	internal unsafe static void ReleaseWorkspaceCommand([In][Out] WorkspaceCommandHandle* command)
	{
		// Passes the typed command handle on to ReleaseCommand, whose overload is picked by the
		// pointer type; the Process, Apply, Run, Update, Execute and Finish variants below do the
		// same.
		ReleaseCommand(command);
	}

	[SecuritySafeCritical]
	internal unsafe static EditWorkspace GetEditWorkspace([In] EditWorkspaceHandle* root)
	{
		IntPtr handleValue = new IntPtr(*(long*)root);
		GCHandle handle = (GCHandle)handleValue;
		return (EditWorkspace)handle.Target;
	}

	internal unsafe static long GetScriptingWindowHandle(ScriptingInteropWindow* window)
	{
		// Reinterprets the pointer as InteropWindow* without any conversion, so the
		// ScriptingInteropWindow's memory must begin with an InteropWindow layout for the handle
		// to be read from the right place.
		return GetInteropWindowHwnd((InteropWindow*)window);
	}

	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal unsafe static EditWorkspaceHandle* InitEditWorkspaceHandle([In][Out] EditWorkspaceHandle* root)
	{
		// This no-argument Init and the copy Init above both write a fresh GCHandle into the slot;
		// neither frees one already there.
		IntPtr allocated = (IntPtr)GCHandle.Alloc(null);
		*(long*)root = (long)allocated.ToPointer();
		return root;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static EditWorkspaceHandle* AssignEditWorkspaceHandle([In][Out] EditWorkspaceHandle* root, [In] EditWorkspace value)
	{
		IntPtr handleValue = new IntPtr(*(long*)root);
		GCHandle handle = (GCHandle)handleValue;
		handle.Target = value;
		return root;
	}

	[SecuritySafeCritical]
	internal unsafe static EditWorkspace ToEditWorkspace([In] EditWorkspaceHandle* root)
	{
		IntPtr handleValue = new IntPtr(*(long*)root);
		GCHandle handle = (GCHandle)handleValue;
		// To and Get return the same target for EditWorkspace slots.
		return (EditWorkspace)handle.Target;
	}

	internal unsafe static void ReleaseProcessCommand([In][Out] ProcessCommandHandle* command)
	{
		ReleaseCommand(command);
	}

	internal unsafe static void ReleaseApplyCommand([In][Out] ApplyCommandHandle* command)
	{
		ReleaseCommand(command);
	}

	internal unsafe static void ReleaseRunCommand([In][Out] RunCommandHandle* command)
	{
		ReleaseCommand(command);
	}

	internal unsafe static void ReleaseUpdateCommand([In][Out] UpdateCommandHandle* command)
	{
		ReleaseCommand(command);
	}

	internal unsafe static void ReleaseExecuteCommand([In][Out] ExecuteCommandHandle* command)
	{
		ReleaseCommand(command);
	}

	internal unsafe static void ReleaseFinishCommand([In][Out] FinishCommandHandle* command)
	{
		ReleaseCommand(command);
	}

	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal unsafe static PreferencesHandle* InitPreferencesHandle([In][Out] PreferencesHandle* root)
	{
		IntPtr allocated = (IntPtr)GCHandle.Alloc(null);
		*(long*)root = (long)allocated.ToPointer();
		return root;
	}

	[SpecialName]
	internal unsafe static PreferencesHandle* InitPreferencesHandle([In][Out] PreferencesHandle* root, [In] PreferencesHandle* source)
	{
		IntPtr handleValue = new IntPtr(*(long*)source);
		GCHandle handle = (GCHandle)handleValue;
		// Copies by allocating a new GCHandle to the same Preferences object, not by copying the
		// object itself.
		IntPtr allocated = (IntPtr)GCHandle.Alloc(handle.Target);
		*(long*)root = (long)allocated.ToPointer();
		return root;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreePreferencesHandle([In] PreferencesHandle* root)
	{
		IntPtr handleValue = new IntPtr(*(long*)root);
		GCHandle handle = (GCHandle)handleValue;
		// Must be called once for each Init, including each copy made by the two-argument Init.
		handle.Free();
		*(long*)root = 0L;
	}

	[SecuritySafeCritical]
	internal unsafe static Preferences GetPreferences([In] PreferencesHandle* root)
	{
		IntPtr handleValue = new IntPtr(*(long*)root);
		GCHandle handle = (GCHandle)handleValue;
		return (Preferences)handle.Target;
	}

	internal unsafe static IUploadNativeModel* GetUploadNativeModel(ServerUploadWnd* window)
	{
		return null;
	}

	internal unsafe static CRuntimeClass* GetServerUploadRuntimeClass()
	{
		return InteropWndRuntimeClass();
	}

	internal unsafe static NativeMessageMap* GetServerUploadMessageMap(ServerUploadWnd* window)
	{
		return ServerUploadWndMessageMap();
	}

	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal unsafe static ServerUploadHandle* InitServerUploadHandle([In][Out] ServerUploadHandle* root)
	{
		IntPtr allocated = (IntPtr)GCHandle.Alloc(null);
		*(long*)root = (long)allocated.ToPointer();
		return root;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void FreeServerUploadHandle([In] ServerUploadHandle* root)
	{
		IntPtr handleValue = new IntPtr(*(long*)root);
		GCHandle handle = (GCHandle)handleValue;
		handle.Free();
		*(long*)root = 0L;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static ServerUploadHandle* AssignServerUploadHandle([In][Out] ServerUploadHandle* root, [In] ServerUploadUI value)
	{
		IntPtr handleValue = new IntPtr(*(long*)root);
		GCHandle handle = (GCHandle)handleValue;
		handle.Target = value;
		// As with the other dialogs, assigning again just replaces the target of the existing
		// handle.
		return root;
	}

	[SecuritySafeCritical]
	internal unsafe static ServerUploadUI GetServerUploadUI([In] ServerUploadHandle* root)
	{
		IntPtr handleValue = new IntPtr(*(long*)root);
		GCHandle handle = (GCHandle)handleValue;
		// Returns null until AssignServerUploadHandle has run on this slot.
		return (ServerUploadUI)handle.Target;
	}

	[SecuritySafeCritical]
	internal unsafe static ServerUploadUI ToServerUploadUI([In] ServerUploadHandle* root)
	{
		IntPtr handleValue = new IntPtr(*(long*)root);
		GCHandle handle = (GCHandle)handleValue;
		return (ServerUploadUI)handle.Target;
	}

	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal unsafe static SolutionLaunchCenterHandle* InitSolutionLaunchCenterHandle([In][Out] SolutionLaunchCenterHandle* root)
	{
		IntPtr allocated = (IntPtr)GCHandle.Alloc(null);
		*(long*)root = (long)allocated.ToPointer();
		return root;
	}

	[SpecialName]
	internal unsafe static SolutionLaunchCenterHandle* InitSolutionLaunchCenterHandle([In][Out] SolutionLaunchCenterHandle* root, [In] SolutionLaunchCenterHandle* source)
	{
		IntPtr handleValue = new IntPtr(*(long*)source);
		GCHandle handle = (GCHandle)handleValue;
		// The new handle points to the same SolutionLaunchCenterUI as source; freeing one slot
		// leaves the other's target alive.
		IntPtr allocated = (IntPtr)GCHandle.Alloc(handle.Target);
		*(long*)root = (long)allocated.ToPointer();
		return root;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeSolutionLaunchCenterHandle([In] SolutionLaunchCenterHandle* root)
	{
		IntPtr handleValue = new IntPtr(*(long*)root);
		GCHandle handle = (GCHandle)handleValue;
		handle.Free();
		*(long*)root = 0L;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static SolutionLaunchCenterHandle* AssignSolutionLaunchCenterHandle([In][Out] SolutionLaunchCenterHandle* root, [In] SolutionLaunchCenterUI value)
	{
		IntPtr handleValue = new IntPtr(*(long*)root);
		GCHandle handle = (GCHandle)handleValue;
		handle.Target = value;
		return root;
	}

	[SecuritySafeCritical]
	internal unsafe static SolutionLaunchCenterUI GetSolutionLaunchCenterUI([In] SolutionLaunchCenterHandle* root)
	{
		IntPtr handleValue = new IntPtr(*(long*)root);
		GCHandle handle = (GCHandle)handleValue;
		return (SolutionLaunchCenterUI)handle.Target;
	}

	[SecuritySafeCritical]
	internal unsafe static SolutionLaunchCenterUI ToSolutionLaunchCenterUI([In] SolutionLaunchCenterHandle* root)
	{
		IntPtr handleValue = new IntPtr(*(long*)root);
		GCHandle handle = (GCHandle)handleValue;
		return (SolutionLaunchCenterUI)handle.Target;
	}

	internal unsafe static ISpecifyRefreshObjectDlgNativeModelWrapper* GetSpecifyRefreshObjectDlgNativeModel(SpecifyRefreshObjectDlgInteropWnd* window)
	{
		return null;
	}

	internal unsafe static CRuntimeClass* GetSpecifyRefreshObjectDlgRuntimeClass()
	{
		// Like the other dialog windows, this one reports the InteropWnd runtime class.
		return InteropWndRuntimeClass();
	}

	internal unsafe static NativeMessageMap* GetSpecifyRefreshObjectDlgMessageMap(SpecifyRefreshObjectDlgInteropWnd* window)
	{
		return SpecifyRefreshObjectDlgInteropWndMessageMap();
	}

	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal unsafe static RefreshObjectOptionHandle* InitRefreshObjectOptionHandle([In][Out] RefreshObjectOptionHandle* root)
	{
		IntPtr allocated = (IntPtr)GCHandle.Alloc(null);
		*(long*)root = (long)allocated.ToPointer();
		return root;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void FreeRefreshObjectOptionHandle([In] RefreshObjectOptionHandle* root)
	{
		IntPtr handleValue = new IntPtr(*(long*)root);
		GCHandle handle = (GCHandle)handleValue;
		// Zeroing after Free means a second Free on this slot throws instead of releasing an
		// unrelated handle.
		handle.Free();
		*(long*)root = 0L;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static RefreshObjectOptionHandle* AssignRefreshObjectOptionHandle([In][Out] RefreshObjectOptionHandle* root, [In] WPFRefreshObjectOptionDlg value)
	{
		IntPtr handleValue = new IntPtr(*(long*)root);
		GCHandle handle = (GCHandle)handleValue;
		// The dialog is kept alive by this handle until FreeRefreshObjectOptionHandle;
		// re-assigning releases only this handle's hold on the old dialog.
		handle.Target = value;
		return root;
	}

	[SecuritySafeCritical]
	internal unsafe static WPFRefreshObjectOptionDlg GetRefreshObjectOptionDlg([In] RefreshObjectOptionHandle* root)
	{
		IntPtr handleValue = new IntPtr(*(long*)root);
		GCHandle handle = (GCHandle)handleValue;
		return (WPFRefreshObjectOptionDlg)handle.Target;
	}

	[SecuritySafeCritical]
	internal unsafe static WPFRefreshObjectOptionDlg ToRefreshObjectOptionDlg([In] RefreshObjectOptionHandle* root)
	{
		IntPtr handleValue = new IntPtr(*(long*)root);
		GCHandle handle = (GCHandle)handleValue;
		// Identical to GetRefreshObjectOptionDlg; both read the slot without changing it.
		return (WPFRefreshObjectOptionDlg)handle.Target;
	}
}
