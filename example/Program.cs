// Does the native host's part: sets the culture, hands over app services, keeps a dialog in a native
// handle, asks for a window's message map and handle, releases a command, and runs the dialog code hook.
using System;
using System.Runtime.InteropServices;
using System.Threading;
using WindowsUI;

internal static unsafe class Program
{
    private static void Main(string[] args)
    {
        // The handler is only pushed onto the shared uninitializer stack here; it runs when the
        // process exits, so its line prints after Main has returned.
        CrtImplementationDetails.ModuleUninitializer._ModuleUninitializer.AddHandler((sender, e) => Console.WriteLine("uninitializer: module released at exit"));

        // With no argument the ID is 0, which no case of the switch matches, so the culture
        // becomes en; a non-numeric argument makes int.Parse throw.
        Module1.SetThreadCulture(args.Length > 0 ? int.Parse(args[0]) : 0);
        Console.WriteLine("culture: " + Thread.CurrentThread.CurrentUICulture.Name);

        CAppServices services;
        // Only this local's address is stored by the new getter, so that pointer stays valid only
        // while Main runs.
        Module1.SetInteropAppServices(&services);
        Console.WriteLine("app services: " + FMWindow.appKeyGetter.GetType().Name);

        LayoutBuilderHandle handle;
        // Init must run before Assign and Get, which read the GCHandle out of the handle's first
        // eight bytes.
        Module1.InitLayoutBuilderHandle(&handle);
        Module1.AssignLayoutBuilderHandle(&handle, new LayoutBuilderUI());
        Console.WriteLine("dialog in native handle: " + Module1.GetLayoutBuilderUI(&handle).GetType().Name);
        Module1.FreeLayoutBuilderHandle(&handle);
        // Free zeroes those eight bytes, which this line reads back as a long.
        Console.WriteLine("handle freed: " + (*(long*) &handle == 0));

        NativeMessageMap* map = Module1.GetChangeFolderMessageMap(null);
        Console.WriteLine("message map based on InteropWnd's: " + (map->pBaseMap == Module1.GetInteropWndMessageMap(null)));
        ScriptingInteropWindow window;
        window.Base.m_hWnd = (HWND__*) 0x1F2E;
        Console.WriteLine("window handle: 0x" + Module1.GetScriptingWindowHandle(&window).ToString("X"));

        WorkspaceCommandHandle command;
        command.command = (void*) Marshal.AllocHGlobal(32);
        Module1.ReleaseWorkspaceCommand(&command);
        Console.WriteLine("command released: " + (command.command == null));

        bool handled = false;
        // The hook claims message 135 by setting handled and returning 135; other messages get 0.
        IntPtr code = Module1.DialogCodeHook(IntPtr.Zero, 135, IntPtr.Zero, IntPtr.Zero, ref handled);
        Console.WriteLine("WM_GETDLGCODE: " + code + ", handled: " + handled);
    }
}
