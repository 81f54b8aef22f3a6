/*
 * Properties a browser exposes: whether it is fixed, which edges can drag, and its parent browser.
 */
namespace ALLETRO.Controls
{
    /// <summary>
    /// 浏览器接口（CefBrowser 实现）
    /// </summary>
    public interface IBrowser
    {
        bool Fixed { get; set; }
        bool DragTop { get; set; }
        bool DragLeft { get; set; }
        bool DragBottom { get; set; }
        bool DragRight { get; set; }
        IBrowser ParentBrowser { get; set; }
    }
}
