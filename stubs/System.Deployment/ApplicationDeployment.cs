// Stand-in for System.Deployment.Application.ApplicationDeployment (ClickOnce), whose Mono assembly is
// empty. A program run here is never network-deployed, so there is no current deployment.
namespace System.Deployment.Application
{
    public sealed class ApplicationDeployment
    {
        private ApplicationDeployment()
        {
        }

        /// <summary>
        /// False: the program was not installed by ClickOnce.
        /// </summary>
        public static bool IsNetworkDeployed
        {
            get { return false; }
        }

        /// <summary>
        /// Only a network-deployed program has one; asked for here, it throws, as ClickOnce does.
        /// </summary>
        public static ApplicationDeployment CurrentDeployment
        {
            get { throw new InvalidOperationException("Application identity is not set: the program is not network-deployed."); }
        }

        /// <summary>
        /// The deployment's data folder.
        /// </summary>
        public string DataDirectory { get; private set; }
    }
}
