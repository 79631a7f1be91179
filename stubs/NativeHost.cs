// STAND-IN for the native (C++/MFC) host side that loads this library: the gcroot handle slots, the MFC,
// std and msclr types, the native windows and models, and the native functions that Module1 calls. On the
// real program these come from the host's own C++ code; here they are plain unmanaged structs and functions
// over the process heap, so that Module1 runs under Mono. Not part of the product.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

#pragma warning disable 169 // the slots are read and written through pointers only

// gcroot<T> slots: a GCHandle kept in 8 native bytes.
public struct DotControlSetupHandle { long slot; }
public struct EarNewPasswordHandle { long slot; }
public struct EarOpenHandle { long slot; }
public struct FieldPickerHandle { long slot; }
public struct HostedTagAlertHandle { long slot; }
public struct FmWindowHandle { long slot; }
public struct InteropHelperHandle { long slot; }
public struct WindowHandle { long slot; }
public struct HwndSourceHandle { long slot; }
public struct LayoutBuilderHandle { long slot; }
public struct OpenCloudHandle { long slot; }
public struct DebugWorkspaceHandle { long slot; }
public struct EditWorkspaceHandle { long slot; }
public struct PreferencesHandle { long slot; }
public struct ServerUploadHandle { long slot; }
public struct SolutionLaunchCenterHandle { long slot; }
public struct RefreshObjectOptionHandle { long slot; }
public struct CalcDialogHandle { long slot; }
public struct HudSubjectHandle { long slot; }
public struct SegmentsHandle { long slot; }
public struct ButtonSetupHandle { long slot; }
public struct ButtonBarSetupHandle { long slot; }
public struct AccountAdminHandle { long slot; }
public struct ChangeFolderHandle { long slot; }
public struct CloudResetHandle { long slot; }
public struct UploadHandle { long slot; }
public struct StillOptionsHandle { long slot; }
public struct VideoOptionsHandle { long slot; }
public struct MicrophoneOptionsHandle { long slot; }
public struct BarCodeOptionsHandle { long slot; }
public struct SignatureOptionsHandle { long slot; }

// Native command objects: the slot holds the command's heap block until it is released.
public unsafe struct WorkspaceCommandHandle { public void* command; }
public unsafe struct ProcessCommandHandle { public void* command; }
public unsafe struct ApplyCommandHandle { public void* command; }
public unsafe struct RunCommandHandle { public void* command; }
public unsafe struct UpdateCommandHandle { public void* command; }
public unsafe struct ExecuteCommandHandle { public void* command; }
public unsafe struct FinishCommandHandle { public void* command; }

// MFC
public struct HWND__ { int unused; }
public struct CObject { }
public struct CDataExchange { }
public struct CDumpContext { }
public struct CArchive { }
public unsafe struct CRuntimeClass
{
    public sbyte* m_lpszClassName;
    public int m_nObjectSize;
    public CRuntimeClass* m_pBaseClass;
}
public unsafe struct NativeMessageMap
{
    public NativeMessageMap* pBaseMap;
    public void* lpEntries;
}
public unsafe struct CWnd
{
    public HWND__* m_hWnd;
    public uint m_dwStyle;

    private static readonly Dictionary<IntPtr, IntPtr> handleMap = new Dictionary<IntPtr, IntPtr>();

    // The CWnd attached to a window handle; a new one is attached the first time a handle is asked for.
    public static CWnd* FromHandle( HWND__* hWnd ) {
        if (hWnd == null)
            return null;
        lock (handleMap) {
            IntPtr wnd;
            if (!handleMap.TryGetValue((IntPtr) hWnd, out wnd)) {
                wnd = Marshal.AllocHGlobal(sizeof(CWnd));
                *(CWnd*) wnd = new CWnd { m_hWnd = hWnd };
                handleMap[(IntPtr) hWnd] = wnd;
            }
            return (CWnd*) wnd;
        }
    }

    /// <summary>
    /// MFC reads the live style of m_hWnd from the window itself. This stub returns the stored
    /// m_dwStyle, which is zero until something writes it, and which here only EnableWindow
    /// changes.
    /// </summary>
    public uint GetStyle() {
        return m_dwStyle;
    }

    // Returns nonzero when the window was disabled before the call.
    public int EnableWindow( int bEnable ) {
        const uint WS_DISABLED = 0x08000000;
        // MFC passes the call to the Win32 EnableWindow on m_hWnd, which enables or disables the
        // real window. This stub touches no window: it only sets or clears the WS_DISABLED bit in
        // m_dwStyle. For example, a style of zero with bEnable 0 becomes 0x08000000 and the call
        // returns 0, and enabling again returns 1.
        int wasDisabled = (m_dwStyle & WS_DISABLED) != 0 ? 1 : 0;
        m_dwStyle = bEnable != 0 ? m_dwStyle & ~WS_DISABLED : m_dwStyle | WS_DISABLED;
        return wasDisabled;
    }
}
public struct WPFCEditCtl { public CWnd Base; }
public struct WPFCListCtrl
{
    public CWnd Base;
    public int m_nEnsuredVisible;

