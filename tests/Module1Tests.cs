/*
 * Checks, through xunit, the Module1 entry points that run without a host. Handle slots must keep
 * their managed object across copy and free, and freeing one slot must leave its copy valid. The
 * tests also cover the thread-culture switch, the dialog-code hook, the app-services link to
 * FMWindow, raw window-handle reads and the release of native blocks. The native types come from
 * the stub host, so the pointers are plain stack or heap memory.
 */
using System;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Threading;
using WindowsUI;
using WindowsUI.Scripting;
using Xunit;

public unsafe class Module1Tests
{
    [Fact]
    public void HandleKeepsItsObjectThroughAssignCopyAndFree()
    {
        var workspace = new DebugWorkspace();
        // Two slots: the copy is made from root and must outlive root's free.
        DebugWorkspaceHandle root, copy;
        Module1.InitDebugWorkspaceHandle(&root);
        Module1.AssignDebugWorkspaceHandle(&root, workspace);
        Module1.InitDebugWorkspaceHandle(&copy, &root);
        Assert.Same(workspace, Module1.GetDebugWorkspace(&root));

        Module1.FreeDebugWorkspaceHandle(&root);
        // A freed slot is cleared to zero in all 8 bytes, so it can be recognised as empty.
        Assert.Equal(0L, *(long*) &root);
        // The copy holds its own handle, so freeing root must not release the object seen through
        // it.
        Assert.Same(workspace, Module1.ToDebugWorkspace(&copy));
        Module1.FreeDebugWorkspaceHandle(&copy);
    }

    [Fact]
    public void WindowHandleKeepsItsObjectThroughSetCopyAndFree()
    {
        var window = new FMWindow();
        FmWindowHandle root, copy;
        Module1.AllocFmWindowHandle(&root);
        Module1.SetFmWindowHandleTarget(&root, window);
        Module1.CopyFmWindowHandle(&copy, &root);
        Module1.FreeFmWindowHandle(&root);

        Assert.Equal(0L, *(long*) &root);
        Assert.Same(window, Module1.GetFMWindow(&copy));
        Module1.FreeFmWindowHandle(&copy);
    }

    [Fact]
    public void ThreadCultureFollowsLanguageIdAndFallsBackToEnglish()
    {
        // Both cultures are saved here and restored in finally, so the culture changes do not leak
        // into other tests on the same thread.
        CultureInfo culture = Thread.CurrentThread.CurrentCulture, uiCulture = Thread.CurrentThread.CurrentUICulture;
        try
        {
            // Each id is paired with the neutral culture name that both the current culture and
            // the UI culture must then have.
            foreach (var pair in new[] { Tuple.Create(1046, "pt"), Tuple.Create(2052, "zh-Hans"), Tuple.Create(7, "de"), Tuple.Create(1033, "en") })
            {
                Module1.SetThreadCulture(pair.Item1);
                Assert.Equal(pair.Item2, Thread.CurrentThread.CurrentCulture.Name);
                Assert.Equal(pair.Item2, Thread.CurrentThread.CurrentUICulture.Name);
            }
        }
        finally
        {
            Thread.CurrentThread.CurrentCulture = culture;
            Thread.CurrentThread.CurrentUICulture = uiCulture;
        }
    }

    [Fact]
    public void DialogCodeHookAnswersOnlyGetDlgCode()
    {
        bool handled = false;
        // Message 135 must be answered with 135 as the result and marked handled.
        Assert.Equal(new IntPtr(135), Module1.DialogCodeHook(IntPtr.Zero, 135, IntPtr.Zero, IntPtr.Zero, ref handled));
        Assert.True(handled);

        handled = false;
        // Any other message, here 0x0100, gets a zero result and handled stays false, so normal
        // processing goes on.
        Assert.Equal(IntPtr.Zero, Module1.DialogCodeHook(IntPtr.Zero, 0x0100, IntPtr.Zero, IntPtr.Zero, ref handled));
        Assert.False(handled);
    }

    [Fact]
    public void AppServicesReachTheMainWindow()
    {
        CAppServices services;
        // services lives on the stack, so the comparison below checks that the very pointer passed
        // in is kept, not a copy of it.
        Module1.SetInteropAppServices(&services);
        var appServices = Assert.IsType<InteropAppServices>(FMWindow.appKeyGetter);
        Assert.True(appServices.appServices == &services);
    }

    [Fact]
    public void ScriptingAndCalcWindowsGiveTheirWindowHandle()
    {
        ScriptingInteropWindow scripting;
        CalcInteropWindow calc;
        // The fake handle values are only stored and read back, never dereferenced.
        scripting.Base.m_hWnd = (HWND__*) 0x1234;
        calc.Base.m_hWnd = (HWND__*) 0x5678;
        Assert.Equal(0x1234L, Module1.GetScriptingWindowHandle(&scripting));
        Assert.Equal(0x5678L, Module1.GetCalcInteropHandle(&calc));
    }

    [Fact]
    public void ReleasedMemoryAndContainersAreFreed()
    {
        // Nothing can be asserted after this free, so this call only has to complete without
        // failing.
        Module1.ReleaseMemory((void*) Marshal.AllocHGlobal(64));

        std.ct container;
        container.data = (void*) Marshal.AllocHGlobal(16);
        container.size = 2;
        Module1.ClearStdCt(&container);
        Assert.True(container.data == null);
        Assert.Equal(0L, container.size);
    }
}
