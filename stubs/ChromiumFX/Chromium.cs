// Stand-in for the ChromiumFX browser-process types (namespaces Chromium and Chromium.Event), written from
// this project's callers only. Nothing is rendered: ChromiumWebBrowser loads pages over HTTP and raises
// these handlers' events the way the project expects (see ChromiumWebBrowser.cs).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using Chromium.Event;
using Chromium.WebBrowser;

namespace Chromium
{
    /// <summary>Starts and stops the stand-in runtime. After Shutdown no load runs and new browsers stay inert.</summary>
    public static class CfxRuntime
    {
        static readonly List<HttpWebRequest> inFlight = new List<HttpWebRequest>();

        internal static volatile bool Closed;

        public static void Initialize()
        {
            Closed = false;
        }

        public static void Shutdown()
        {
            Closed = true;
            lock (inFlight)
            {
                foreach (var r in inFlight)
                {
                    r.Abort();
                }
                inFlight.Clear();
            }
        }

        internal static void Track(HttpWebRequest r, bool add)
        {
            lock (inFlight)
            {
                if (add)
                {
                    inFlight.Add(r);
                }
                else
                {
                    inFlight.Remove(r);
                }
            }
        }
    }

    [Flags]
    public enum WindowStyle
    {
        WS_OVERLAPPEDWINDOW = 0x00CF0000,
        WS_CLIPCHILDREN = 0x02000000,
        WS_CLIPSIBLINGS = 0x04000000,
        WS_VISIBLE = 0x10000000
    }

    public enum CfxReturnValue
    {
        Continue = 1
    }

    public enum CfxWindowOpenDisposition
    {
        NewWindow = 0,
        NewForegroundTab = 1
    }

    public enum CfxJsDialogType
    {
        Alert = 0,
        Confirm = 1,
        Prompt = 2
    }

    public enum CfxErrorCode
    {
        Failed = -2,
        Aborted = -3
    }

    [Flags]
    public enum CfxEventFlags
    {
        ShiftDown = 2,
        ControlDown = 4,
        AltDown = 8
    }

    public class CfxWindowInfo
    {
        public WindowStyle Style { get; set; }
        public IntPtr ParentWindow { get; set; }
        public int Height { get; set; }
        public int Width { get; set; }
        public string WindowName { get; set; }
    }

    public class CfxBrowserSettings { }

    public class CfxPoint { }

    public class CfxClient { }

    public class CfxStringVisitor
    {
        public event EventHandler<CfxStringVisitorVisitEventArgs> Visit;

        internal void Raise(string s)
        {
            Visit?.Invoke(this, new CfxStringVisitorVisitEventArgs { String = s });
        }
    }

    public class CfxCookieVisitor
    {
        public event CfxCookieVisitorVisitEventHandler Visit;

        internal bool Raise(CfxCookie c, int count, int total)
        {
            var e = new CfxCookieVisitorVisitEventArgs { Cookie = c, Count = count, Total = total, Continue = true };
            Visit?.Invoke(this, e);
            return e.Continue;
        }
    }

    public class CfxCookie
    {
        public string Name { get; internal set; }
        public string Value { get; internal set; }
        internal string Domain;
        internal string Path;

        internal bool Matches(Uri u)
        {
            string host = u.Host;
            return (host == Domain || host.EndsWith("." + Domain)) && u.AbsolutePath.StartsWith(Path);
        }
    }

    /// <summary>The one cookie jar of all browsers; requests send its cookies and store the replies' Set-Cookie.</summary>
    public class CfxCookieManager
    {
        static readonly CfxCookieManager global = new CfxCookieManager();
        readonly List<CfxCookie> cookies = new List<CfxCookie>();

        /// <summary>
        /// The callback is ignored here and the shared manager is returned at once; ChromiumFX runs
        /// a non-null callback after the cookie store is initialized.
        /// </summary>
        public static CfxCookieManager GetGlobalManager(object callback)
        {
            return global;
        }

        public void DeleteCookies(string url, string cookieName, object callback)
        {
            lock (cookies)
            {
                // Removal happens synchronously and the callback is ignored, whereas ChromiumFX
                // deletes on the IO thread and notifies the callback when done.
                cookies.RemoveAll(c => (string.IsNullOrEmpty(url) || c.Matches(new Uri(url)))
                    && (string.IsNullOrEmpty(cookieName) || c.Name == cookieName));
            }
        }

