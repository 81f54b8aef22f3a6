// Stand-in for ChromiumFX's ChromiumWebBrowser control, written from this project's callers only.
// It renders nothing: it fetches pages over HTTP (headers from RequestHandler, cookies from
// CfxCookieManager), shows a plain view of URL, title and text, runs the page-script subset of
// PageScript and raises the handler events off the UI thread, one action after another per browser.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Chromium.Event;
using Chromium.Remote;
using Chromium.WebBrowser.Event;

namespace Chromium.WebBrowser
{
    public class ChromiumWebBrowser : Control
    {
        readonly bool inert;
        readonly object gate = new object();
        readonly TaskCompletionSource<bool> created = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
        readonly List<string> history = new List<string>();
        Task queue;
        int current = -1;
        int pending;
        string view = "";
        ContextMenuStrip menu;

        protected CfrBrowser remoteBrowser = new CfrBrowser();

        public ChromiumWebBrowser() : this(null) { }

        /// <summary>
        /// The handle is made here; the created events and the first load are posted, so handlers
        /// attached right after construction see them.
        /// </summary>
        public ChromiumWebBrowser(string initialUrl)
        {
            SetStyle(ControlStyles.Selectable | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
            Browser = new CfxBrowser(this);
            GlobalObject = new JSObject(this);
            LifeSpanHandler = new CfxLifeSpanHandler();
            LoadHandler = new CfxLoadHandler();
            RequestHandler = new CfxRequestHandler();
            DisplayHandler = new CfxDisplayHandler();
            ContextMenuHandler = new CfxContextMenuHandler();
            KeyboardHandler = new CfxKeyboardHandler();
            DownloadHandler = new CfxDownloadHandler();
            DragHandler = new CfxDragHandler();
            JsDialogHandler = new CfxJsDialogHandler();
            queue = created.Task;
            inert = CfxRuntime.Closed;
            if (inert)
            {
                return;
            }
            CreateHandle();
            BeginInvoke(new Action(() => created.TrySetResult(true)));
            Post(() =>
            {
                LifeSpanHandler.Raise(new CfxOnAfterCreatedEventArgs { Browser = Browser });
                RemoteBrowserCreated?.Invoke(this, new RemoteBrowserCreatedEventArgs());
            });
            if (!string.IsNullOrEmpty(initialUrl))
            {
                LoadUrl(initialUrl);
            }
        }

        public event EventHandler<RemoteBrowserCreatedEventArgs> RemoteBrowserCreated;

        public CfxBrowser Browser { get; private set; }
        public CfxBrowserHost BrowserHost
        {
            get { return Browser.Host; }
        }
        public JSObject GlobalObject { get; private set; }
        public IntPtr WindowHandle { get; set; }
        public CfxLifeSpanHandler LifeSpanHandler { get; private set; }
        public CfxLoadHandler LoadHandler { get; private set; }
        public CfxRequestHandler RequestHandler { get; private set; }
        public CfxDisplayHandler DisplayHandler { get; private set; }
        public CfxContextMenuHandler ContextMenuHandler { get; private set; }
        public CfxKeyboardHandler KeyboardHandler { get; private set; }
        public CfxDownloadHandler DownloadHandler { get; private set; }
        public CfxDragHandler DragHandler { get; private set; }
        public CfxJsDialogHandler JsDialogHandler { get; private set; }

        /// <summary>The main frame's URL; null before the first load starts.</summary>
        public Uri Url
        {
            get { return Browser.MainFrame.Url == null ? null : new Uri(Browser.MainFrame.Url); }
        }

        /// <summary>True from LoadUrl (or a reload, a history step, LoadString) until that load has ended.</summary>
        public bool IsLoading
        {
            get { return Volatile.Read(ref pending) > 0; }
        }

        public void LoadUrl(string url)
        {
            Post(() =>
            {
                lock (history)
                {
                    history.RemoveRange(current + 1, history.Count - current - 1);
                    history.Add(url);
                    current = history.Count - 1;
                }
                Navigate(url, null, true);
            }, true);
        }

        public void ExecuteJavascript(string code)
        {
            // Only the PageScript subset runs here (literal-argument calls, location assignment,
            // open, alert and confirm). ChromiumFX runs the whole script in the page's V8 context.
            Post(() => PageScript.Run(this, code));
        }

        public void EvaluateJavascript(string code, Action<CfrV8Value, CfrV8Exception> callback)
        {
            Post(() =>
            {
                var v = PageScript.Run(this, code);
                callback(v, v == null ? new CfrV8Exception() : null);
            });
        }

        public void VisitDom(CfrFrame frame, Action<CfrDomDocument, CfrBrowser> callback)
        {
            // The callback gets a document built from the frame's fetched source text, so later
            // changes made by scripts are not seen. ChromiumFX visits the live DOM in the render
            // process.
            Post(() => callback(new CfrDomDocument(frame.Source), remoteBrowser));
        }

        /// <summary>Queues a on the browser's worker, after everything queued before; a load counts in IsLoading.</summary>
        internal void Post(Action a, bool load = false)
        {
            if (inert)
            {
                return;
            }
            if (load)
            {
                Interlocked.Increment(ref pending);
            }
            lock (gate)
            {
                queue = queue.ContinueWith(t =>
                {
                    try
                    {
                        if (!CfxRuntime.Closed && !IsDisposed)
                        {
                            a();
                        }
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("[cef] " + ex);
                    }
                    finally
                    {
                        if (load)
                        {
                            Interlocked.Decrement(ref pending);
                        }
                    }
                }, CancellationToken.None, TaskContinuationOptions.None, TaskScheduler.Default);
            }
        }

        /// <summary>Runs a on the UI thread later; nothing once the control is gone.</summary>
        internal void Ui(Action a)
        {
            try
            {
                if (!IsDisposed && IsHandleCreated)
                {
                    BeginInvoke(a);
                }
            }
            catch (InvalidOperationException)
            {
            }
        }

        internal bool CanGo(int step)
        {
            lock (history)
            {
                return current + step >= 0 && current + step < history.Count;
            }
        }

        internal void Go(int step)
        {
            Post(() =>
            {
                string url;
                lock (history)
                {
                    if (!CanGo(step))
                    {
                        return;
                    }
                    current += step;
                    url = history[current];
                }
                Navigate(url, null, true);
            }, true);
        }

        /// <summary>
        /// One main-frame load on the worker: start, fetch (unless html is given), then the page.
        /// A fetch failure raises OnLoadError instead of the page events.
        /// </summary>
        internal void Navigate(string url, string html, bool fetch)
        {
            var frame = Browser.MainFrame;
            frame.Url = url;
            LoadHandler.Raise(new CfxOnLoadStartEventArgs { Browser = Browser, Frame = frame });
            if (fetch && url != "about:blank")
            {
                try
                {
                    var r = Fetch(url);
                    if (r.Attachment != null)
                    {
                        Download(url, r);
                        return;
                    }
                    html = r.Text;
                    frame.Url = r.Url;
                    lock (history)
                    {
                        history[current] = r.Url;
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine("[cef] load failed: " + url + " " + ex.Message);
                    if (!CfxRuntime.Closed)
                    {
                        LoadHandler.Raise(new CfxOnLoadErrorEventArgs { Frame = frame, ErrorCode = CfxErrorCode.Failed, FailedUrl = url });
                    }
                    return;
                }
            }
            html = html ?? "";
            frame.Source = html;
            Browser.HasDocument = true;
            var frames = new List<CfrFrame>();
            // Only iframes that have both a name and a src become frames. Each is fetched once,
            // and its own source is not scanned for further frames. Chromium loads every frame of
            // the page.
            foreach (Match m in Regex.Matches(html, @"<iframe\b[^>]*>", RegexOptions.IgnoreCase))
            {
                string name = Attr(m.Value, "name"), src = Attr(m.Value, "src");
                if (name != null && src != null)
                {
                    var f = new CfrFrame { Name = name, Url = Resolve(src) };
                    try
                    {
                        f.Source = Fetch(f.Url).Text ?? "";
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("[cef] frame failed: " + f.Url + " " + ex.Message);
                    }
                    frames.Add(f);
                }
            }
            remoteBrowser.Frames = frames;
            var t = Regex.Match(html, @"<title[^>]*>(.*?)</title>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            string title = t.Success ? WebUtility.HtmlDecode(t.Groups[1].Value.Trim()) : frame.Url;
            string text = Regex.Replace(html, @"<(script|style|title)\b.*?</\1>|<[^>]*>", " ", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            text = Regex.Replace(WebUtility.HtmlDecode(text), @"\s+", " ").Trim();
            view = frame.Url + "\r\n" + title + "\r\n\r\n" + (text.Length > 4000 ? text.Substring(0, 4000) : text);
            Ui(Invalidate);
            DisplayHandler.Raise(new CfxOnTitleChangeEventArgs { Browser = Browser, Title = title });
            // Only inline script bodies run, through the PageScript subset, and scripts referenced
            // by src are never fetched. Chromium loads and runs all of the page's scripts.
            foreach (Match m in Regex.Matches(html, @"<script\b[^>]*>(.*?)</script>", RegexOptions.IgnoreCase | RegexOptions.Singleline))
            {
                PageScript.Run(this, m.Groups[1].Value);
            }
            LoadHandler.Raise(new CfxOnLoadEndEventArgs { Browser = Browser, Frame = frame });
        }

        class Response
        {
            public string Url;
            public string Text;
            public byte[] Body;
            public string Attachment;
        }

        /// <summary>An HTTP GET with the headers the RequestHandler leaves and the global cookies.</summary>
        Response Fetch(string url)
        {
            // Only the page itself and its named iframes are fetched here, with HttpWebRequest, no
            // proxy and a 20-second timeout; images, styles and external scripts are not loaded.
            // ChromiumFX loads pages through Chromium's own network stack.
            var uri = new Uri(url);
            var request = new CfxRequest(new List<string[]> { new[] { "Accept", "text/html,application/xhtml+xml,*/*" }, new[] { "User-Agent", "Mozilla/5.0 ChromiumFX-stand-in" } });
            RequestHandler.Raise(new CfxOnBeforeResourceLoadEventArgs { Request = request });
            var req = (HttpWebRequest)WebRequest.Create(uri);
            req.Proxy = null;
            req.Timeout = 20000;
            req.CookieContainer = new CookieContainer();
            foreach (var c in CfxCookieManager.GetGlobalManager(null).For(uri))
            {
                try
                {
                    req.CookieContainer.Add(uri, new Cookie(c.Name, c.Value, c.Path));
                }
                catch (CookieException)
                {
                }
            }
            foreach (var h in request.GetHeaderMap())
            {
                switch (h[0].ToLowerInvariant())
                {
                    case "accept": req.Accept = h[1]; break;
                    case "user-agent": req.UserAgent = h[1]; break;
                    case "referer": req.Referer = h[1]; break;
                    default: req.Headers[h[0]] = h[1]; break;
                }
            }
            HttpWebResponse resp;
            CfxRuntime.Track(req, true);
            try
            {
                resp = (HttpWebResponse)req.GetResponse();
            }
            catch (WebException ex) when (ex.Response != null)
            {
                resp = (HttpWebResponse)ex.Response;
            }
            finally
            {
                CfxRuntime.Track(req, false);
            }
            using (resp)
            {
                var r = new Response { Url = resp.ResponseUri.ToString() };
                var ms = new MemoryStream();
                resp.GetResponseStream().CopyTo(ms);
                r.Body = ms.ToArray();
                CfxCookieManager.GetGlobalManager(null).Store(uri, req.CookieContainer);
                CfxCookieManager.GetGlobalManager(null).Store(resp.ResponseUri, req.CookieContainer);
                string disposition = resp.Headers["Content-Disposition"] ?? "";
                if (disposition.ToLowerInvariant().Contains("attachment"))
                {
                    var fn = Regex.Match(disposition, @"filename\*?=(?:UTF-8'')?""?([^"";]+)", RegexOptions.IgnoreCase);
                    r.Attachment = fn.Success ? Uri.UnescapeDataString(fn.Groups[1].Value) : Path.GetFileName(resp.ResponseUri.AbsolutePath);
                    return r;
                }
                var cs = Regex.Match(resp.ContentType ?? "", @"charset=([\w-]+)", RegexOptions.IgnoreCase);
                Encoding enc = Encoding.UTF8;
                try
                {
                    if (cs.Success)
                    {
                        enc = Encoding.GetEncoding(cs.Groups[1].Value);
                    }
                }
                catch (ArgumentException)
                {
                }
                r.Text = enc.GetString(r.Body);
                return r;
            }
        }

        void Download(string url, Response r)
        {
            var item = new CfxDownloadItem { Url = url };
            var cb = new CfxBeforeDownloadCallback();
            DownloadHandler.Raise(new CfxOnBeforeDownloadEventArgs { Callback = cb, DownloadItem = item });
            if (cb.Path == null)
            {
                return;
            }
            string path = cb.Path;
            if (cb.ShowDialog)
            {
                path = (string)Invoke(new Func<string>(() =>
                {
                    using (var d = new SaveFileDialog { FileName = r.Attachment })
                    {
                        return d.ShowDialog() == DialogResult.OK ? d.FileName : null;
                    }
                }));
            }
            if (string.IsNullOrEmpty(path))
            {
                return;
            }
            File.WriteAllBytes(path, r.Body);
            Console.WriteLine("[cef] downloaded " + url + " to " + path);
            item.IsComplete = true;
            DownloadHandler.Raise(new CfxOnDownloadUpdatedEventArgs { Browser = Browser, DownloadItem = item });
        }

        static string Attr(string tag, string name)
        {
            var m = Regex.Match(tag, @"\b" + name + @"\s*=\s*(?:""([^""]*)""|'([^']*)'|([^\s>]+))", RegexOptions.IgnoreCase);
            return m.Success ? m.Groups[1].Value + m.Groups[2].Value + m.Groups[3].Value : null;
        }

        string Resolve(string url)
        {
            Uri u;
            return Url != null && Uri.TryCreate(Url, url, out u) ? u.ToString() : url;
        }

        internal void ScriptNavigate(string url)
        {
            LoadUrl(Resolve(url));
        }

        internal CfrV8Value ScriptOpen(string url)
        {
            var e = new CfxOnBeforePopupEventArgs { TargetUrl = Resolve(url), PopupFeatures = new CfxPopupFeatures(), TargetDisposition = CfxWindowOpenDisposition.NewForegroundTab };
            LifeSpanHandler.Raise(e);
            if (!e.Cancel)
            {
                Ui(() =>
                {
                    var f = new Form { Text = e.TargetUrl, Width = 800, Height = 600 };
                    var b = new ChromiumWebBrowser(e.TargetUrl) { Dock = DockStyle.Fill };
                    b.Browser.IsPopup = true;
                    f.Controls.Add(b);
                    f.Show();
                });
            }
            return new CfrV8Value(null);
        }

        internal CfrV8Value ScriptDialog(CfxJsDialogType type, string message)
        {
            var e = new CfxOnJsDialogEventArgs { DialogType = type, MessageText = message, Callback = new CfxJsDialogCallback() };
            JsDialogHandler.Raise(e);
            return new CfrV8Value(type == CfxJsDialogType.Confirm ? (object)e.Callback.Success : null);
        }

        internal void ShowText(string title, int width, int height, string text)
        {
            var f = new Form { Text = title, Width = width > 0 ? width : 800, Height = height > 0 ? height : 600 };
            f.Controls.Add(new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill, Text = Regex.Replace(text ?? "", "\r?\n", "\r\n") });
            f.Show();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Only the URL, the title and at most the first 4000 characters of page text are
            // painted. The ChromiumFX control shows Chromium's rendering of the page.
            TextRenderer.DrawText(e.Graphics, view, Font, ClientRectangle, Color.Black, TextFormatFlags.WordBreak | TextFormatFlags.Left | TextFormatFlags.Top);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Focus();
            base.OnMouseDown(e);
        }

        /// <summary>A right click offers the items the ContextMenuHandler leaves in the model.</summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button != MouseButtons.Right)
            {
                return;
            }
            var p = e.Location;
            Post(() =>
            {
                // The stub fills a fixed model itself before the handler sees it. In ChromiumFX
                // the handler receives the model that Chromium built for the clicked spot.
                var model = new CfxMenuModel();
                model.AddItem(100, "后退");
                model.AddItem(101, "前进");
                model.AddItem(103, "刷新");
                model.AddItem(113, "复制");
                model.AddItem(131, "打印");
                ContextMenuHandler.Raise(new CfxOnBeforeContextMenuEventArgs { Browser = Browser, Model = model });
                if (model.Items.Count == 0)
                {
                    return;
                }
                Ui(() =>
                {
                    menu = menu ?? new ContextMenuStrip();
                    menu.Items.Clear();
                    foreach (var item in model.Items)
                    {
                        int id = item.Key;
                        menu.Items.Add(item.Value, null, (s, a) => RunCommand(id));
                    }
                    menu.Show(this, p);
                });
            });
        }

        void RunCommand(int id)
        {
            switch (id)
            {
                case 100: Browser.GoBack(); break;
                case 101: Browser.GoForward(); break;
                case 103: Browser.Reload(); break;
                case 104: Browser.ReloadIgnoreCache(); break;
                default: Console.WriteLine("[cef] menu command " + id + " on " + Browser.MainFrame.Url); break;
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            uint mods = (uint)((e.Shift ? CfxEventFlags.ShiftDown : 0) | (e.Control ? CfxEventFlags.ControlDown : 0) | (e.Alt ? CfxEventFlags.AltDown : 0));
            var ev = new CfxKeyEvent { WindowsKeyCode = (int)e.KeyCode, Modifiers = mods };
            Post(() => KeyboardHandler.Raise(new CfxOnKeyEventEventArgs { Event = ev }));
        }
    }
}