    public enum CURSOR4LISTVIEW { ICON_NORMAL, ICON_DRAGGERDROP }

    public int EnsureVisible( int nItem ) {
        m_nEnsuredVisible = nItem;
        return 1;
    }
}

// std and msclr
namespace std
{
    public unsafe struct ab { public void* data; public long size; }
    public struct _Ignore { }
    public unsafe struct bn { public void* data; public long size; }
    public unsafe struct cn { public void* data; public long size; }
    public unsafe struct cq { public void* data; public long size; }
    public unsafe struct cr { public void* data; public long size; }
    public unsafe struct cg { public void* data; public long size; }
    public unsafe struct ct { public void* data; public long size; }
    public unsafe struct cz { public void* data; public long size; }
}
namespace msclr.interop.details
{
    public unsafe struct bp { public void* native; }
}

// The native windows and their models
public unsafe struct InteropWindow { public HWND__* m_hWnd; }
public struct ScriptingInteropWindow { public InteropWindow Base; }
public struct CalcInteropWindow { public InteropWindow Base; }
public struct InteropWnd { public CWnd Base; }
public struct ChangeFolderWnd { public InteropWnd Base; }
public struct CloudResetPasswordWnd { public InteropWnd Base; }
public struct CumulusUploadWnd { public InteropWnd Base; }
public struct ServerUploadWnd { public InteropWnd Base; }
public struct CameraStillOptionsInteropWnd { public InteropWnd Base; }
public struct CameraVideoOptionsInteropWnd { public InteropWnd Base; }
public struct MicrophoneOptionsInteropWnd { public InteropWnd Base; }
public struct BarCodeOptionsInteropWnd { public InteropWnd Base; }
public struct SignatureOptionsInteropWnd { public InteropWnd Base; }
public struct DotControlSetupInteropWnd { public InteropWnd Base; }
public struct EARNewPasswordWnd { public InteropWnd Base; }
public struct EAROpenWnd { public InteropWnd Base; }
public struct FieldPickerWnd { public InteropWnd Base; }
public struct HostedTagAlertWnd { public InteropWnd Base; }
public struct LayoutBuilderWnd { public InteropWnd Base; }
public struct OpenCloudWnd { public InteropWnd Base; }
public struct SpecifyRefreshObjectDlgInteropWnd { public InteropWnd Base; }
public struct IServerFolderNativeModel { }
public struct ICloudResetPasswordNativeModel { }
public struct IUploadNativeModel { }
public struct IDeviceOptionsNativeModelWrapper { }
public struct IDotControlSetupNativeModelWrapper { }
public struct IEARNewPasswordNativeModel { }
public struct IEAROpenNativeModel { }
public struct IFieldPickerMixedModel { }
public struct IClearTagNativeSetter { }
public struct ILayoutBuilderNativeModel { }
public struct IOpenCloudNativeModel { }
public struct ISpecifyRefreshObjectDlgNativeModelWrapper { }
public struct INativeEventHandler { }
public struct HUDNotificationSubjectInterop { }
public struct CAppServices { }
public struct NETFramework { }

// The native functions that Module1 calls.
internal partial class Module1
{
    private static readonly Dictionary<string, IntPtr> statics = new Dictionary<string, IntPtr>();

    // One static native object per name, made on first use, as the host's own statics are.
    private static unsafe T* NativeStatic<T>( string name, Action<IntPtr> init ) where T : unmanaged {
        lock (statics) {
            IntPtr block;
            if (!statics.TryGetValue(name, out block)) {
                block = Marshal.AllocHGlobal(sizeof(T));
                *(T*) block = default(T);
                init(block);
                statics[name] = block;
            }
            return (T*) block;
        }
    }

    private static unsafe CRuntimeClass* RuntimeClass( string className, int objectSize, CRuntimeClass* baseClass ) {
        return NativeStatic<CRuntimeClass>(className, block => {
            CRuntimeClass* runtimeClass = (CRuntimeClass*) block;
            runtimeClass->m_lpszClassName = (sbyte*) Marshal.StringToHGlobalAnsi(className);
            runtimeClass->m_nObjectSize = objectSize;
            runtimeClass->m_pBaseClass = baseClass;
        });
    }

    private static unsafe NativeMessageMap* MessageMap( string windowClass, NativeMessageMap* baseMap ) {
        return NativeStatic<NativeMessageMap>(windowClass + "::messageMap",
            block => ((NativeMessageMap*) block)->pBaseMap = baseMap);
    }

    internal static unsafe CRuntimeClass* CWndRuntimeClass() { return RuntimeClass("CWnd", sizeof(CWnd), null); }
    internal static unsafe CRuntimeClass* InteropWndRuntimeClass() { return RuntimeClass("InteropWnd", sizeof(InteropWnd), CWndRuntimeClass()); }