        /// <summary>Like the browser's IO thread: the visitor is called later, on another thread, once a cookie; never when there is none.</summary>
        public void VisitUrlCookies(string url, bool includeHttpOnly, CfxCookieVisitor visitor)
        {
            // includeHttpOnly is ignored and every matching cookie is visited, while ChromiumFX
            // leaves HttpOnly cookies out when it is false.
            var u = new Uri(url);
            ThreadPool.QueueUserWorkItem(_ =>
            {
                try
                {
                    var found = For(u);
                    for (int i = 0; i < found.Count; i++)
                    {
                        if (!visitor.Raise(found[i], i, found.Count))
                        {
                            break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine("[cef] " + ex);
                }
            });
        }

        internal List<CfxCookie> For(Uri u)
        {
            lock (cookies)
            {
                return cookies.Where(c => c.Matches(u)).OrderByDescending(c => c.Path.Length).ToList();
            }
        }

        internal void Store(Uri u, CookieContainer jar)
        {
            lock (cookies)
            {
                cookies.RemoveAll(c => c.Matches(u));
                foreach (Cookie c in jar.GetCookies(u))
                {
                    cookies.Add(new CfxCookie { Name = c.Name, Value = c.Value, Domain = c.Domain.TrimStart('.'), Path = c.Path });
                }
            }
        }
    }

    public class CfxFrame
    {
        readonly ChromiumWebBrowser owner;
        internal volatile string Source = "";

        internal CfxFrame(ChromiumWebBrowser owner)
        {
            this.owner = owner;
        }

        public string Url { get; internal set; }

        public bool IsMain
        {
            // IsMain is true for every frame here, unlike ChromiumFX, where sub-frames give false.
            get { return true; }
        }

        /// <summary>Delivers the current page source to the visitor later, on the browser's worker.</summary>
        public void GetSource(CfxStringVisitor visitor)
        {
            string s = Source;
            owner.Post(() => visitor.Raise(s));
        }

        public void LoadString(string stringVal, string url)
        {
            owner.Post(() => owner.Navigate(url, stringVal, false), true);
        }
    }

    public class CfxBrowser
    {
        readonly ChromiumWebBrowser owner;

        internal CfxBrowser(ChromiumWebBrowser owner)
        {
            this.owner = owner;
            MainFrame = new CfxFrame(owner);
            Host = new CfxBrowserHost(owner);
        }

        public CfxFrame MainFrame { get; private set; }
        public CfxBrowserHost Host { get; private set; }
        public bool IsPopup { get; internal set; }
        public bool HasDocument { get; internal set; }

        public bool CanGoBack
        {
            get { return owner.CanGo(-1); }
        }

        public bool CanGoForward
        {
            get { return owner.CanGo(1); }
        }

        public void GoBack()
        {
            owner.Go(-1);
        }

        public void GoForward()
        {
            owner.Go(1);
        }

        public void Reload()
        {
            owner.Go(0);
        }

        public void ReloadIgnoreCache()
        {
            // This only reloads like Reload, whereas ChromiumFX bypasses the cache.
            owner.Go(0);
        }
    }

    public class CfxBrowserHost
    {
        readonly ChromiumWebBrowser owner;

        internal CfxBrowserHost(ChromiumWebBrowser owner)
        {
            this.owner = owner;
        }

        public double ZoomLevel { get; set; }

        public void NotifyMoveOrResizeStarted() { }

        /// <summary>
        /// SetFocus does nothing here; in ChromiumFX it gives the browser keyboard focus or takes
        /// focus away.
        /// </summary>
        public void SetFocus(bool focus) { }

        public void CloseBrowser(bool forceClose)
        {
            // forceClose is ignored and the control is disposed directly, so the page gets no
            // onbeforeunload chance to cancel the close, as ChromiumFX allows when forceClose is
            // false.
            owner.Ui(owner.Dispose);
        }

        /// <summary>Opens a plain window, titled by windowInfo.WindowName, showing the page source.</summary>
        public void ShowDevTools(CfxWindowInfo windowInfo, CfxClient client, CfxBrowserSettings settings, CfxPoint inspectElementAt)
        {
            owner.Ui(() => owner.ShowText(windowInfo.WindowName, windowInfo.Width, windowInfo.Height, owner.Browser.MainFrame.Source));
        }
    }

    public class CfxRequest
    {
        List<string[]> headers;

        internal CfxRequest(List<string[]> headers)
        {
            this.headers = headers;
        }

        public List<string[]> GetHeaderMap()
        {
            return headers;
        }

        public void SetHeaderMap(List<string[]> headerMap)
        {
            headers = headerMap;
        }
    }

    public class CfxMenuModel
    {
        internal readonly List<KeyValuePair<int, string>> Items = new List<KeyValuePair<int, string>>();

        public void Clear()
        {
            Items.Clear();
        }

        public void AddItem(int commandId, string label)
        {
            Items.Add(new KeyValuePair<int, string>(commandId, label));
        }
    }

    public class CfxPopupFeatures
    {
        public int Dialog { get; internal set; }
    }

    public class CfxJsDialogCallback
    {
        internal bool Success;

        public void Continue(bool success, string userInput)
        {
            // userInput is dropped, so a prompt dialog's text is lost; in ChromiumFX it becomes
            // the prompt's result.
            Success = success;
        }
    }

    public class CfxDownloadItem
    {
        public bool IsComplete { get; internal set; }
        public string Url { get; internal set; }
    }

    public class CfxBeforeDownloadCallback
    {
        internal string Path;
        internal bool ShowDialog;

        public void Continue(string downloadPath, bool showDialog)
        {
            Path = downloadPath ?? "";
            ShowDialog = showDialog;
        }
    }

    public class CfxKeyEvent
    {
        public uint Modifiers { get; internal set; }
        public int WindowsKeyCode { get; internal set; }
    }

    public class CfxRect
    {
        public int X { get; internal set; }
        public int Y { get; internal set; }
        public int Width { get; internal set; }
        public int Height { get; internal set; }
    }

    public class CfxDraggableRegion
    {
        public CfxRect Bounds { get; internal set; }
        public bool Draggable { get; internal set; }
    }

    public class CfxLifeSpanHandler
    {
        public event CfxOnBeforePopupEventHandler OnBeforePopup;
        public event EventHandler<CfxOnAfterCreatedEventArgs> OnAfterCreated;

        internal void Raise(CfxOnBeforePopupEventArgs e)
        {
            OnBeforePopup?.Invoke(this, e);
        }

        internal void Raise(CfxOnAfterCreatedEventArgs e)
        {
            OnAfterCreated?.Invoke(this, e);
        }
    }

    public class CfxLoadHandler
    {
        public event CfxOnLoadStartEventHandler OnLoadStart;
        public event CfxOnLoadEndEventHandler OnLoadEnd;
        public event CfxOnLoadErrorEventHandler OnLoadError;

        internal void Raise(CfxOnLoadStartEventArgs e)
        {
            OnLoadStart?.Invoke(this, e);
        }

        internal void Raise(CfxOnLoadEndEventArgs e)
        {
            OnLoadEnd?.Invoke(this, e);
        }

        internal void Raise(CfxOnLoadErrorEventArgs e)
        {
            OnLoadError?.Invoke(this, e);
        }
    }

    public class CfxRequestHandler
    {
        public event EventHandler<CfxOnBeforeResourceLoadEventArgs> OnBeforeResourceLoad;

        internal void Raise(CfxOnBeforeResourceLoadEventArgs e)
        {
            OnBeforeResourceLoad?.Invoke(this, e);
        }
    }

    public class CfxDisplayHandler
    {
        public event EventHandler<CfxOnTitleChangeEventArgs> OnTitleChange;

        public object Tag { get; set; }

        internal void Raise(CfxOnTitleChangeEventArgs e)
        {
            OnTitleChange?.Invoke(this, e);
        }
    }

    public class CfxContextMenuHandler
    {
        public event CfxOnBeforeContextMenuEventHandler OnBeforeContextMenu;

        internal void Raise(CfxOnBeforeContextMenuEventArgs e)
        {
            OnBeforeContextMenu?.Invoke(this, e);
        }
    }

    public class CfxKeyboardHandler
    {
        public event OnKeyEventEventHandler OnKeyEvent;

        internal void Raise(CfxOnKeyEventEventArgs e)
        {
            OnKeyEvent?.Invoke(this, e);
        }
    }

    public class CfxDownloadHandler
    {
        public event CfxOnBeforeDownloadEventHandler OnBeforeDownload;
        public event CfxOnDownloadUpdatedEventHandler OnDownloadUpdated;

        internal void Raise(CfxOnBeforeDownloadEventArgs e)
        {
            OnBeforeDownload?.Invoke(this, e);
        }

        internal void Raise(CfxOnDownloadUpdatedEventArgs e)
        {
            OnDownloadUpdated?.Invoke(this, e);
        }
    }

    /// <summary>Drag events need a renderer; they are never raised.</summary>
    public class CfxDragHandler
    {
#pragma warning disable 67
        public event CfxOnDragEnterEventHandler OnDragEnter;
        public event EventHandler<CfxOnDraggableRegionsChangedEventArgs> OnDraggableRegionsChanged;
#pragma warning restore 67
    }

    public class CfxJsDialogHandler
    {
        public event EventHandler<CfxOnJsDialogEventArgs> OnJsDialog;

        internal void Raise(CfxOnJsDialogEventArgs e)
        {
            OnJsDialog?.Invoke(this, e);
        }
    }
}

namespace Chromium.Event
{
    public delegate void CfxOnLoadStartEventHandler(object sender, CfxOnLoadStartEventArgs e);
    public delegate void CfxOnLoadEndEventHandler(object sender, CfxOnLoadEndEventArgs e);
    public delegate void CfxOnLoadErrorEventHandler(object sender, CfxOnLoadErrorEventArgs e);
    public delegate void CfxOnBeforePopupEventHandler(object sender, CfxOnBeforePopupEventArgs e);
    public delegate void CfxOnBeforeContextMenuEventHandler(object sender, CfxOnBeforeContextMenuEventArgs e);
    public delegate void CfxCookieVisitorVisitEventHandler(object sender, CfxCookieVisitorVisitEventArgs e);
    public delegate void CfxOnDragEnterEventHandler(object sender, CfxOnDragEnterEventArgs e);
    public delegate void CfxOnDownloadUpdatedEventHandler(object sender, CfxOnDownloadUpdatedEventArgs e);
    public delegate void CfxOnBeforeDownloadEventHandler(object sender, CfxOnBeforeDownloadEventArgs e);
    public delegate void OnKeyEventEventHandler(object sender, CfxOnKeyEventEventArgs e);

