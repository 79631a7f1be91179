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
	internal unsafe static WPFSignatureOptionsDialog GetSignatureOptionsDialog([In] SchemaHandle* root)
	{
		IntPtr handleValue = new IntPtr(*(long*)root);
		GCHandle handle = (GCHandle)handleValue;
		return (WPFSignatureOptionsDialog)handle.Target;
	}

	[SecuritySafeCritical]
	internal unsafe static WPFSignatureOptionsDialog ToSignatureOptionsDialog([In] SchemaHandle* root)
	{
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
		return hir();
	}

	internal unsafe static NativeMessageMap* GetDotControlSetupMessageMap(DotControlSetupInteropWnd* window)
	{
		return hdy();
	}

	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal unsafe static ContextHandle* InitContextHandle([In][Out] ContextHandle* root)
	{
		IntPtr allocated = (IntPtr)GCHandle.Alloc(null);
		*(long*)root = (long)allocated.ToPointer();
		return root;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeContextHandle([In] ContextHandle* root)
	{
		IntPtr handleValue = new IntPtr(*(long*)root);
		GCHandle handle = (GCHandle)handleValue;
		handle.Free();
		*(long*)root = 0L;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static ContextHandle* AssignContextHandle([In][Out] ContextHandle* root, [In] WPFDotControlSetupDialog value)
	{
		IntPtr handleValue = new IntPtr(*(long*)root);
		GCHandle handle = (GCHandle)handleValue;
		handle.Target = value;
		return root;
	}

	[SecuritySafeCritical]
	internal unsafe static WPFDotControlSetupDialog GetDotControlSetupDialog([In] ContextHandle* root)
	{
		IntPtr handleValue = new IntPtr(*(long*)root);
		GCHandle handle = (GCHandle)handleValue;
		return (WPFDotControlSetupDialog)handle.Target;
	}

	[SecuritySafeCritical]
	internal unsafe static WPFDotControlSetupDialog ToDotControlSetupDialog([In] ContextHandle* root)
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
		return hir();
	}

	internal unsafe static NativeMessageMap* GetEarNewPasswordMessageMap(EARNewPasswordWnd* window)
	{
		return hen();
	}

	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal unsafe static SocketHandle* InitSocketHandle([In][Out] SocketHandle* root)
	{
		IntPtr allocated = (IntPtr)GCHandle.Alloc(null);
		*(long*)root = (long)allocated.ToPointer();
		return root;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void FreeSocketHandle([In] SocketHandle* root)
	{
		IntPtr handleValue = new IntPtr(*(long*)root);
		GCHandle handle = (GCHandle)handleValue;
		handle.Free();
		*(long*)root = 0L;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static SocketHandle* AssignSocketHandle([In][Out] SocketHandle* root, [In] EARNewPasswordUI value)
	{
		IntPtr handleValue = new IntPtr(*(long*)root);
		GCHandle handle = (GCHandle)handleValue;
		handle.Target = value;
		return root;
	}

	[SecuritySafeCritical]
	internal unsafe static EARNewPasswordUI GetEarNewPasswordUI([In] SocketHandle* root)
	{
		IntPtr handleValue = new IntPtr(*(long*)root);
		GCHandle handle = (GCHandle)handleValue;
		return (EARNewPasswordUI)handle.Target;
	}

	internal unsafe static IEAROpenNativeModel* GetEarOpenNativeModel(EAROpenWnd* window)
	{
		return null;
	}

	internal unsafe static CRuntimeClass* GetEarOpenRuntimeClass()
	{
		return hir();
	}

	internal unsafe static NativeMessageMap* GetEarOpenMessageMap(EAROpenWnd* window)
	{
		return hfb();
	}

	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal unsafe static RegistryKeyHandle* InitRegistryKeyHandle([In][Out] RegistryKeyHandle* root)
	{
		IntPtr allocated = (IntPtr)GCHandle.Alloc(null);
		*(long*)root = (long)allocated.ToPointer();
		return root;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void FreeRegistryKeyHandle([In] RegistryKeyHandle* root)
	{
		IntPtr handleValue = new IntPtr(*(long*)root);
		GCHandle handle = (GCHandle)handleValue;
		handle.Free();
		*(long*)root = 0L;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static RegistryKeyHandle* AssignRegistryKeyHandle([In][Out] RegistryKeyHandle* root, [In] EAROpenUI value)
	{
		IntPtr handleValue = new IntPtr(*(long*)root);
		GCHandle handle = (GCHandle)handleValue;
		handle.Target = value;
		return root;
	}

	[SecuritySafeCritical]
	internal unsafe static EAROpenUI GetEarOpenUI([In] RegistryKeyHandle* root)
	{
		IntPtr handleValue = new IntPtr(*(long*)root);
		GCHandle handle = (GCHandle)handleValue;
		return (EAROpenUI)handle.Target;
	}

	internal unsafe static IFieldPickerMixedModel* GetFieldPickerMixedModel(FieldPickerWnd* window)
	{
		return null;
	}

	internal unsafe static CRuntimeClass* GetFieldPickerRuntimeClass()
	{
		return hir();
	}

	internal unsafe static NativeMessageMap* GetFieldPickerMessageMap(FieldPickerWnd* window)
	{
		return hfv();
	}

	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal unsafe static LibraryHandle* InitLibraryHandle([In][Out] LibraryHandle* root)
	{
		IntPtr allocated = (IntPtr)GCHandle.Alloc(null);
		*(long*)root = (long)allocated.ToPointer();
		return root;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeLibraryHandle([In] LibraryHandle* root)
	{
		IntPtr handleValue = new IntPtr(*(long*)root);
		GCHandle handle = (GCHandle)handleValue;
		handle.Free();
		*(long*)root = 0L;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static LibraryHandle* AssignLibraryHandle([In][Out] LibraryHandle* root, [In] FieldPicker value)
	{
		IntPtr handleValue = new IntPtr(*(long*)root);
		GCHandle handle = (GCHandle)handleValue;
		handle.Target = value;
		return root;
	}

	[SecuritySafeCritical]
	internal unsafe static FieldPicker GetFieldPicker([In] LibraryHandle* root)
	{
		IntPtr handleValue = new IntPtr(*(long*)root);
		GCHandle handle = (GCHandle)handleValue;
		return (FieldPicker)handle.Target;
	}

	[SecuritySafeCritical]
	internal unsafe static FieldPicker ToFieldPicker([In] LibraryHandle* root)
	{
		IntPtr handleValue = new IntPtr(*(long*)root);
		GCHandle handle = (GCHandle)handleValue;
		return (FieldPicker)handle.Target;
	}

	internal unsafe static IClearTagNativeSetter* GetClearTagNativeSetter(HostedTagAlertWnd* window)
	{
		return null;
	}

	internal unsafe static CRuntimeClass* GetHostedTagAlertRuntimeClass()
	{
		return hir();
	}

	internal unsafe static NativeMessageMap* GetHostedTagAlertMessageMap(HostedTagAlertWnd* window)
	{
		return hgx();
	}

	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal unsafe static ResourceHandle* InitResourceHandle([In][Out] ResourceHandle* root)
	{
		IntPtr allocated = (IntPtr)GCHandle.Alloc(null);
		*(long*)root = (long)allocated.ToPointer();
		return root;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeResourceHandle([In] ResourceHandle* root)
	{
		IntPtr handleValue = new IntPtr(*(long*)root);
		GCHandle handle = (GCHandle)handleValue;
		handle.Free();
		*(long*)root = 0L;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static ResourceHandle* AssignResourceHandle([In][Out] ResourceHandle* root, [In] HostedTagAlertUI value)
	{
		IntPtr handleValue = new IntPtr(*(long*)root);
		GCHandle handle = (GCHandle)handleValue;
		handle.Target = value;
		return root;
	}

	[SecuritySafeCritical]
	internal unsafe static HostedTagAlertUI GetHostedTagAlertUI([In] ResourceHandle* root)
	{
		IntPtr handleValue = new IntPtr(*(long*)root);
		GCHandle handle = (GCHandle)handleValue;
		return (HostedTagAlertUI)handle.Target;
	}

	[SecuritySafeCritical]
	internal unsafe static FMWindow GetFMWindow([In] ModuleHandle* root)
	{
		IntPtr handleValue = new IntPtr(*(long*)root);
		GCHandle handle = (GCHandle)handleValue;
		return (FMWindow)handle.Target;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static AccelHandle* AssignAccelHandle([In][Out] AccelHandle* root, [In] WindowInteropHelper value)
	{
		IntPtr handleValue = new IntPtr(*(long*)root);
		GCHandle handle = (GCHandle)handleValue;
		handle.Target = value;
		return root;
	}

	[SecuritySafeCritical]
	internal unsafe static WindowInteropHelper GetWindowInteropHelper([In] AccelHandle* root)
	{
		IntPtr handleValue = new IntPtr(*(long*)root);
		GCHandle handle = (GCHandle)handleValue;
		return (WindowInteropHelper)handle.Target;
	}

	internal unsafe static void SetInteropAppServices([In] CAppServices* cAppServices)
	{
		FMWindow.appKeyGetter = new InteropAppServices(cAppServices);
	}

	[SecuritySafeCritical]
	internal unsafe static System.Windows.Window GetWindow([In] ThreadHandle* root)
	{
		IntPtr handleValue = new IntPtr(*(long*)root);
		GCHandle handle = (GCHandle)handleValue;
		return (System.Windows.Window)handle.Target;
	}

	internal static IntPtr DialogCodeHook(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
	{
		if (msg == 135)
		{
			handled = true;
			IntPtr result = new IntPtr(135);
			return result;
		}
		return new IntPtr(0);
	}

	internal unsafe static CRuntimeClass* GetInteropWndRuntimeClass()
	{
		return izi();
	}

	internal unsafe static NativeMessageMap* GetInteropWndMessageMap(InteropWnd* window)
	{
		return hiu();
	}

	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal unsafe static TimerHandle* InitTimerHandle([In][Out] TimerHandle* root)
	{
		IntPtr allocated = (IntPtr)GCHandle.Alloc(null);
		*(long*)root = (long)allocated.ToPointer();
		return root;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void FreeTimerHandle([In] TimerHandle* root)
	{
		IntPtr handleValue = new IntPtr(*(long*)root);
		GCHandle handle = (GCHandle)handleValue;
		handle.Free();
		*(long*)root = 0L;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static TimerHandle* AssignTimerHandle([In][Out] TimerHandle* root, [In] System.Windows.Interop.HwndSource value)
	{
		IntPtr handleValue = new IntPtr(*(long*)root);
		GCHandle handle = (GCHandle)handleValue;
		handle.Target = value;
		return root;
	}

	internal unsafe static ILayoutBuilderNativeModel* GetLayoutBuilderNativeModel(LayoutBuilderWnd* window)
	{
		return null;
	}

	internal unsafe static CRuntimeClass* GetLayoutBuilderRuntimeClass()
	{
		return hir();
	}

	internal unsafe static NativeMessageMap* GetLayoutBuilderMessageMap(LayoutBuilderWnd* window)
	{
		return hjn();
	}

	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal unsafe static ServiceHandle* InitServiceHandle([In][Out] ServiceHandle* root)
	{
		IntPtr allocated = (IntPtr)GCHandle.Alloc(null);
		*(long*)root = (long)allocated.ToPointer();
		return root;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeServiceHandle([In] ServiceHandle* root)
	{
		IntPtr handleValue = new IntPtr(*(long*)root);
		GCHandle handle = (GCHandle)handleValue;
		handle.Free();
		*(long*)root = 0L;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static ServiceHandle* AssignServiceHandle([In][Out] ServiceHandle* root, [In] LayoutBuilderUI value)
	{
		IntPtr handleValue = new IntPtr(*(long*)root);
		GCHandle handle = (GCHandle)handleValue;
		handle.Target = value;
		return root;
	}

	[SecuritySafeCritical]
	internal unsafe static LayoutBuilderUI GetLayoutBuilderUI([In] ServiceHandle* root)
	{
		IntPtr handleValue = new IntPtr(*(long*)root);
		GCHandle handle = (GCHandle)handleValue;
		return (LayoutBuilderUI)handle.Target;
	}

	internal unsafe static NETFramework* AssignNETFramework([In][Out] NETFramework* target, [In] NETFramework* source)
	{
		return target;
	}

	internal static void RegisterGlobalHandlers()
	{
		System.Windows.Application current = System.Windows.Application.Current;
		GlobalEventHandler.RegisterHandlers();
	}

	internal static void SetThreadCulture(int langID)
	{
		CultureInfo cultureInfo;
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
		Thread.CurrentThread.CurrentCulture = cultureInfo;
		Thread.CurrentThread.CurrentUICulture = cultureInfo;
	}

	internal unsafe static IOpenCloudNativeModel* GetOpenCloudNativeModel(OpenCloudWnd* window)
	{
		return null;
	}

	internal unsafe static CRuntimeClass* GetOpenCloudRuntimeClass()
	{
		return hir();
	}

	internal unsafe static NativeMessageMap* GetOpenCloudMessageMap(OpenCloudWnd* window)
	{
		return hlf();
	}

	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal unsafe static ThemeHandle* InitThemeHandle([In][Out] ThemeHandle* root)
	{
		IntPtr allocated = (IntPtr)GCHandle.Alloc(null);
		*(long*)root = (long)allocated.ToPointer();
		return root;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void FreeThemeHandle([In] ThemeHandle* root)
	{
		IntPtr handleValue = new IntPtr(*(long*)root);
		GCHandle handle = (GCHandle)handleValue;
		handle.Free();
		*(long*)root = 0L;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static ThemeHandle* AssignThemeHandle([In][Out] ThemeHandle* root, [In] OpenCloudUI value)
	{
		IntPtr handleValue = new IntPtr(*(long*)root);
		GCHandle handle = (GCHandle)handleValue;
		handle.Target = value;
		return root;
	}

	[SecuritySafeCritical]
	internal unsafe static OpenCloudUI GetOpenCloudUI([In] ThemeHandle* root)
	{
		IntPtr handleValue = new IntPtr(*(long*)root);
		GCHandle handle = (GCHandle)handleValue;
		return (OpenCloudUI)handle.Target;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool QueryScriptingWindow(ScriptingInteropWindow* window)
	{
		bool result = true;
		return result;
	}

	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal unsafe static ObjectHandle* InitObjectHandle([In][Out] ObjectHandle* root)
	{
		IntPtr allocated = (IntPtr)GCHandle.Alloc(null);
		*(long*)root = (long)allocated.ToPointer();
		return root;
	}

	[SpecialName]
	internal unsafe static ObjectHandle* InitObjectHandle([In][Out] ObjectHandle* root, [In] ObjectHandle* source)
	{
		IntPtr handleValue = new IntPtr(*(long*)source);
		GCHandle handle = (GCHandle)handleValue;
		IntPtr allocated = (IntPtr)GCHandle.Alloc(handle.Target);
		*(long*)root = (long)allocated.ToPointer();
		return root;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeObjectHandle([In] ObjectHandle* root)
	{
		IntPtr handleValue = new IntPtr(*(long*)root);
		GCHandle handle = (GCHandle)handleValue;
		handle.Free();
		*(long*)root = 0L;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static ObjectHandle* AssignObjectHandle([In][Out] ObjectHandle* root, [In] DebugWorkspace value)
	{
		IntPtr handleValue = new IntPtr(*(long*)root);
		GCHandle handle = (GCHandle)handleValue;
		handle.Target = value;
		return root;
	}

	[SecuritySafeCritical]
	internal unsafe static DebugWorkspace GetDebugWorkspace([In] ObjectHandle* root)
	{
		IntPtr handleValue = new IntPtr(*(long*)root);
		GCHandle handle = (GCHandle)handleValue;
		return (DebugWorkspace)handle.Target;
	}

	[SecuritySafeCritical]
	internal unsafe static DebugWorkspace ToDebugWorkspace([In] ObjectHandle* root)
	{
		IntPtr handleValue = new IntPtr(*(long*)root);
		GCHandle handle = (GCHandle)handleValue;
		return (DebugWorkspace)handle.Target;
	}

	[SpecialName]
	internal unsafe static SurfaceHandle* InitSurfaceHandle([In][Out] SurfaceHandle* root, [In] SurfaceHandle* source)
	{
		IntPtr handleValue = new IntPtr(*(long*)source);
		GCHandle handle = (GCHandle)handleValue;
		IntPtr allocated = (IntPtr)GCHandle.Alloc(handle.Target);
		*(long*)root = (long)allocated.ToPointer();
		return root;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeSurfaceHandle([In] SurfaceHandle* root)
	{
		IntPtr handleValue = new IntPtr(*(long*)root);
		GCHandle handle = (GCHandle)handleValue;
		handle.Free();
		*(long*)root = 0L;
	}

	internal unsafe static void ReleaseWorkspaceCommand([In][Out] WorkspaceCommandHandle* command)
	{
		hmp(command);
	}

	[SecuritySafeCritical]
	internal unsafe static EditWorkspace GetEditWorkspace([In] SurfaceHandle* root)
	{
		IntPtr handleValue = new IntPtr(*(long*)root);
		GCHandle handle = (GCHandle)handleValue;
		return (EditWorkspace)handle.Target;
	}

	internal unsafe static long GetScriptingWindowHandle(ScriptingInteropWindow* window)
	{
		return him((InteropWindow*)window);
	}

	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal unsafe static SurfaceHandle* InitSurfaceHandle([In][Out] SurfaceHandle* root)
	{
		IntPtr allocated = (IntPtr)GCHandle.Alloc(null);
		*(long*)root = (long)allocated.ToPointer();
		return root;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static SurfaceHandle* AssignSurfaceHandle([In][Out] SurfaceHandle* root, [In] EditWorkspace value)
	{
		IntPtr handleValue = new IntPtr(*(long*)root);
		GCHandle handle = (GCHandle)handleValue;
		handle.Target = value;
		return root;
	}

	[SecuritySafeCritical]
	internal unsafe static EditWorkspace ToEditWorkspace([In] SurfaceHandle* root)
	{
		IntPtr handleValue = new IntPtr(*(long*)root);
		GCHandle handle = (GCHandle)handleValue;
		return (EditWorkspace)handle.Target;
	}

	internal unsafe static void ReleaseProcessCommand([In][Out] ProcessCommandHandle* command)
	{
		hnp(command);
	}

	internal unsafe static void ReleaseApplyCommand([In][Out] ApplyCommandHandle* command)
	{
		hnq(command);
	}

	internal unsafe static void ReleaseRunCommand([In][Out] RunCommandHandle* command)
	{
		hnr(command);
	}

	internal unsafe static void ReleaseUpdateCommand([In][Out] UpdateCommandHandle* command)
	{
		hnu(command);
	}

	internal unsafe static void ReleaseExecuteCommand([In][Out] ExecuteCommandHandle* command)
	{
		hnv(command);
	}

	internal unsafe static void ReleaseFinishCommand([In][Out] FinishCommandHandle* command)
	{
		hnw(command);
	}

	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal unsafe static LayerHandle* InitLayerHandle([In][Out] LayerHandle* root)
	{
		IntPtr allocated = (IntPtr)GCHandle.Alloc(null);
		*(long*)root = (long)allocated.ToPointer();
		return root;
	}

	[SpecialName]
	internal unsafe static LayerHandle* InitLayerHandle([In][Out] LayerHandle* root, [In] LayerHandle* source)
	{
		IntPtr handleValue = new IntPtr(*(long*)source);
		GCHandle handle = (GCHandle)handleValue;
		IntPtr allocated = (IntPtr)GCHandle.Alloc(handle.Target);
		*(long*)root = (long)allocated.ToPointer();
		return root;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeLayerHandle([In] LayerHandle* root)
	{
		IntPtr handleValue = new IntPtr(*(long*)root);
		GCHandle handle = (GCHandle)handleValue;
		handle.Free();
		*(long*)root = 0L;
	}

	[SecuritySafeCritical]
	internal unsafe static Preferences GetPreferences([In] LayerHandle* root)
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
		return hir();
	}

	internal unsafe static NativeMessageMap* GetServerUploadMessageMap(ServerUploadWnd* window)
	{
		return hov();
	}

	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal unsafe static BufferHandle* InitBufferHandle([In][Out] BufferHandle* root)
	{
		IntPtr allocated = (IntPtr)GCHandle.Alloc(null);
		*(long*)root = (long)allocated.ToPointer();
		return root;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void FreeBufferHandle([In] BufferHandle* root)
	{
		IntPtr handleValue = new IntPtr(*(long*)root);
		GCHandle handle = (GCHandle)handleValue;
		handle.Free();
		*(long*)root = 0L;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static BufferHandle* AssignBufferHandle([In][Out] BufferHandle* root, [In] ServerUploadUI value)
	{
		IntPtr handleValue = new IntPtr(*(long*)root);
		GCHandle handle = (GCHandle)handleValue;
		handle.Target = value;
		return root;
	}

	[SecuritySafeCritical]
	internal unsafe static ServerUploadUI GetServerUploadUI([In] BufferHandle* root)
	{
		IntPtr handleValue = new IntPtr(*(long*)root);
		GCHandle handle = (GCHandle)handleValue;
		return (ServerUploadUI)handle.Target;
	}

	[SecuritySafeCritical]
	internal unsafe static ServerUploadUI ToServerUploadUI([In] BufferHandle* root)
	{
		IntPtr handleValue = new IntPtr(*(long*)root);
		GCHandle handle = (GCHandle)handleValue;
		return (ServerUploadUI)handle.Target;
	}

	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal unsafe static QueueHandle* InitQueueHandle([In][Out] QueueHandle* root)
	{
		IntPtr allocated = (IntPtr)GCHandle.Alloc(null);
		*(long*)root = (long)allocated.ToPointer();
		return root;
	}

	[SpecialName]
	internal unsafe static QueueHandle* InitQueueHandle([In][Out] QueueHandle* root, [In] QueueHandle* source)
	{
		IntPtr handleValue = new IntPtr(*(long*)source);
		GCHandle handle = (GCHandle)handleValue;
		IntPtr allocated = (IntPtr)GCHandle.Alloc(handle.Target);
		*(long*)root = (long)allocated.ToPointer();
		return root;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeQueueHandle([In] QueueHandle* root)
	{
		IntPtr handleValue = new IntPtr(*(long*)root);
		GCHandle handle = (GCHandle)handleValue;
		handle.Free();
		*(long*)root = 0L;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static QueueHandle* AssignQueueHandle([In][Out] QueueHandle* root, [In] SolutionLaunchCenterUI value)
	{
		IntPtr handleValue = new IntPtr(*(long*)root);
		GCHandle handle = (GCHandle)handleValue;
		handle.Target = value;
		return root;
	}

	[SecuritySafeCritical]
	internal unsafe static SolutionLaunchCenterUI GetSolutionLaunchCenterUI([In] QueueHandle* root)
	{
		IntPtr handleValue = new IntPtr(*(long*)root);
		GCHandle handle = (GCHandle)handleValue;
		return (SolutionLaunchCenterUI)handle.Target;
	}

	[SecuritySafeCritical]
	internal unsafe static SolutionLaunchCenterUI ToSolutionLaunchCenterUI([In] QueueHandle* root)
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
		return hir();
	}

	internal unsafe static NativeMessageMap* GetSpecifyRefreshObjectDlgMessageMap(SpecifyRefreshObjectDlgInteropWnd* window)
	{
		return hqr();
	}

	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal unsafe static TransformHandle* InitTransformHandle([In][Out] TransformHandle* root)
	{
		IntPtr allocated = (IntPtr)GCHandle.Alloc(null);
		*(long*)root = (long)allocated.ToPointer();
		return root;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void FreeTransformHandle([In] TransformHandle* root)
	{
		IntPtr handleValue = new IntPtr(*(long*)root);
		GCHandle handle = (GCHandle)handleValue;
		handle.Free();
		*(long*)root = 0L;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static TransformHandle* AssignTransformHandle([In][Out] TransformHandle* root, [In] WPFRefreshObjectOptionDlg value)
	{
		IntPtr handleValue = new IntPtr(*(long*)root);
		GCHandle handle = (GCHandle)handleValue;
		handle.Target = value;
		return root;
	}

	[SecuritySafeCritical]
	internal unsafe static WPFRefreshObjectOptionDlg GetRefreshObjectOptionDlg([In] TransformHandle* root)
	{
		IntPtr handleValue = new IntPtr(*(long*)root);
		GCHandle handle = (GCHandle)handleValue;
		return (WPFRefreshObjectOptionDlg)handle.Target;
	}

	[SecuritySafeCritical]
	internal unsafe static WPFRefreshObjectOptionDlg ToRefreshObjectOptionDlg([In] TransformHandle* root)
	{
		IntPtr handleValue = new IntPtr(*(long*)root);
		GCHandle handle = (GCHandle)handleValue;
		return (WPFRefreshObjectOptionDlg)handle.Target;
	}
}
