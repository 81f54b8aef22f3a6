/*
 * Process-wide static fields that stay null until some code assigns them; nothing here checks or
 * synchronizes them.
 */
namespace ABC.Tools
{
    /// <summary>
    /// SOA接口的账号、版本和地址，由启动窗体设置。
    /// </summary>
    public static class SOAConfig
    {
        public static string User;
        public static string Pwd;
        public static string Version;
        public static string SOAUrl;
        public static Http Http;
    }
}