    public class CfxOnLoadStartEventArgs : EventArgs
    {
        public CfxBrowser Browser { get; internal set; }
        public CfxFrame Frame { get; internal set; }
    }

    public class CfxOnLoadEndEventArgs : EventArgs
    {
        public CfxBrowser Browser { get; internal set; }
        public CfxFrame Frame { get; internal set; }
    }

    public class CfxOnLoadErrorEventArgs : EventArgs
    {
        public CfxFrame Frame { get; internal set; }
        public CfxErrorCode ErrorCode { get; internal set; }
        public string FailedUrl { get; internal set; }
    }

    public class CfxOnBeforePopupEventArgs : EventArgs
    {
        internal bool Cancel;
        public string TargetUrl { get; internal set; }
        public CfxPopupFeatures PopupFeatures { get; internal set; }
        public CfxWindowOpenDisposition TargetDisposition { get; internal set; }

        public void SetReturnValue(bool returnValue)
        {
            Cancel = returnValue;
        }
    }

    public class CfxOnAfterCreatedEventArgs : EventArgs
    {
        public CfxBrowser Browser { get; internal set; }
    }

    public class CfxOnBeforeContextMenuEventArgs : EventArgs
    {
        public CfxBrowser Browser { get; internal set; }
        public CfxMenuModel Model { get; internal set; }
    }

