/*
 * Prepares WMI connections: ProcessConnectionOptions builds impersonating, privilege-enabled
 * options, and ConnectionScope attaches them to a scope for a given machine and namespace path,
 * then connects before returning it.
 */
using System.Management;

namespace VelsaVo
{
    class ProcessConnection
    {
        /// <summary>
        /// Setting Options For WMI Connections
        /// </summary>
        public static ConnectionOptions ProcessConnectionOptions()
        {
            ConnectionOptions options = new ConnectionOptions();

            options.Impersonation = ImpersonationLevel.Impersonate;
            options.Authentication = AuthenticationLevel.Default;
            options.EnablePrivileges = true;

            return options;
        }

        /// <summary>
        /// Setting Scope For WMI Connection
        /// </summary>
        public static ManagementScope ConnectionScope(string machineName, ConnectionOptions options, string path)
        {
            ManagementScope connectScope = new ManagementScope();

            // Example: machine PC1 with path \root\cimv2 gives \\PC1\root\cimv2, so path must
            // start with a backslash.
            connectScope.Path = new ManagementPath(@"\\" + machineName + path);
            connectScope.Options = options;
            connectScope.Connect();

            return connectScope;
        }

    }
}
