using System;
using System.Runtime.CompilerServices;

namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Method)]
    internal sealed class ModuleInitializerAttribute : Attribute { }
}

namespace SelsaRio.Tests
{
    internal static class Setup
    {
        /// <summary>
        /// Reads the connection string and WebRequest's settings before any test touches System.Web: under Mono,
        /// HttpUtility switches the process to the web configuration system, which has no App.config outside a web host.
        /// </summary>
        [ModuleInitializer]
        internal static void ReadConfiguration()
        {
            new LsDataAccess.TDataAccess().GetConnectString();
            System.Net.WebRequest.Create("http://127.0.0.1/");
            _ = System.Net.WebRequest.DefaultWebProxy;
            _ = System.Net.ServicePointManager.DefaultConnectionLimit;
        }
    }
}
