using WindowsUI;

// The native application services, handed to the dialog library as FMWindow.appKeyGetter.
internal unsafe class InteropAppServices : IAppKeyGetter
{
    internal readonly CAppServices* appServices;

    internal InteropAppServices( CAppServices* cAppServices ) {
        appServices = cAppServices;
    }
}