    public class CfxOnTitleChangeEventArgs : EventArgs
    {
        public CfxBrowser Browser { get; internal set; }
        public string Title { get; internal set; }
    }

    public class CfxOnBeforeResourceLoadEventArgs : EventArgs
    {
        public CfxRequest Request { get; internal set; }

        /// <summary>
        /// The return value is ignored and the load always continues, whereas ChromiumFX cancels
        /// the request for a cancel value.
        /// </summary>
        public void SetReturnValue(CfxReturnValue returnValue) { }
    }

    public class CfxStringVisitorVisitEventArgs : EventArgs
    {
        public string String { get; internal set; }
    }

    public class CfxCookieVisitorVisitEventArgs : EventArgs
    {
        internal bool Continue;
        public CfxCookie Cookie { get; internal set; }
        public int Count { get; internal set; }
        public int Total { get; internal set; }

        public void SetReturnValue(bool returnValue)
        {
            Continue = returnValue;
        }
    }

    public class CfxOnJsDialogEventArgs : EventArgs
    {
        internal bool Handled;
        public CfxJsDialogType DialogType { get; internal set; }
        public string MessageText { get; internal set; }
        public CfxJsDialogCallback Callback { get; internal set; }

        public void SetReturnValue(bool returnValue)
        {
            Handled = returnValue;
        }
    }

    public class CfxOnDragEnterEventArgs : EventArgs
    {
        public void SetReturnValue(bool returnValue) { }
    }

    public class CfxOnDraggableRegionsChangedEventArgs : EventArgs
    {
        public CfxDraggableRegion[] Regions { get; internal set; }
    }

    public class CfxOnDownloadUpdatedEventArgs : EventArgs
    {
        public CfxBrowser Browser { get; internal set; }
        public CfxDownloadItem DownloadItem { get; internal set; }
    }

    public class CfxOnBeforeDownloadEventArgs : EventArgs
    {
        public CfxBeforeDownloadCallback Callback { get; internal set; }
        public CfxDownloadItem DownloadItem { get; internal set; }
    }

    public class CfxOnKeyEventEventArgs : EventArgs
    {
        public CfxKeyEvent Event { get; internal set; }
    }
}
