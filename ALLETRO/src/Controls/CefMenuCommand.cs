/*
 * The values are fixed and not consecutive, so each must keep its number.
 */
namespace ALLETRO.Controls
{
    /// <summary>
    /// 浏览器右键菜单命令编号
    /// </summary>
    public enum CefMenuCommand
    {
        Back = 100,
        Forward = 101,
        Reload = 103,
        Copy = 113,
        Print = 131
    }
}
