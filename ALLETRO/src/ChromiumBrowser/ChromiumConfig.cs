/*
 * Wraps the CfxRuntime lifetime in two static calls: Init calls CfxRuntime.Initialize at startup,
 * and Close calls CfxRuntime.Shutdown before exit.
 */
using Chromium;

namespace ChromiumBrowser
{
    /// <summary>
    /// 浏览器运行库的启动与关闭
    /// </summary>
    public static class ChromiumConfig
    {
        /// <summary>
        /// 程序启动时初始化浏览器运行库
        /// </summary>
        public static void Init()
        {
            CfxRuntime.Initialize();
        }

        /// <summary>
        /// 退出前关闭浏览器运行库：停止正在进行的加载，之后创建的浏览器不再工作
        /// </summary>
        public static void Close()
        {
            CfxRuntime.Shutdown();
        }
    }
}
