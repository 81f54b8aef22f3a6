#region Imports


#endregion

/// <summary>
/// The PerConnOption enum specifies options for proxy settings (set individually for each dial-up or 
/// LAN connection).
/// </summary>
namespace IEProxyManagment
{
    /// <summary>
    /// Each value is passed as the option identifier in a WinINet per-connection option list;
    /// numbers must match WinINet.
    /// </summary>
    public enum PerConnOption
    {
        INTERNET_PER_CONN_FLAGS = 1,
        INTERNET_PER_CONN_PROXY_SERVER = 2,
        INTERNET_PER_CONN_PROXY_BYPASS = 3,
        /// <summary>
        /// Holds the address of the automatic proxy configuration script for the connection.
        /// </summary>
        INTERNET_PER_CONN_AUTOCONFIG_URL = 4
    }
}
