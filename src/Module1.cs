using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows;
using System.Windows.Interop;
using msclr.interop;
using WindowsUI;
using WindowsUI.Scripting;

internal partial class Module1
{
    [DllImport("msvcrt", EntryPoint="free", CallingConvention=CallingConvention.Cdecl, SetLastError=true), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void delete(void* pointer);

    internal static unsafe void delete( void* pointer, void* placement ) {
    }

    internal static unsafe void ClearStdAb( std.ab* value ) {
        grt(value, true, 0);
    }

    internal static unsafe std._Ignore* PassThroughIgnore( std._Ignore* value ) {
        return value;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsInteropWindowOwned( InteropWindow* window ) {
        return false;
    }

    internal static unsafe void FreeNativeHandle( msclr.interop.details.bp* handle ) {
        ive((void*) *(long*) handle);
    }

    [SecuritySafeCritical,
        DebuggerStepThrough]
    internal static unsafe ThreadHandle* AllocWindowHandle( ThreadHandle* handle ) {
        IntPtr ptr = (IntPtr) GCHandle.Alloc(null);
        *(void**) handle = ptr.ToPointer();
        return handle;
    }

    [SpecialName]
    internal static unsafe ThreadHandle* CopyWindowHandle( ThreadHandle* handle, ThreadHandle* source ) {
        IntPtr sourcePtr = new IntPtr(*(long*) source);
        IntPtr copy;
        GCHandle sourceHandle = (GCHandle) sourcePtr;
        copy = (IntPtr) GCHandle.Alloc(sourceHandle.Target);
        *(void**) handle = copy.ToPointer();
        return handle;
    }

    [SecurityCritical,
        DebuggerStepThrough]
    internal static unsafe void FreeWindowHandle( ThreadHandle* handle ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        gcHandle.Free();
        *(long*) handle = 0;
    }

    [SecurityCritical,
        DebuggerStepThrough]
    internal static unsafe ThreadHandle* SetWindowHandleTarget( ThreadHandle* handle, Window target ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        gcHandle.Target = target;
        return handle;
    }

    [SecuritySafeCritical]
    internal static unsafe Window GetWindowHandleTarget( ThreadHandle* handle ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        return (Window) gcHandle.Target;
    }

    internal static unsafe long GetCalcInteropHandle( CalcInteropWindow* window ) {
        return him((InteropWindow*) window);
    }

    [SecuritySafeCritical,
        DebuggerStepThrough]
    internal static unsafe ColorHandle* AllocCalcDialogHandle( ColorHandle* handle ) {
        IntPtr ptr = (IntPtr) GCHandle.Alloc(null);
        *(void**) handle = ptr.ToPointer();
        return handle;
    }

    [SpecialName]
    internal static unsafe ColorHandle* CopyCalcDialogHandle( ColorHandle* handle, ColorHandle* source ) {
        IntPtr sourcePtr = new IntPtr(*(long*) source);
        IntPtr copy;
        GCHandle sourceHandle = (GCHandle) sourcePtr;
        copy = (IntPtr) GCHandle.Alloc(sourceHandle.Target);
        *(void**) handle = copy.ToPointer();
        return handle;
    }

    [SecurityCritical,
        DebuggerStepThrough]
    internal static unsafe void FreeCalcDialogHandle( ColorHandle* handle ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        gcHandle.Free();
        *(long*) handle = 0;
    }

    [SecurityCritical,
        DebuggerStepThrough]
    internal static unsafe ColorHandle* SetCalcDialogHandleTarget( ColorHandle* handle, CalcDialog target ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        gcHandle.Target = target;
        return handle;
    }

    [SecuritySafeCritical]
    internal static unsafe CalcDialog GetCalcDialogHandleTarget( ColorHandle* handle ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        return (CalcDialog) gcHandle.Target;
    }

    [SecuritySafeCritical]
    internal static unsafe CalcDialog GetCalcDialogTarget( ColorHandle* handle ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        return (CalcDialog) gcHandle.Target;
    }

    internal static unsafe void ClearStdBn( std.bn* value ) {
        gub(value);
    }

    internal static unsafe void ClearStdCn( std.cn* value ) {
        guc(value);
    }

    internal static unsafe void ClearStdCq( std.cq* value ) {
        guf(value);
    }

    internal static unsafe void ClearStdCr( std.cr* value ) {
        gug(value);
    }

    internal static unsafe void ClearStdCg( std.cg* value ) {
        guj(value);
    }

    internal static unsafe void ClearStdCt( std.ct* value ) {
        guo((std.cz*) value);
    }

    internal static unsafe void ClearStdCz( std.cz* value ) {
        guo(value);
    }

    internal static unsafe INativeEventHandler* GetNativeEventHandler( InteropWnd* window ) {
        return null;
    }

    internal static unsafe void SetHudUIProperty( HUDNotificationSubjectInterop* subject, int hudUIProperty ) {
    }

    [SecuritySafeCritical,
        DebuggerStepThrough]
    internal static unsafe ModuleHandle* AllocFmWindowHandle( ModuleHandle* handle ) {
        IntPtr ptr = (IntPtr) GCHandle.Alloc(null);
        *(void**) handle = ptr.ToPointer();
        return handle;
    }

    [SpecialName]
    internal static unsafe ModuleHandle* CopyFmWindowHandle( ModuleHandle* handle, ModuleHandle* source ) {
        IntPtr sourcePtr = new IntPtr(*(long*) source);
        IntPtr copy;
        GCHandle sourceHandle = (GCHandle) sourcePtr;
        copy = (IntPtr) GCHandle.Alloc(sourceHandle.Target);
        *(void**) handle = copy.ToPointer();
        return handle;
    }

    [SecurityCritical,
        DebuggerStepThrough]
    internal static unsafe void FreeFmWindowHandle( ModuleHandle* handle ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        gcHandle.Free();
        *(long*) handle = 0;
    }

    [DebuggerStepThrough,
        SecurityCritical]
    internal static unsafe ModuleHandle* SetFmWindowHandleTarget( ModuleHandle* handle, FMWindow target ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        gcHandle.Target = target;
        return handle;
    }

    [SecuritySafeCritical,
        DebuggerStepThrough]
    internal static unsafe AccelHandle* AllocInteropHelperHandle( AccelHandle* handle ) {
        IntPtr ptr = (IntPtr) GCHandle.Alloc(null);
        *(void**) handle = ptr.ToPointer();
        return handle;
    }

    [SpecialName]
    internal static unsafe AccelHandle* CopyInteropHelperHandle( AccelHandle* handle, AccelHandle* source ) {
        IntPtr sourcePtr = new IntPtr(*(long*) source);
        IntPtr copy;
        GCHandle sourceHandle = (GCHandle) sourcePtr;
        copy = (IntPtr) GCHandle.Alloc(sourceHandle.Target);
        *(void**) handle = copy.ToPointer();
        return handle;
    }

    [SecurityCritical,
        DebuggerStepThrough]
    internal static unsafe void FreeInteropHelperHandle( AccelHandle* handle ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        gcHandle.Free();
        *(long*) handle = 0;
    }

    [DebuggerStepThrough,
        SecuritySafeCritical]
    internal static unsafe StreamHandle* AllocHudSubjectHandle( StreamHandle* handle ) {
        IntPtr ptr = (IntPtr) GCHandle.Alloc(null);
        *(void**) handle = ptr.ToPointer();
        return handle;
    }

    [DebuggerStepThrough,
        SecurityCritical]
    internal static unsafe void FreeHudSubjectHandle( StreamHandle* handle ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        gcHandle.Free();
        *(long*) handle = 0;
    }

    [DebuggerStepThrough,
        SecurityCritical]
    internal static unsafe StreamHandle* SetHudSubjectHandleTarget( StreamHandle* handle, IManagedHUDNotificationSubject target ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        gcHandle.Target = target;
        return handle;
    }

    [SecuritySafeCritical]
    internal static unsafe IManagedHUDNotificationSubject GetHudSubjectHandleTarget( StreamHandle* handle ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        return (IManagedHUDNotificationSubject) gcHandle.Target;
    }

    [SecuritySafeCritical]
    internal static unsafe IManagedHUDNotificationSubject GetHudSubjectTarget( StreamHandle* handle ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        return (IManagedHUDNotificationSubject) gcHandle.Target;
    }

    [SecurityCritical,
        DebuggerStepThrough]
    internal static unsafe void FreeSegmentsHandle( DeviceContextHandle* handle ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        gcHandle.Free();
        *(long*) handle = 0;
    }

    [SecuritySafeCritical]
    internal static unsafe ManagedSegmentsInteropController GetSegmentsInteropController( DeviceContextHandle* handle ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        return (ManagedSegmentsInteropController) gcHandle.Target;
    }

    [SecurityCritical,
        DebuggerStepThrough]
    internal static unsafe void FreeButtonSetupHandle( SemaphoreHandle* handle ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        gcHandle.Free();
        *(long*) handle = 0;
    }

    [SecuritySafeCritical]
    internal static unsafe ButtonSetupUI GetButtonSetupUI( SemaphoreHandle* handle ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        return (ButtonSetupUI) gcHandle.Target;
    }

    [SecurityCritical,
        DebuggerStepThrough]
    internal static unsafe void FreeButtonBarSetupHandle( MutexHandle* handle ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        gcHandle.Free();
        *(long*) handle = 0;
    }

    [SecuritySafeCritical]
    internal static unsafe ButtonBarSetupUI GetButtonBarSetupUI( MutexHandle* handle ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        return (ButtonBarSetupUI) gcHandle.Target;
    }

    [SecuritySafeCritical]
    internal static unsafe FMWindow GetFmWindowHandleTarget( ModuleHandle* handle ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        return (FMWindow) gcHandle.Target;
    }

    [SecuritySafeCritical]
    internal static unsafe WindowInteropHelper GetInteropHelperTarget( AccelHandle* handle ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        return (WindowInteropHelper) gcHandle.Target;
    }

    [SecuritySafeCritical,
        DebuggerStepThrough]
    internal static unsafe EventHandle* AllocAccountAdminHandle( EventHandle* handle ) {
        IntPtr ptr = (IntPtr) GCHandle.Alloc(null);
        *(void**) handle = ptr.ToPointer();
        return handle;
    }

    [SpecialName]
    internal static unsafe EventHandle* CopyAccountAdminHandle( EventHandle* handle, EventHandle* source ) {
        IntPtr sourcePtr = new IntPtr(*(long*) source);
        IntPtr copy;
        GCHandle sourceHandle = (GCHandle) sourcePtr;
        copy = (IntPtr) GCHandle.Alloc(sourceHandle.Target);
        *(void**) handle = copy.ToPointer();
        return handle;
    }

    [SecurityCritical,
        DebuggerStepThrough]
    internal static unsafe void FreeAccountAdminHandle( EventHandle* handle ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        gcHandle.Free();
        *(long*) handle = 0;
    }

    [SecurityCritical,
        DebuggerStepThrough]
    internal static unsafe EventHandle* SetAccountAdminHandleTarget( EventHandle* handle, BasicAccountAdminUI target ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        gcHandle.Target = target;
        return handle;
    }

    [SecuritySafeCritical]
    internal static unsafe BasicAccountAdminUI GetAccountAdminHandleTarget( EventHandle* handle ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        return (BasicAccountAdminUI) gcHandle.Target;
    }

    [SecuritySafeCritical]
    internal static unsafe BasicAccountAdminUI GetAccountAdminTarget( EventHandle* handle ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        return (BasicAccountAdminUI) gcHandle.Target;
    }

    internal static unsafe IServerFolderNativeModel* GetServerFolderNativeModel( ChangeFolderWnd* window ) {
        return null;
    }

    internal static unsafe CRuntimeClass* GetChangeFolderRuntimeClass() {
        return hir();
    }

    internal static unsafe NativeMessageMap* GetChangeFolderMessageMap( ChangeFolderWnd* window ) {
        return gxh();
    }

    [SecuritySafeCritical]
    internal static unsafe HwndSource GetHwndSourceHandleTarget( TimerHandle* handle ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        return (HwndSource) gcHandle.Target;
    }

    [DebuggerStepThrough,
        SecuritySafeCritical]
    internal static unsafe PipeHandle* AllocChangeFolderHandle( PipeHandle* handle ) {
        IntPtr ptr = (IntPtr) GCHandle.Alloc(null);
        *(void**) handle = ptr.ToPointer();
        return handle;
    }

    [DebuggerStepThrough,
        SecurityCritical]
    internal static unsafe void FreeChangeFolderHandle( PipeHandle* handle ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        gcHandle.Free();
        *(long*) handle = 0;
    }

    [DebuggerStepThrough,
        SecurityCritical]
    internal static unsafe PipeHandle* SetChangeFolderHandleTarget( PipeHandle* handle, ChangeFolderDlg target ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        gcHandle.Target = target;
        return handle;
    }

    [SecuritySafeCritical]
    internal static unsafe ChangeFolderDlg GetChangeFolderHandleTarget( PipeHandle* handle ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        return (ChangeFolderDlg) gcHandle.Target;
    }

    internal static unsafe void ExchangeDataNoOp( CWnd* window, CDataExchange* pDX ) {
    }

    internal static unsafe void DumpNoOp( CObject* obj, CDumpContext* dc ) {
    }

    internal static unsafe void DisposeNoOp( CObject* obj ) {
    }

    internal static unsafe void SerializeNoOp( CObject* obj, CArchive* ar ) {
    }

    internal static unsafe void ReleaseMemory( void* pointer ) {
        delete(pointer);
    }

    internal static unsafe ICloudResetPasswordNativeModel* GetCloudResetPasswordNativeModel( CloudResetPasswordWnd* window ) {
        return null;
    }

    internal static unsafe CRuntimeClass* GetCloudResetRuntimeClass() {
        return hir();
    }

    internal static unsafe NativeMessageMap* GetCloudResetMessageMap( CloudResetPasswordWnd* window ) {
        return gym();
    }

    [DebuggerStepThrough,
        SecuritySafeCritical]
    internal static unsafe FileHandle* AllocCloudResetHandle( FileHandle* handle ) {
        IntPtr ptr = (IntPtr) GCHandle.Alloc(null);
        *(void**) handle = ptr.ToPointer();
        return handle;
    }

    [SecurityCritical,
        DebuggerStepThrough]
    internal static unsafe void FreeCloudResetHandle( FileHandle* handle ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        gcHandle.Free();
        *(long*) handle = 0;
    }

    [SecurityCritical,
        DebuggerStepThrough]
    internal static unsafe FileHandle* SetCloudResetHandleTarget( FileHandle* handle, CloudResetPasswordUI target ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        gcHandle.Target = target;
        return handle;
    }

    [SecuritySafeCritical]
    internal static unsafe CloudResetPasswordUI GetCloudResetHandleTarget( FileHandle* handle ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        return (CloudResetPasswordUI) gcHandle.Target;
    }

    internal static unsafe IUploadNativeModel* GetUploadNativeModel( CumulusUploadWnd* window ) {
        return null;
    }

    internal static unsafe CRuntimeClass* GetUploadRuntimeClass() {
        return hir();
    }

    internal static unsafe NativeMessageMap* GetUploadMessageMap( CumulusUploadWnd* window ) {
        return gzp();
    }

    [DebuggerStepThrough,
        SecuritySafeCritical]
    internal static unsafe DirectoryHandle* AllocUploadHandle( DirectoryHandle* handle ) {
        IntPtr ptr = (IntPtr) GCHandle.Alloc(null);
        *(void**) handle = ptr.ToPointer();
        return handle;
    }

    [DebuggerStepThrough,
        SecurityCritical]
    internal static unsafe void FreeUploadHandle( DirectoryHandle* handle ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        gcHandle.Free();
        *(long*) handle = 0;
    }

    [SecurityCritical,
        DebuggerStepThrough]
    internal static unsafe DirectoryHandle* SetUploadHandleTarget( DirectoryHandle* handle, CumulusUploadUI target ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        gcHandle.Target = target;
        return handle;
    }

    [SecuritySafeCritical]
    internal static unsafe CumulusUploadUI GetUploadHandleTarget( DirectoryHandle* handle ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        return (CumulusUploadUI) gcHandle.Target;
    }

    [SecuritySafeCritical]
    internal static unsafe CumulusUploadUI GetUploadTarget( DirectoryHandle* handle ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        return (CumulusUploadUI) gcHandle.Target;
    }

    internal static unsafe IDeviceOptionsNativeModelWrapper* GetStillOptionsNativeModel( CameraStillOptionsInteropWnd* window ) {
        return null;
    }

    internal static unsafe IDeviceOptionsNativeModelWrapper* GetVideoOptionsNativeModel( CameraVideoOptionsInteropWnd* window ) {
        return null;
    }

    internal static unsafe IDeviceOptionsNativeModelWrapper* GetMicrophoneOptionsNativeModel( MicrophoneOptionsInteropWnd* window ) {
        return null;
    }

    internal static unsafe IDeviceOptionsNativeModelWrapper* GetBarCodeOptionsNativeModel( BarCodeOptionsInteropWnd* window ) {
        return null;
    }

    internal static unsafe IDeviceOptionsNativeModelWrapper* GetSignatureOptionsNativeModel( SignatureOptionsInteropWnd* window ) {
        return null;
    }

    internal static unsafe CRuntimeClass* GetStillOptionsRuntimeClass() {
        return hir();
    }

    internal static unsafe NativeMessageMap* GetStillOptionsMessageMap( CameraStillOptionsInteropWnd* window ) {
        return hbe();
    }

    internal static unsafe CRuntimeClass* GetVideoOptionsRuntimeClass() {
        return hir();
    }

    internal static unsafe NativeMessageMap* GetVideoOptionsMessageMap( CameraVideoOptionsInteropWnd* window ) {
        return hbm();
    }

    internal static unsafe CRuntimeClass* GetMicrophoneOptionsRuntimeClass() {
        return hir();
    }

    internal static unsafe NativeMessageMap* GetMicrophoneOptionsMessageMap( MicrophoneOptionsInteropWnd* window ) {
        return hbu();
    }

    internal static unsafe CRuntimeClass* GetBarCodeOptionsRuntimeClass() {
        return hir();
    }

    internal static unsafe NativeMessageMap* GetBarCodeOptionsMessageMap( BarCodeOptionsInteropWnd* window ) {
        return hcc();
    }

    internal static unsafe CRuntimeClass* GetSignatureOptionsRuntimeClass() {
        return hir();
    }

    internal static unsafe NativeMessageMap* GetSignatureOptionsMessageMap( SignatureOptionsInteropWnd* window ) {
        return hck();
    }

    [DebuggerStepThrough,
        SecuritySafeCritical]
    internal static unsafe SecurityHandle* AllocStillOptionsHandle( SecurityHandle* handle ) {
        IntPtr ptr = (IntPtr) GCHandle.Alloc(null);
        *(void**) handle = ptr.ToPointer();
        return handle;
    }

    [DebuggerStepThrough,
        SecurityCritical]
    internal static unsafe void FreeStillOptionsHandle( SecurityHandle* handle ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        gcHandle.Free();
        *(long*) handle = 0;
    }

    [SecurityCritical,
        DebuggerStepThrough]
    internal static unsafe SecurityHandle* SetStillOptionsHandleTarget( SecurityHandle* handle, WPFCameraStillOptionsDialog target ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        gcHandle.Target = target;
        return handle;
    }

    [SecuritySafeCritical]
    internal static unsafe WPFCameraStillOptionsDialog GetStillOptionsHandleTarget( SecurityHandle* handle ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        return (WPFCameraStillOptionsDialog) gcHandle.Target;
    }

    [SecuritySafeCritical]
    internal static unsafe WPFCameraStillOptionsDialog GetStillOptionsTarget( SecurityHandle* handle ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        return (WPFCameraStillOptionsDialog) gcHandle.Target;
    }

    [DebuggerStepThrough,
        SecuritySafeCritical]
    internal static unsafe PolicyHandle* AllocVideoOptionsHandle( PolicyHandle* handle ) {
        IntPtr ptr = (IntPtr) GCHandle.Alloc(null);
        *(void**) handle = ptr.ToPointer();
        return handle;
    }

    [DebuggerStepThrough,
        SecurityCritical]
    internal static unsafe void FreeVideoOptionsHandle( PolicyHandle* handle ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        gcHandle.Free();
        *(long*) handle = 0;
    }

    [SecurityCritical,
        DebuggerStepThrough]
    internal static unsafe PolicyHandle* SetVideoOptionsHandleTarget( PolicyHandle* handle, WPFCameraVideoOptionsDialog target ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        gcHandle.Target = target;
        return handle;
    }

    [SecuritySafeCritical]
    internal static unsafe WPFCameraVideoOptionsDialog GetVideoOptionsHandleTarget( PolicyHandle* handle ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        return (WPFCameraVideoOptionsDialog) gcHandle.Target;
    }

    [SecuritySafeCritical]
    internal static unsafe WPFCameraVideoOptionsDialog GetVideoOptionsTarget( PolicyHandle* handle ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        return (WPFCameraVideoOptionsDialog) gcHandle.Target;
    }

    [DebuggerStepThrough,
        SecuritySafeCritical]
    internal static unsafe NodeHandle* AllocMicrophoneOptionsHandle( NodeHandle* handle ) {
        IntPtr ptr = (IntPtr) GCHandle.Alloc(null);
        *(void**) handle = ptr.ToPointer();
        return handle;
    }

    [DebuggerStepThrough,
        SecurityCritical]
    internal static unsafe void FreeMicrophoneOptionsHandle( NodeHandle* handle ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        gcHandle.Free();
        *(long*) handle = 0;
    }

    [DebuggerStepThrough,
        SecurityCritical]
    internal static unsafe NodeHandle* SetMicrophoneOptionsHandleTarget( NodeHandle* handle, WPFMicrophoneOptionsDialog target ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        gcHandle.Target = target;
        return handle;
    }

    [SecuritySafeCritical]
    internal static unsafe WPFMicrophoneOptionsDialog GetMicrophoneOptionsHandleTarget( NodeHandle* handle ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        return (WPFMicrophoneOptionsDialog) gcHandle.Target;
    }

    [SecuritySafeCritical]
    internal static unsafe WPFMicrophoneOptionsDialog GetMicrophoneOptionsTarget( NodeHandle* handle ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        return (WPFMicrophoneOptionsDialog) gcHandle.Target;
    }

    [DebuggerStepThrough,
        SecuritySafeCritical]
    internal static unsafe TokenHandle* AllocBarCodeOptionsHandle( TokenHandle* handle ) {
        IntPtr ptr = (IntPtr) GCHandle.Alloc(null);
        *(void**) handle = ptr.ToPointer();
        return handle;
    }

    [DebuggerStepThrough,
        SecurityCritical]
    internal static unsafe void FreeBarCodeOptionsHandle( TokenHandle* handle ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        gcHandle.Free();
        *(long*) handle = 0;
    }

    [SecurityCritical,
        DebuggerStepThrough]
    internal static unsafe TokenHandle* SetBarCodeOptionsHandleTarget( TokenHandle* handle, WPFBarCodeOptionsDialog target ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        gcHandle.Target = target;
        return handle;
    }

    [SecuritySafeCritical]
    internal static unsafe WPFBarCodeOptionsDialog GetBarCodeOptionsHandleTarget( TokenHandle* handle ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        return (WPFBarCodeOptionsDialog) gcHandle.Target;
    }

    [SecuritySafeCritical]
    internal static unsafe WPFBarCodeOptionsDialog GetBarCodeOptionsTarget( TokenHandle* handle ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        return (WPFBarCodeOptionsDialog) gcHandle.Target;
    }

    [DebuggerStepThrough,
        SecuritySafeCritical]
    internal static unsafe SchemaHandle* AllocSignatureOptionsHandle( SchemaHandle* handle ) {
        IntPtr ptr = (IntPtr) GCHandle.Alloc(null);
        *(void**) handle = ptr.ToPointer();
        return handle;
    }

    [DebuggerStepThrough,
        SecurityCritical]
    internal static unsafe void FreeSignatureOptionsHandle( SchemaHandle* handle ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        gcHandle.Free();
        *(long*) handle = 0;
    }

    [SecurityCritical,
        DebuggerStepThrough]
    internal static unsafe SchemaHandle* SetSignatureOptionsHandleTarget( SchemaHandle* handle, WPFSignatureOptionsDialog target ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        gcHandle.Target = target;
        return handle;
    }
}
