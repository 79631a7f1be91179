// STAND-IN for the WindowsUI dialog library (a WPF library of the host program) that Module1 keeps in native
// handles. Plain classes with no WPF base and no dialog behaviour, so that Module1 runs under Mono; only the
// members that this library uses. Not part of the product.
namespace WindowsUI
{
    public class BasicAccountAdminUI { }
    public class ButtonBarSetupUI { }
    public class ButtonSetupUI { }
    public class CalcDialog { }
    public class ChangeFolderDlg { }
    public class CloudResetPasswordUI { }
    public class CumulusUploadUI { }
    public class EARNewPasswordUI { }
    public class EAROpenUI { }
    public class FieldPicker { }
    public class HostedTagAlertUI { }
    public class LayoutBuilderUI { }
    public class OpenCloudUI { }
    public class Preferences { }
    public class ServerUploadUI { }
    public class SolutionLaunchCenterUI { }
    public class WPFBarCodeOptionsDialog { }
    public class WPFCameraStillOptionsDialog { }
    public class WPFCameraVideoOptionsDialog { }
    public class WPFDotControlSetupDialog { }
    public class WPFMicrophoneOptionsDialog { }
    public class WPFRefreshObjectOptionDlg { }
    public class WPFSignatureOptionsDialog { }
    public class ManagedSegmentsInteropController { }
    public interface IManagedHUDNotificationSubject { }

    // What the main window asks for the application's services.
    public interface IAppKeyGetter { }

    public class FMWindow
    {
        public static IAppKeyGetter appKeyGetter;
    }

    public static class GlobalEventHandler
    {
        // The real library registers its application-wide WPF event handlers here.
        public static void RegisterHandlers() { }
    }
}

namespace WindowsUI.Scripting
{
    public class DebugWorkspace { }
    public class EditWorkspace { }
}