    internal static unsafe NativeMessageMap* InteropWndMessageMap() { return MessageMap("InteropWnd", null); }
    internal static unsafe NativeMessageMap* ChangeFolderWndMessageMap() { return MessageMap("ChangeFolderWnd", InteropWndMessageMap()); }
    internal static unsafe NativeMessageMap* CloudResetPasswordWndMessageMap() { return MessageMap("CloudResetPasswordWnd", InteropWndMessageMap()); }
    internal static unsafe NativeMessageMap* CumulusUploadWndMessageMap() { return MessageMap("CumulusUploadWnd", InteropWndMessageMap()); }
    internal static unsafe NativeMessageMap* CameraStillOptionsInteropWndMessageMap() { return MessageMap("CameraStillOptionsInteropWnd", InteropWndMessageMap()); }
    internal static unsafe NativeMessageMap* CameraVideoOptionsInteropWndMessageMap() { return MessageMap("CameraVideoOptionsInteropWnd", InteropWndMessageMap()); }
    internal static unsafe NativeMessageMap* MicrophoneOptionsInteropWndMessageMap() { return MessageMap("MicrophoneOptionsInteropWnd", InteropWndMessageMap()); }
    internal static unsafe NativeMessageMap* BarCodeOptionsInteropWndMessageMap() { return MessageMap("BarCodeOptionsInteropWnd", InteropWndMessageMap()); }
    internal static unsafe NativeMessageMap* SignatureOptionsInteropWndMessageMap() { return MessageMap("SignatureOptionsInteropWnd", InteropWndMessageMap()); }
    internal static unsafe NativeMessageMap* DotControlSetupInteropWndMessageMap() { return MessageMap("DotControlSetupInteropWnd", InteropWndMessageMap()); }
    internal static unsafe NativeMessageMap* EARNewPasswordWndMessageMap() { return MessageMap("EARNewPasswordWnd", InteropWndMessageMap()); }
    internal static unsafe NativeMessageMap* EAROpenWndMessageMap() { return MessageMap("EAROpenWnd", InteropWndMessageMap()); }
    internal static unsafe NativeMessageMap* FieldPickerWndMessageMap() { return MessageMap("FieldPickerWnd", InteropWndMessageMap()); }
    internal static unsafe NativeMessageMap* HostedTagAlertWndMessageMap() { return MessageMap("HostedTagAlertWnd", InteropWndMessageMap()); }
    internal static unsafe NativeMessageMap* LayoutBuilderWndMessageMap() { return MessageMap("LayoutBuilderWnd", InteropWndMessageMap()); }
    internal static unsafe NativeMessageMap* OpenCloudWndMessageMap() { return MessageMap("OpenCloudWnd", InteropWndMessageMap()); }
    internal static unsafe NativeMessageMap* ServerUploadWndMessageMap() { return MessageMap("ServerUploadWnd", InteropWndMessageMap()); }
    internal static unsafe NativeMessageMap* SpecifyRefreshObjectDlgInteropWndMessageMap() { return MessageMap("SpecifyRefreshObjectDlgInteropWnd", InteropWndMessageMap()); }

    internal static unsafe long GetInteropWindowHwnd( InteropWindow* window ) { return (long) window->m_hWnd; }

    // Frees a native block and clears the pointer that held it.
    private static unsafe void FreeNative( void** block ) {
        FreeNativeBlock(*block);
        *block = null;
    }

    internal static unsafe void FreeNativeBlock( void* native ) { Marshal.FreeHGlobal((IntPtr) native); }

    internal static unsafe void ReleaseCommand( WorkspaceCommandHandle* command ) { FreeNative(&command->command); }
    internal static unsafe void ReleaseCommand( ProcessCommandHandle* command ) { FreeNative(&command->command); }
    internal static unsafe void ReleaseCommand( ApplyCommandHandle* command ) { FreeNative(&command->command); }
    internal static unsafe void ReleaseCommand( RunCommandHandle* command ) { FreeNative(&command->command); }
    internal static unsafe void ReleaseCommand( UpdateCommandHandle* command ) { FreeNative(&command->command); }
    internal static unsafe void ReleaseCommand( ExecuteCommandHandle* command ) { FreeNative(&command->command); }
    internal static unsafe void ReleaseCommand( FinishCommandHandle* command ) { FreeNative(&command->command); }

    // std::string's tidy: drops the buffer when it was built, and sets the new size.
    internal static unsafe void Tidy( std.ab* value, bool built, int newSize ) {
        if (built && value->data != null)
            FreeNative(&value->data);
        value->size = newSize;
    }

    internal static unsafe void Tidy( std.bn* value ) { FreeNative(&value->data); value->size = 0; }
    internal static unsafe void Tidy( std.cn* value ) { FreeNative(&value->data); value->size = 0; }
    internal static unsafe void Tidy( std.cq* value ) { FreeNative(&value->data); value->size = 0; }
    internal static unsafe void Tidy( std.cr* value ) { FreeNative(&value->data); value->size = 0; }
    internal static unsafe void Tidy( std.cg* value ) { FreeNative(&value->data); value->size = 0; }
    internal static unsafe void Tidy( std.cz* value ) { FreeNative(&value->data); value->size = 0; }
}
