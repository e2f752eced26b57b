using Microsoft.Deployment.WindowsInstaller;

namespace EvveliaCustomAction {
    public class CustomActions {


        [CustomAction]
        public static ActionResult CustomActionInstall( Session session ) {
            session.Log( "Begin CustomActionInstall" );

            CustomInstall customInstall = new CustomInstall();
            // A true result from Install maps to Success; false maps to Failure, which makes
            // Windows Installer treat the action as failed.
            return customInstall.Install( session ) ? ActionResult.Success : ActionResult.Failure;
        }

        [CustomAction]
        public static ActionResult CustomActionUninstall(Session session) {
            session.Log("Begin CustomActionUninstall");

            CustomInstall customInstall = new CustomInstall();
            customInstall.Uninstall(session);

            // Success is returned without inspecting Uninstall, so the uninstall continues
            // whatever that call did, unless it throws.
            return ActionResult.Success;
        }

    }

}
