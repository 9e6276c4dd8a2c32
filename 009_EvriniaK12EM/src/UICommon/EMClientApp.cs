using Evrinia.K12EM.Model;

namespace Evrinia.K12EM.UICommon
{
    /// <summary>
    /// The client program's shared state: what it is, and how it reaches its server.
    /// </summary>
    public static class EMClientApp
    {
        public static EnClientAppInfo ClientAppInfo { get; } = new EnClientAppInfo();
    }
}
