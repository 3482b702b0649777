// Stand-in for ClickOnce's deployment host (System.Deployment.Application), which Mono does not
// have. Nothing here is network-deployed, so PublishVersion.GetVersion gives "Not Published".
namespace System.Deployment.Application
{
    public class ApplicationDeployment
    {
        public static bool IsNetworkDeployed
        {
            get { return false; }
        }

        public static ApplicationDeployment CurrentDeployment
        {
            get { throw new InvalidOperationException("The application is not network-deployed."); }
        }

        public Version CurrentVersion { get; private set; }
    }
}
