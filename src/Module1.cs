/*
 * Links native window and dialog objects to managed WPF objects by keeping GCHandle values in
 * native pointer-sized slots, and it also supplies fixed-result routines for native models,
 * runtime classes, message maps and object hooks. A slot is first set up by an Alloc method, which
 * stores a handle with a null target. A Set method then points that handle at a managed object,
 * and Get methods cast the target back whenever native code needs the object. A Free method
 * releases the handle and writes zero into the slot. Copy methods give a second slot its own
 * handle to the same target, so each slot has to be freed separately.
 */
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
    /// <summary>
    /// Binds to the C runtime free routine with the cdecl convention. ReleaseMemory reaches native
    /// memory release through this entry point, so any block handed to it should come from that
    /// runtime's malloc family.
    /// </summary>
    [DllImport("msvcrt", EntryPoint="free", CallingConvention=CallingConvention.Cdecl, SetLastError=true), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void delete(void* pointer);

    /// <summary>
    /// The placement form does nothing with either pointer, so no memory reached through it is
    /// released here.
    /// </summary>
    internal static unsafe void delete( void* pointer, void* placement ) {
    }

    /// <summary>
    /// Forwards to Tidy with the fixed extra arguments true and 0, unlike the other ClearStd
    /// methods below, which pass the value alone.
    /// </summary>
    internal static unsafe void ClearStdAb( std.ab* value ) {
        Tidy(value, true, 0);
    }

    /// <summary>
    /// Returns exactly the pointer it receives, so the result can be used wherever the argument
    /// could be.
    /// </summary>
    internal static unsafe std._Ignore* PassThroughIgnore( std._Ignore* value ) {
        return value;
    }

    /// <summary>
    /// Returns false for every window, whatever the pointer. The U1 attribute marshals the result
    /// as a one-byte value for native callers.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsInteropWindowOwned( InteropWindow* window ) {
        return false;
    }

    /// <summary>
    /// Reads the first 64-bit value stored at the handle address and passes it to FreeNativeBlock
    /// as a pointer. The bp structure itself is neither changed nor zeroed, so the caller must not
    /// free the same value twice.
    /// </summary>
    internal static unsafe void FreeNativeHandle( msclr.interop.details.bp* handle ) {
        FreeNativeBlock((void*) *(long*) handle);
    }

    /// <summary>
    /// Starts a window slot's life cycle by allocating a GCHandle whose target is null and storing
    /// its pointer form in the slot. GetWindowHandleTarget returns null until SetWindowHandleTarget
    /// supplies a window, and FreeWindowHandle must run eventually to release the handle. Returning
    /// the same address lets callers chain construction.
    /// </summary>
    [SecuritySafeCritical,
        DebuggerStepThrough]
    internal static unsafe WindowHandle* AllocWindowHandle( WindowHandle* handle ) {
        // GCHandle.Alloc without a type argument creates a Normal handle, which keeps any later
        // target alive until Free is called, even if nothing else references it.
        IntPtr ptr = (IntPtr) GCHandle.Alloc(null);
        *(void**) handle = ptr.ToPointer();
        return handle;
    }

    /// <summary>
    /// Gives the destination slot its own new GCHandle to the object the source slot targets,
    /// rather than copying the handle value. For example, if the source holds handle H1 to window
    /// W, the destination afterwards holds H2 to W. Freeing H1 then leaves H2 usable, and W stays
    /// reachable until H2 is freed as well.
    /// </summary>
    [SpecialName]
    internal static unsafe WindowHandle* CopyWindowHandle( WindowHandle* handle, WindowHandle* source ) {
        // The slot is read as a 64-bit value and rebuilt into an IntPtr so it can be converted
        // back into the GCHandle it came from.
        IntPtr sourcePtr = new IntPtr(*(long*) source);
        IntPtr copy;
        // Converting a zero IntPtr to a GCHandle throws InvalidOperationException, so the source
        // slot must hold a live handle and not one already freed.
        GCHandle sourceHandle = (GCHandle) sourcePtr;
        // Copies only the target reference. A null target in the source gives a destination handle
        // that also targets null.
        copy = (IntPtr) GCHandle.Alloc(sourceHandle.Target);
        *(void**) handle = copy.ToPointer();
        return handle;
    }

    /// <summary>
    /// Ends the slot's life cycle by freeing the GCHandle, so the window can be collected, and then
    /// writing zero into the slot. A second free, or any Get or Set on this slot afterwards, throws
    /// when the zero value is converted back to a GCHandle.
    /// </summary>
    [SecurityCritical,
        DebuggerStepThrough]
    internal static unsafe void FreeWindowHandle( WindowHandle* handle ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        gcHandle.Free();
        *(long*) handle = 0;
    }

    /// <summary>
    /// Repoints the existing handle at the target without allocating a new one. Passing null drops
    /// the reference while the handle itself stays allocated. The slot address is returned for
    /// chaining.
    /// </summary>
    [SecurityCritical,
        DebuggerStepThrough]
    internal static unsafe WindowHandle* SetWindowHandleTarget( WindowHandle* handle, Window target ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        gcHandle.Target = target;
        return handle;
    }

    /// <summary>
    /// Recovers the managed window from the slot. A null target yields null, and a target of
    /// another type throws InvalidCastException at the cast.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe Window GetWindowHandleTarget( WindowHandle* handle ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        return (Window) gcHandle.Target;
    }

    /// <summary>
    /// Reinterprets the calc window pointer as an InteropWindow and returns the result of
    /// GetInteropWindowHwnd unchanged. This relies on the calc window being readable through that
    /// type.
    /// </summary>
    internal static unsafe long GetCalcInteropHandle( CalcInteropWindow* window ) {
        return GetInteropWindowHwnd((InteropWindow*) window);
    }

    /// <summary>
    /// Follows the same slot life cycle as the window slot, but for CalcDialog targets: a
    /// null-target handle is allocated here, then Set, Get and Free run through the methods that
    /// follow.
    /// </summary>
    [SecuritySafeCritical,
        DebuggerStepThrough]
    internal static unsafe CalcDialogHandle* AllocCalcDialogHandle( CalcDialogHandle* handle ) {
        IntPtr ptr = (IntPtr) GCHandle.Alloc(null);
        *(void**) handle = ptr.ToPointer();
        return handle;
    }

    /// <summary>
    /// Gives the destination slot an independent second handle to the source's CalcDialog. Each
    /// slot must be freed on its own, and the dialog stays alive while either handle exists.
    /// </summary>
    [SpecialName]
    internal static unsafe CalcDialogHandle* CopyCalcDialogHandle( CalcDialogHandle* handle, CalcDialogHandle* source ) {
        IntPtr sourcePtr = new IntPtr(*(long*) source);
        IntPtr copy;
        GCHandle sourceHandle = (GCHandle) sourcePtr;
        copy = (IntPtr) GCHandle.Alloc(sourceHandle.Target);
        *(void**) handle = copy.ToPointer();
        return handle;
    }

    /// <summary>
    /// Frees and zeroes the CalcDialog slot. After this, every CalcDialog getter on the same slot
    /// throws when it converts the zero value.
    /// </summary>
    [SecurityCritical,
        DebuggerStepThrough]
    internal static unsafe void FreeCalcDialogHandle( CalcDialogHandle* handle ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        gcHandle.Free();
        *(long*) handle = 0;
    }

    /// <summary>
    /// Retargets the slot's existing handle to the dialog. The Normal handle keeps the dialog alive
    /// until FreeCalcDialogHandle runs.
    /// </summary>
    [SecurityCritical,
        DebuggerStepThrough]
    internal static unsafe CalcDialogHandle* SetCalcDialogHandleTarget( CalcDialogHandle* handle, CalcDialog target ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        gcHandle.Target = target;
        return handle;
    }

    /// <summary>
    /// A null target returns null. A target that is not a CalcDialog throws InvalidCastException.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe CalcDialog GetCalcDialogHandleTarget( CalcDialogHandle* handle ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        return (CalcDialog) gcHandle.Target;
    }

    /// <summary>
    /// Performs the same read and cast as GetCalcDialogHandleTarget, so calling either one on the
    /// same slot gives identical results.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe CalcDialog GetCalcDialogTarget( CalcDialogHandle* handle ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        return (CalcDialog) gcHandle.Target;
    }

    /// <summary>
    /// This and the following ClearStd wrappers each forward their value to the matching Tidy
    /// overload and do no other work.
    /// </summary>
    internal static unsafe void ClearStdBn( std.bn* value ) {
        Tidy(value);
    }

    internal static unsafe void ClearStdCn( std.cn* value ) {
        Tidy(value);
    }

    internal static unsafe void ClearStdCq( std.cq* value ) {
        Tidy(value);
    }

    internal static unsafe void ClearStdCr( std.cr* value ) {
        Tidy(value);
    }

    internal static unsafe void ClearStdCg( std.cg* value ) {
        Tidy(value);
    }

    /// <summary>
    /// Casts the ct pointer to cz before calling Tidy, so the cz overload runs on it. This relies
    /// on a ct value being readable as a cz.
    /// </summary>
    internal static unsafe void ClearStdCt( std.ct* value ) {
        Tidy((std.cz*) value);
    }

    internal static unsafe void ClearStdCz( std.cz* value ) {
        Tidy(value);
    }

    /// <summary>
    /// Returns null for every window, so callers get no event handler from this method.
    /// </summary>
    internal static unsafe INativeEventHandler* GetNativeEventHandler( InteropWnd* window ) {
        return null;
    }

    /// <summary>
    /// Leaves the subject and the property value unused, so the call has no effect on either.
    /// </summary>
    internal static unsafe void SetHudUIProperty( HUDNotificationSubjectInterop* subject, int hudUIProperty ) {
    }

    /// <summary>
    /// Sets up an FMWindow slot with the same alloc, copy, free and set sequence as the window
    /// slot. Its getter, GetFmWindowHandleTarget, appears further down.
    /// </summary>
    [SecuritySafeCritical,
        DebuggerStepThrough]
    internal static unsafe FmWindowHandle* AllocFmWindowHandle( FmWindowHandle* handle ) {
        IntPtr ptr = (IntPtr) GCHandle.Alloc(null);
        *(void**) handle = ptr.ToPointer();
        return handle;
    }

    /// <summary>
    /// Creates a separate GCHandle, so the destination and source slots each own their own handle
    /// to one FMWindow and each must be freed.
    /// </summary>
    [SpecialName]
    internal static unsafe FmWindowHandle* CopyFmWindowHandle( FmWindowHandle* handle, FmWindowHandle* source ) {
        IntPtr sourcePtr = new IntPtr(*(long*) source);
        IntPtr copy;
        GCHandle sourceHandle = (GCHandle) sourcePtr;
        copy = (IntPtr) GCHandle.Alloc(sourceHandle.Target);
        *(void**) handle = copy.ToPointer();
        return handle;
    }

    /// <summary>
    /// Frees and zeroes the FMWindow slot. GetFmWindowHandleTarget throws if it is called on this
    /// slot afterwards.
    /// </summary>
    [SecurityCritical,
        DebuggerStepThrough]
    internal static unsafe void FreeFmWindowHandle( FmWindowHandle* handle ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        gcHandle.Free();
        *(long*) handle = 0;
    }

    /// <summary>
    /// Points the slot's handle at the FMWindow. Passing null releases the reference but keeps the
    /// handle allocated.
    /// </summary>
    [DebuggerStepThrough,
        SecurityCritical]
    internal static unsafe FmWindowHandle* SetFmWindowHandleTarget( FmWindowHandle* handle, FMWindow target ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        gcHandle.Target = target;
        return handle;
    }

    /// <summary>
    /// Sets up a slot for a WindowInteropHelper. GetInteropHelperTarget later reads it back with a
    /// cast to that type.
    /// </summary>
    [SecuritySafeCritical,
        DebuggerStepThrough]
    internal static unsafe InteropHelperHandle* AllocInteropHelperHandle( InteropHelperHandle* handle ) {
        IntPtr ptr = (IntPtr) GCHandle.Alloc(null);
        *(void**) handle = ptr.ToPointer();
        return handle;
    }

    /// <summary>
    /// Gives the destination an independent handle to the same helper, so freeing one slot does not
    /// affect the other.
    /// </summary>
    [SpecialName]
    internal static unsafe InteropHelperHandle* CopyInteropHelperHandle( InteropHelperHandle* handle, InteropHelperHandle* source ) {
        IntPtr sourcePtr = new IntPtr(*(long*) source);
        IntPtr copy;
        GCHandle sourceHandle = (GCHandle) sourcePtr;
        copy = (IntPtr) GCHandle.Alloc(sourceHandle.Target);
        *(void**) handle = copy.ToPointer();
        return handle;
    }

    /// <summary>
    /// Frees the helper slot's handle and zeroes the slot, so a later Free or Get on it throws.
    /// </summary>
    [SecurityCritical,
        DebuggerStepThrough]
    internal static unsafe void FreeInteropHelperHandle( InteropHelperHandle* handle ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        gcHandle.Free();
        *(long*) handle = 0;
    }

    /// <summary>
    /// The HUD subject slot holds its target as the IManagedHUDNotificationSubject interface, so
    /// any object implementing that interface can be stored.
    /// </summary>
    [DebuggerStepThrough,
        SecuritySafeCritical]
    internal static unsafe HudSubjectHandle* AllocHudSubjectHandle( HudSubjectHandle* handle ) {
        IntPtr ptr = (IntPtr) GCHandle.Alloc(null);
        *(void**) handle = ptr.ToPointer();
        return handle;
    }

    /// <summary>
    /// Releases the subject handle and zeroes the slot. The subject then becomes collectable unless
    /// something else still references it.
    /// </summary>
    [DebuggerStepThrough,
        SecurityCritical]
    internal static unsafe void FreeHudSubjectHandle( HudSubjectHandle* handle ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        gcHandle.Free();
        *(long*) handle = 0;
    }

    /// <summary>
    /// Stores the subject in the existing handle. A later Get casts it back to the same interface.
    /// </summary>
    [DebuggerStepThrough,
        SecurityCritical]
    internal static unsafe HudSubjectHandle* SetHudSubjectHandleTarget( HudSubjectHandle* handle, IManagedHUDNotificationSubject target ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        gcHandle.Target = target;
        return handle;
    }

    /// <summary>
    /// A null target gives null. An object not implementing the interface throws
    /// InvalidCastException.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe IManagedHUDNotificationSubject GetHudSubjectHandleTarget( HudSubjectHandle* handle ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        return (IManagedHUDNotificationSubject) gcHandle.Target;
    }

    /// <summary>
    /// Performs the same read and cast as GetHudSubjectHandleTarget on the same slot.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe IManagedHUDNotificationSubject GetHudSubjectTarget( HudSubjectHandle* handle ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        return (IManagedHUDNotificationSubject) gcHandle.Target;
    }

    /// <summary>
    /// Frees and zeroes a segments slot. GetSegmentsInteropController must not be called on this
    /// slot afterwards, because converting the zero value throws.
    /// </summary>
    [SecurityCritical,
        DebuggerStepThrough]
    internal static unsafe void FreeSegmentsHandle( SegmentsHandle* handle ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        gcHandle.Free();
        *(long*) handle = 0;
    }

    /// <summary>
    /// Casts the slot's target to ManagedSegmentsInteropController. A null target gives null.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe ManagedSegmentsInteropController GetSegmentsInteropController( SegmentsHandle* handle ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        return (ManagedSegmentsInteropController) gcHandle.Target;
    }

    /// <summary>
    /// Frees the button setup handle and zeroes the slot, so GetButtonSetupUI on this slot throws
    /// afterwards.
    /// </summary>
    [SecurityCritical,
        DebuggerStepThrough]
    internal static unsafe void FreeButtonSetupHandle( ButtonSetupHandle* handle ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        gcHandle.Free();
        *(long*) handle = 0;
    }

    /// <summary>
    /// Returns the target as ButtonSetupUI, or null when no target has been set.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe ButtonSetupUI GetButtonSetupUI( ButtonSetupHandle* handle ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        return (ButtonSetupUI) gcHandle.Target;
    }

    /// <summary>
    /// Frees the button bar setup handle and writes zero into the slot.
    /// </summary>
    [SecurityCritical,
        DebuggerStepThrough]
    internal static unsafe void FreeButtonBarSetupHandle( ButtonBarSetupHandle* handle ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        gcHandle.Free();
        *(long*) handle = 0;
    }

    /// <summary>
    /// Returns the target as ButtonBarSetupUI. A target of another type throws
    /// InvalidCastException.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe ButtonBarSetupUI GetButtonBarSetupUI( ButtonBarSetupHandle* handle ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        return (ButtonBarSetupUI) gcHandle.Target;
    }

    /// <summary>
    /// Reads back the FMWindow stored by SetFmWindowHandleTarget, and gives null before any Set
    /// call.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe FMWindow GetFmWindowHandleTarget( FmWindowHandle* handle ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        return (FMWindow) gcHandle.Target;
    }

    /// <summary>
    /// Reads back the WindowInteropHelper held by the slot. The slot must not already have been
    /// freed.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe WindowInteropHelper GetInteropHelperTarget( InteropHelperHandle* handle ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        return (WindowInteropHelper) gcHandle.Target;
    }

    /// <summary>
    /// Sets up an account admin slot whose handle targets null until SetAccountAdminHandleTarget
    /// supplies a BasicAccountAdminUI.
    /// </summary>
    [SecuritySafeCritical,
        DebuggerStepThrough]
    internal static unsafe AccountAdminHandle* AllocAccountAdminHandle( AccountAdminHandle* handle ) {
        IntPtr ptr = (IntPtr) GCHandle.Alloc(null);
        *(void**) handle = ptr.ToPointer();
        return handle;
    }

    /// <summary>
    /// Allocates a new handle to the source's admin UI, so each of the two slots must be freed on
    /// its own.
    /// </summary>
    [SpecialName]
    internal static unsafe AccountAdminHandle* CopyAccountAdminHandle( AccountAdminHandle* handle, AccountAdminHandle* source ) {
        IntPtr sourcePtr = new IntPtr(*(long*) source);
        IntPtr copy;
        GCHandle sourceHandle = (GCHandle) sourcePtr;
        copy = (IntPtr) GCHandle.Alloc(sourceHandle.Target);
        *(void**) handle = copy.ToPointer();
        return handle;
    }

    /// <summary>
    /// Frees the admin handle and zeroes the slot. Both admin getters throw on this slot
    /// afterwards.
    /// </summary>
    [SecurityCritical,
        DebuggerStepThrough]
    internal static unsafe void FreeAccountAdminHandle( AccountAdminHandle* handle ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        gcHandle.Free();
        *(long*) handle = 0;
    }

    /// <summary>
    /// Retargets the existing handle to the admin UI, keeping it alive until the slot is freed.
    /// </summary>
    [SecurityCritical,
        DebuggerStepThrough]
    internal static unsafe AccountAdminHandle* SetAccountAdminHandleTarget( AccountAdminHandle* handle, BasicAccountAdminUI target ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        gcHandle.Target = target;
        return handle;
    }

    /// <summary>
    /// A null target gives null, and any other type throws at the cast.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe BasicAccountAdminUI GetAccountAdminHandleTarget( AccountAdminHandle* handle ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        return (BasicAccountAdminUI) gcHandle.Target;
    }

    /// <summary>
    /// Performs the same read and cast as GetAccountAdminHandleTarget.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe BasicAccountAdminUI GetAccountAdminTarget( AccountAdminHandle* handle ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        return (BasicAccountAdminUI) gcHandle.Target;
    }

    /// <summary>
    /// No native folder model is returned, for any window.
    /// </summary>
    internal static unsafe IServerFolderNativeModel* GetServerFolderNativeModel( ChangeFolderWnd* window ) {
        return null;
    }

    /// <summary>
    /// The change-folder, cloud-reset, upload and device-option windows all report the pointer from
    /// InteropWndRuntimeClass as their runtime class.
    /// </summary>
    internal static unsafe CRuntimeClass* GetChangeFolderRuntimeClass() {
        return InteropWndRuntimeClass();
    }

    /// <summary>
    /// Ignores the window argument and returns the fixed map from ChangeFolderWndMessageMap, so
    /// every window of this kind gets the same map.
    /// </summary>
    internal static unsafe NativeMessageMap* GetChangeFolderMessageMap( ChangeFolderWnd* window ) {
        return ChangeFolderWndMessageMap();
    }

    /// <summary>
    /// Reads an HwndSource back from a slot. A target that is not an HwndSource throws
    /// InvalidCastException.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe HwndSource GetHwndSourceHandleTarget( HwndSourceHandle* handle ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        return (HwndSource) gcHandle.Target;
    }

    /// <summary>
    /// Sets up a change-folder slot with a null target. SetChangeFolderHandleTarget must run before
    /// the getter returns a dialog.
    /// </summary>
    [DebuggerStepThrough,
        SecuritySafeCritical]
    internal static unsafe ChangeFolderHandle* AllocChangeFolderHandle( ChangeFolderHandle* handle ) {
        IntPtr ptr = (IntPtr) GCHandle.Alloc(null);
        *(void**) handle = ptr.ToPointer();
        return handle;
    }

    /// <summary>
    /// Frees the change-folder handle and zeroes the slot, so the dialog can be collected once
    /// nothing else holds it.
    /// </summary>
    [DebuggerStepThrough,
        SecurityCritical]
    internal static unsafe void FreeChangeFolderHandle( ChangeFolderHandle* handle ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        gcHandle.Free();
        *(long*) handle = 0;
    }

    /// <summary>
    /// Points the existing handle at the ChangeFolderDlg without allocating a new handle.
    /// </summary>
    [DebuggerStepThrough,
        SecurityCritical]
    internal static unsafe ChangeFolderHandle* SetChangeFolderHandleTarget( ChangeFolderHandle* handle, ChangeFolderDlg target ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        gcHandle.Target = target;
        return handle;
    }

    /// <summary>
    /// Returns the stored ChangeFolderDlg, or null if none has been set.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe ChangeFolderDlg GetChangeFolderHandleTarget( ChangeFolderHandle* handle ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        return (ChangeFolderDlg) gcHandle.Target;
    }

    /// <summary>
    /// Leaves both the window and the exchange object untouched, so no values move between them.
    /// </summary>
    internal static unsafe void ExchangeDataNoOp( CWnd* window, CDataExchange* pDX ) {
    }

    /// <summary>
    /// Writes nothing to the dump context and leaves the object unchanged.
    /// </summary>
    internal static unsafe void DumpNoOp( CObject* obj, CDumpContext* dc ) {
    }

    /// <summary>
    /// Performs no cleanup on the object.
    /// </summary>
    internal static unsafe void DisposeNoOp( CObject* obj ) {
    }

    /// <summary>
    /// Neither reads from nor writes to the archive, so the object's state is not serialized.
    /// </summary>
    internal static unsafe void SerializeNoOp( CObject* obj, CArchive* ar ) {
    }

    /// <summary>
    /// Passes the pointer straight to the C runtime free through delete. The block must not be used
    /// or released again after this call.
    /// </summary>
    internal static unsafe void ReleaseMemory( void* pointer ) {
        delete(pointer);
    }

    /// <summary>
    /// Returns null for every cloud reset window, so no native model is supplied.
    /// </summary>
    internal static unsafe ICloudResetPasswordNativeModel* GetCloudResetPasswordNativeModel( CloudResetPasswordWnd* window ) {
        return null;
    }

    /// <summary>
    /// Returns the same runtime class pointer that the other interop windows use.
    /// </summary>
    internal static unsafe CRuntimeClass* GetCloudResetRuntimeClass() {
        return InteropWndRuntimeClass();
    }

    /// <summary>
    /// Ignores the window and returns the map from CloudResetPasswordWndMessageMap.
    /// </summary>
    internal static unsafe NativeMessageMap* GetCloudResetMessageMap( CloudResetPasswordWnd* window ) {
        return CloudResetPasswordWndMessageMap();
    }

    /// <summary>
    /// Sets up a cloud reset slot with a null target. The Set, Get and Free methods below follow
    /// the window slot's order.
    /// </summary>
    [DebuggerStepThrough,
        SecuritySafeCritical]
    internal static unsafe CloudResetHandle* AllocCloudResetHandle( CloudResetHandle* handle ) {
        IntPtr ptr = (IntPtr) GCHandle.Alloc(null);
        *(void**) handle = ptr.ToPointer();
        return handle;
    }

    /// <summary>
    /// Frees the cloud reset handle and zeroes the slot. A later Get on this slot throws.
    /// </summary>
    [SecurityCritical,
        DebuggerStepThrough]
    internal static unsafe void FreeCloudResetHandle( CloudResetHandle* handle ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        gcHandle.Free();
        *(long*) handle = 0;
    }

    /// <summary>
    /// Stores the CloudResetPasswordUI in the existing handle, keeping it alive until the slot is
    /// freed.
    /// </summary>
    [SecurityCritical,
        DebuggerStepThrough]
    internal static unsafe CloudResetHandle* SetCloudResetHandleTarget( CloudResetHandle* handle, CloudResetPasswordUI target ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        gcHandle.Target = target;
        return handle;
    }

    /// <summary>
    /// Returns the stored CloudResetPasswordUI, or null before any Set call.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe CloudResetPasswordUI GetCloudResetHandleTarget( CloudResetHandle* handle ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        return (CloudResetPasswordUI) gcHandle.Target;
    }

    /// <summary>
    /// Returns null for every upload window.
    /// </summary>
    internal static unsafe IUploadNativeModel* GetUploadNativeModel( CumulusUploadWnd* window ) {
        return null;
    }

    /// <summary>
    /// Returns the shared pointer from InteropWndRuntimeClass.
    /// </summary>
    internal static unsafe CRuntimeClass* GetUploadRuntimeClass() {
        return InteropWndRuntimeClass();
    }

    /// <summary>
    /// Ignores the window and returns the map from CumulusUploadWndMessageMap.
    /// </summary>
    internal static unsafe NativeMessageMap* GetUploadMessageMap( CumulusUploadWnd* window ) {
        return CumulusUploadWndMessageMap();
    }

    /// <summary>
    /// Sets up an upload slot whose handle targets null until SetUploadHandleTarget runs.
    /// </summary>
    [DebuggerStepThrough,
        SecuritySafeCritical]
    internal static unsafe UploadHandle* AllocUploadHandle( UploadHandle* handle ) {
        IntPtr ptr = (IntPtr) GCHandle.Alloc(null);
        *(void**) handle = ptr.ToPointer();
        return handle;
    }

    /// <summary>
    /// Frees the upload handle and writes zero into the slot, so both upload getters throw on this
    /// slot afterwards.
    /// </summary>
    [DebuggerStepThrough,
        SecurityCritical]
    internal static unsafe void FreeUploadHandle( UploadHandle* handle ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        gcHandle.Free();
        *(long*) handle = 0;
    }

    /// <summary>
    /// Points the existing handle at the CumulusUploadUI.
    /// </summary>
    [SecurityCritical,
        DebuggerStepThrough]
    internal static unsafe UploadHandle* SetUploadHandleTarget( UploadHandle* handle, CumulusUploadUI target ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        gcHandle.Target = target;
        return handle;
    }

    /// <summary>
    /// A null target gives null, and any other type throws InvalidCastException.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe CumulusUploadUI GetUploadHandleTarget( UploadHandle* handle ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        return (CumulusUploadUI) gcHandle.Target;
    }

    /// <summary>
    /// Performs the same read and cast as GetUploadHandleTarget.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe CumulusUploadUI GetUploadTarget( UploadHandle* handle ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        return (CumulusUploadUI) gcHandle.Target;
    }

    /// <summary>
    /// This and the next four methods return null as the native model for every still, video,
    /// microphone, bar code and signature options window.
    /// </summary>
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

    /// <summary>
    /// Each device options window reports the shared runtime class pointer.
    /// </summary>
    internal static unsafe CRuntimeClass* GetStillOptionsRuntimeClass() {
        return InteropWndRuntimeClass();
    }

    /// <summary>
    /// Each message map getter in this group ignores its window argument and returns its window
    /// type's fixed map.
    /// </summary>
    internal static unsafe NativeMessageMap* GetStillOptionsMessageMap( CameraStillOptionsInteropWnd* window ) {
        return CameraStillOptionsInteropWndMessageMap();
    }

    internal static unsafe CRuntimeClass* GetVideoOptionsRuntimeClass() {
        return InteropWndRuntimeClass();
    }

    internal static unsafe NativeMessageMap* GetVideoOptionsMessageMap( CameraVideoOptionsInteropWnd* window ) {
        return CameraVideoOptionsInteropWndMessageMap();
    }

    internal static unsafe CRuntimeClass* GetMicrophoneOptionsRuntimeClass() {
        return InteropWndRuntimeClass();
    }

    internal static unsafe NativeMessageMap* GetMicrophoneOptionsMessageMap( MicrophoneOptionsInteropWnd* window ) {
        return MicrophoneOptionsInteropWndMessageMap();
    }

    internal static unsafe CRuntimeClass* GetBarCodeOptionsRuntimeClass() {
        return InteropWndRuntimeClass();
    }

    internal static unsafe NativeMessageMap* GetBarCodeOptionsMessageMap( BarCodeOptionsInteropWnd* window ) {
        return BarCodeOptionsInteropWndMessageMap();
    }

    internal static unsafe CRuntimeClass* GetSignatureOptionsRuntimeClass() {
        return InteropWndRuntimeClass();
    }

    internal static unsafe NativeMessageMap* GetSignatureOptionsMessageMap( SignatureOptionsInteropWnd* window ) {
        return SignatureOptionsInteropWndMessageMap();
    }

    /// <summary>
    /// Sets up the still options slot with a null target. The Set, Get and Free methods below keep
    /// the same order as the window slot.
    /// </summary>
    [DebuggerStepThrough,
        SecuritySafeCritical]
    internal static unsafe StillOptionsHandle* AllocStillOptionsHandle( StillOptionsHandle* handle ) {
        IntPtr ptr = (IntPtr) GCHandle.Alloc(null);
        *(void**) handle = ptr.ToPointer();
        return handle;
    }

    /// <summary>
    /// Frees the still options handle and zeroes the slot.
    /// </summary>
    [DebuggerStepThrough,
        SecurityCritical]
    internal static unsafe void FreeStillOptionsHandle( StillOptionsHandle* handle ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        gcHandle.Free();
        *(long*) handle = 0;
    }

    /// <summary>
    /// Stores the still options dialog, keeping it alive until the slot is freed.
    /// </summary>
    [SecurityCritical,
        DebuggerStepThrough]
    internal static unsafe StillOptionsHandle* SetStillOptionsHandleTarget( StillOptionsHandle* handle, WPFCameraStillOptionsDialog target ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        gcHandle.Target = target;
        return handle;
    }

    /// <summary>
    /// Returns the stored dialog, or null before any Set call. This method and
    /// GetStillOptionsTarget read and cast in the same way.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe WPFCameraStillOptionsDialog GetStillOptionsHandleTarget( StillOptionsHandle* handle ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        return (WPFCameraStillOptionsDialog) gcHandle.Target;
    }

    [SecuritySafeCritical]
    internal static unsafe WPFCameraStillOptionsDialog GetStillOptionsTarget( StillOptionsHandle* handle ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        return (WPFCameraStillOptionsDialog) gcHandle.Target;
    }

    /// <summary>
    /// Sets up the video options slot with a handle whose target is null.
    /// </summary>
    [DebuggerStepThrough,
        SecuritySafeCritical]
    internal static unsafe VideoOptionsHandle* AllocVideoOptionsHandle( VideoOptionsHandle* handle ) {
        IntPtr ptr = (IntPtr) GCHandle.Alloc(null);
        *(void**) handle = ptr.ToPointer();
        return handle;
    }

    /// <summary>
    /// Frees the video options handle and zeroes the slot, so both video getters throw on this slot
    /// afterwards.
    /// </summary>
    [DebuggerStepThrough,
        SecurityCritical]
    internal static unsafe void FreeVideoOptionsHandle( VideoOptionsHandle* handle ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        gcHandle.Free();
        *(long*) handle = 0;
    }

    /// <summary>
    /// Points the handle at the video options dialog without allocating a new handle.
    /// </summary>
    [SecurityCritical,
        DebuggerStepThrough]
    internal static unsafe VideoOptionsHandle* SetVideoOptionsHandleTarget( VideoOptionsHandle* handle, WPFCameraVideoOptionsDialog target ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        gcHandle.Target = target;
        return handle;
    }

    /// <summary>
    /// Returns the stored video dialog, or null when unset. GetVideoOptionsTarget gives the same
    /// result.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe WPFCameraVideoOptionsDialog GetVideoOptionsHandleTarget( VideoOptionsHandle* handle ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        return (WPFCameraVideoOptionsDialog) gcHandle.Target;
    }

    [SecuritySafeCritical]
    internal static unsafe WPFCameraVideoOptionsDialog GetVideoOptionsTarget( VideoOptionsHandle* handle ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        return (WPFCameraVideoOptionsDialog) gcHandle.Target;
    }

    /// <summary>
    /// Sets up the microphone options slot with a null-target handle.
    /// </summary>
    [DebuggerStepThrough,
        SecuritySafeCritical]
    internal static unsafe MicrophoneOptionsHandle* AllocMicrophoneOptionsHandle( MicrophoneOptionsHandle* handle ) {
        IntPtr ptr = (IntPtr) GCHandle.Alloc(null);
        *(void**) handle = ptr.ToPointer();
        return handle;
    }

    /// <summary>
    /// Frees the microphone handle and writes zero into the slot.
    /// </summary>
    [DebuggerStepThrough,
        SecurityCritical]
    internal static unsafe void FreeMicrophoneOptionsHandle( MicrophoneOptionsHandle* handle ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        gcHandle.Free();
        *(long*) handle = 0;
    }

    /// <summary>
    /// Stores the microphone dialog in the existing handle.
    /// </summary>
    [DebuggerStepThrough,
        SecurityCritical]
    internal static unsafe MicrophoneOptionsHandle* SetMicrophoneOptionsHandleTarget( MicrophoneOptionsHandle* handle, WPFMicrophoneOptionsDialog target ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        gcHandle.Target = target;
        return handle;
    }

    /// <summary>
    /// Returns the microphone dialog, or null before it is set. GetMicrophoneOptionsTarget performs
    /// the same steps.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe WPFMicrophoneOptionsDialog GetMicrophoneOptionsHandleTarget( MicrophoneOptionsHandle* handle ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        return (WPFMicrophoneOptionsDialog) gcHandle.Target;
    }

    [SecuritySafeCritical]
    internal static unsafe WPFMicrophoneOptionsDialog GetMicrophoneOptionsTarget( MicrophoneOptionsHandle* handle ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        return (WPFMicrophoneOptionsDialog) gcHandle.Target;
    }

    /// <summary>
    /// Sets up the bar code options slot with a null-target handle.
    /// </summary>
    [DebuggerStepThrough,
        SecuritySafeCritical]
    internal static unsafe BarCodeOptionsHandle* AllocBarCodeOptionsHandle( BarCodeOptionsHandle* handle ) {
        IntPtr ptr = (IntPtr) GCHandle.Alloc(null);
        *(void**) handle = ptr.ToPointer();
        return handle;
    }

    /// <summary>
    /// Frees the bar code handle and zeroes the slot, so later reads of this slot throw.
    /// </summary>
    [DebuggerStepThrough,
        SecurityCritical]
    internal static unsafe void FreeBarCodeOptionsHandle( BarCodeOptionsHandle* handle ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        gcHandle.Free();
        *(long*) handle = 0;
    }

    /// <summary>
    /// Points the handle at the bar code dialog, keeping it alive until Free.
    /// </summary>
    [SecurityCritical,
        DebuggerStepThrough]
    internal static unsafe BarCodeOptionsHandle* SetBarCodeOptionsHandleTarget( BarCodeOptionsHandle* handle, WPFBarCodeOptionsDialog target ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        gcHandle.Target = target;
        return handle;
    }

    /// <summary>
    /// Returns the bar code dialog or null. GetBarCodeOptionsTarget is equivalent.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe WPFBarCodeOptionsDialog GetBarCodeOptionsHandleTarget( BarCodeOptionsHandle* handle ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        return (WPFBarCodeOptionsDialog) gcHandle.Target;
    }

    [SecuritySafeCritical]
    internal static unsafe WPFBarCodeOptionsDialog GetBarCodeOptionsTarget( BarCodeOptionsHandle* handle ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        return (WPFBarCodeOptionsDialog) gcHandle.Target;
    }

    /// <summary>
    /// Sets up the signature options slot with a handle whose target is null.
    /// </summary>
    [DebuggerStepThrough,
        SecuritySafeCritical]
    internal static unsafe SignatureOptionsHandle* AllocSignatureOptionsHandle( SignatureOptionsHandle* handle ) {
        IntPtr ptr = (IntPtr) GCHandle.Alloc(null);
        *(void**) handle = ptr.ToPointer();
        return handle;
    }

    /// <summary>
    /// Frees the signature handle and zeroes the slot.
    /// </summary>
    [DebuggerStepThrough,
        SecurityCritical]
    internal static unsafe void FreeSignatureOptionsHandle( SignatureOptionsHandle* handle ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        gcHandle.Free();
        *(long*) handle = 0;
    }

    /// <summary>
    /// Stores the signature dialog in the existing handle and returns the slot address for
    /// chaining.
    /// </summary>
    [SecurityCritical,
        DebuggerStepThrough]
    internal static unsafe SignatureOptionsHandle* SetSignatureOptionsHandleTarget( SignatureOptionsHandle* handle, WPFSignatureOptionsDialog target ) {
        IntPtr ptr = new IntPtr(*(long*) handle);
        GCHandle gcHandle = (GCHandle) ptr;
        gcHandle.Target = target;
        return handle;
    }
}
