// Stand-in for System.Deployment.Application (ClickOnce deployment; Mono's System.Deployment holds neither
// ApplicationDeployment nor InvalidDeploymentException). A program here is never installed by ClickOnce, so
// CurrentDeployment throws InvalidDeploymentException, as it does on Windows for a program that ClickOnce did not install.
namespace System.Deployment.Application
{
    public class InvalidDeploymentException : SystemException
    {
        public InvalidDeploymentException(string message) : base(message) { }
    }

    public sealed class ApplicationDeployment
    {
        public static ApplicationDeployment CurrentDeployment
        {
            get { throw new InvalidDeploymentException("Application identity is not set."); }
        }

        public string DataDirectory { get; private set; }
    }
}
