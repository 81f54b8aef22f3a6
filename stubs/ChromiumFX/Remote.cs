// Stand-in for the ChromiumFX render-process proxies (Chromium.Remote*), its JavaScript binding objects
// (JSObject, JSFunction) and a tiny page-script subset, written from this project's callers only.
// Script: literal-argument calls to registered functions, location.href = '..', window.open('..'),
// alert('..') and confirm('..'). Every statement is written to stdout with the value it gave.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Chromium.Remote;
using Chromium.Remote.Event;

namespace Chromium.Remote
{
    public class CfrV8Value
    {
        internal readonly object Value;

        internal CfrV8Value(object value)
        {
            Value = value;
        }

        public static CfrV8Value CreateString(string value)
        {
            return new CfrV8Value(value);
        }

        public string StringValue
        {
            get { return Value is bool ? ((bool)Value ? "true" : "false") : Convert.ToString(Value, CultureInfo.InvariantCulture); }
        }

        public static implicit operator CfrV8Value(string value)
        {
            return new CfrV8Value(value);
        }
    }

    public class CfrV8Exception { }

    public class CfrFrame
    {
        internal string Name;
        internal string Url;
        internal string Source = "";
    }

    public class CfrDomNode
    {
        public string AsMarkup { get; internal set; }
    }

    public class CfrDomDocument
    {
        static readonly HashSet<string> voidTags = new HashSet<string> { "input", "img", "br", "hr", "meta", "link" };
        readonly string source;

        internal CfrDomDocument(string source)
        {
            this.source = source ?? "";
        }

        /// <summary>The element's outer HTML in the frame's source, or null.</summary>
        public CfrDomNode GetElementById(string id)
        {
            if (string.IsNullOrEmpty(id))
            {
                return null;
            }
            // The element is found by a regex over the raw source, and its markup is cut out by
            // counting open and close tags of the same name. ChromiumFX looks the id up in the
            // parsed DOM, so unbalanced or script-made markup can give other results.
            var start = Regex.Match(source, @"<([a-zA-Z][\w-]*)[^>]*\bid\s*=\s*[""']?" + Regex.Escape(id) + @"[""'\s/>]", RegexOptions.IgnoreCase);
            if (!start.Success)
            {
                return null;
            }
            string tag = start.Groups[1].Value;
            int open = source.IndexOf('>', start.Index);
            if (voidTags.Contains(tag.ToLower()) || source[open - 1] == '/')
            {
                return new CfrDomNode { AsMarkup = source.Substring(start.Index, open + 1 - start.Index) };
            }
            int depth = 0;
            var tags = new Regex(@"<(/?)" + tag + @"\b[^>]*>", RegexOptions.IgnoreCase);
            for (var m = tags.Match(source, start.Index); m.Success; m = m.NextMatch())
            {
                depth += m.Groups[1].Length == 0 ? 1 : -1;
                if (depth == 0)
                {
                    return new CfrDomNode { AsMarkup = source.Substring(start.Index, m.Index + m.Length - start.Index) };
                }
            }
            return new CfrDomNode { AsMarkup = source.Substring(start.Index) };
        }
    }

    /// <summary>The named iframes of the main page, each loaded from its src.</summary>
    public class CfrBrowser
    {
        internal volatile List<CfrFrame> Frames = new List<CfrFrame>();

        public List<string> GetFrameNames()
        {
            return Frames.ConvertAll(f => f.Name);
        }

        public CfrFrame GetFrame(string name)
        {
            return Frames.Find(f => f.Name == name);
        }
    }
}

namespace Chromium.Remote.Event
{
    public delegate void CfrV8HandlerExecuteEventHandler(object sender, CfrV8HandlerExecuteEventArgs e);

    public class CfrV8HandlerExecuteEventArgs : EventArgs
    {
        internal CfrV8Value ReturnValue;
        internal bool Ended;
        readonly CfrV8Value[] arguments;

        internal CfrV8HandlerExecuteEventArgs(CfrV8Value[] arguments)
        {
            this.arguments = arguments;
        }

        /// <summary>Remote values: like the render process's, readable only while the call runs.</summary>
        public CfrV8Value[] Arguments
        {
            get
            {
                if (Ended)
                {
                    throw new InvalidOperationException("The V8 call has returned; its arguments are gone.");
                }
                return arguments;
            }
        }

        public void SetReturnValue(CfrV8Value returnValue)
        {
            ReturnValue = returnValue;
        }

        public void SetReturnValue(bool returnValue)
        {
            ReturnValue = new CfrV8Value(returnValue);
        }
    }
}

namespace Chromium.WebBrowser.Event
{
    public class RemoteBrowserCreatedEventArgs : EventArgs { }
}

namespace Chromium.WebBrowser
{
    public class JSProperty
    {
        internal JSProperty(ChromiumWebBrowser browser)
        {
            Browser = browser;
        }

        public ChromiumWebBrowser Browser { get; private set; }
    }

    public class JSObject : JSProperty
    {
        readonly Dictionary<string, JSProperty> members = new Dictionary<string, JSProperty>();

        internal JSObject(ChromiumWebBrowser browser) : base(browser) { }

        public JSProperty this[string name]
        {
            get
            {
                lock (members)
                {
                    JSProperty p;
                    return members.TryGetValue(name, out p) ? p : null;
                }
            }
        }

        public JSObject AddObject(string name)
        {
            lock (members)
            {
                var o = this[name] as JSObject;
                if (o == null)
                {
                    members[name] = o = new JSObject(Browser);
                }
                return o;
            }
        }

        public JSFunction AddFunction(string name)
        {
            lock (members)
            {
                var f = new JSFunction(Browser);
                members[name] = f;
                return f;
            }
        }
    }

    public class JSFunction : JSProperty
    {
        internal JSFunction(ChromiumWebBrowser browser) : base(browser) { }

        public event CfrV8HandlerExecuteEventHandler Execute;

        internal CfrV8Value Invoke(CfrV8Value[] args)
        {
            var e = new CfrV8HandlerExecuteEventArgs(args);
            Execute?.Invoke(this, e);
            e.Ended = true;
            return e.ReturnValue ?? new CfrV8Value(null);
        }
    }

    /// <summary>The page-script subset, run statement by statement on the browser's worker.</summary>
    internal static class PageScript
    {
        static readonly Regex assign = new Regex(@"^(?:window\.)?location(?:\.href)?\s*=\s*(.+)$", RegexOptions.Singleline);
        static readonly Regex call = new Regex(@"^([A-Za-z_$][\w$]*(?:\s*\.\s*[A-Za-z_$][\w$]*)*)\s*\((.*)\)$", RegexOptions.Singleline);
        static readonly Regex word = new Regex(@"\G(-?\d+(?:\.\d+)?|true|false|null|undefined)(?![\w$.])");

        /// <summary>Runs every statement of code; returns the value of the last one (null when it was not run).</summary>
        public static CfrV8Value Run(ChromiumWebBrowser b, string code)
        {
            CfrV8Value last = null;
            // Only the statements PageScript understands take effect. Any other statement is
            // logged as not run and gives null, where V8 would run the full language. Calls reach
            // only functions added to GlobalObject, and only with literal arguments.
            foreach (var s in Statements(code ?? ""))
            {
                last = RunOne(b, s);
                string text = Regex.Replace(s, @"\s+", " ");
                text = text.Length > 200 ? text.Substring(0, 200) + "..." : text;
                Console.WriteLine("[js] " + text + (last == null ? "  (not run)" : " -> " + (last.Value == null ? "undefined" : last.StringValue)));
            }
            return last;
        }

        static CfrV8Value RunOne(ChromiumWebBrowser b, string s)
        {
            object v;
            List<object> args;
            var m = assign.Match(s);
            if (m.Success && TryLiteral(m.Groups[1].Value, out v) && v is string)
            {
                b.ScriptNavigate((string)v);
                return new CfrV8Value(v);
            }
            m = call.Match(s);
            if (m.Success && TryArgs(m.Groups[2].Value, out args))
            {
                string name = Regex.Replace(m.Groups[1].Value, @"\s", "");
                if (name.StartsWith("window."))
                {
                    name = name.Substring(7);
                }
                var values = args.ConvertAll(a => new CfrV8Value(a)).ToArray();
                switch (name)
                {
                    case "open":
                        return b.ScriptOpen(values.Length > 0 ? values[0].StringValue : "");
                    case "alert":
                        return b.ScriptDialog(CfxJsDialogType.Alert, values.Length > 0 ? values[0].StringValue : "");
                    case "confirm":
                        return b.ScriptDialog(CfxJsDialogType.Confirm, values.Length > 0 ? values[0].StringValue : "");
                }
                JSProperty p = b.GlobalObject;
                foreach (var part in name.Split('.'))
                {
                    p = (p as JSObject)?[part];
                }
                var f = p as JSFunction;
                return f == null ? null : f.Invoke(values);
            }
            return TryLiteral(s, out v) ? new CfrV8Value(v) : null;
        }

        /// <summary>Splits at ';' and line ends outside strings and brackets; comments are dropped.</summary>
        static IEnumerable<string> Statements(string code)
        {
            var sb = new StringBuilder();
            int depth = 0;
            char quote = '\0';
            for (int i = 0; i < code.Length; i++)
            {
                char c = code[i];
                if (quote != '\0')
                {
                    sb.Append(c);
                    if (c == '\\' && i + 1 < code.Length)
                    {
                        sb.Append(code[++i]);
                    }
                    else if (c == quote)
                    {
                        quote = '\0';
                    }
                    continue;
                }
                if (c == '/' && i + 1 < code.Length && (code[i + 1] == '/' || code[i + 1] == '*'))
                {
                    int end = code[i + 1] == '/' ? code.IndexOf('\n', i) : code.IndexOf("*/", i + 2);
                    i = end < 0 ? code.Length : (code[i + 1] == '/' ? end - 1 : end + 1);
                    continue;
                }
                if ((c == ';' || c == '\n') && depth <= 0)
                {
                    if (sb.ToString().Trim().Length > 0)
                    {
                        yield return sb.ToString().Trim();
                    }
                    sb.Clear();
                    continue;
                }
                if (c == '\'' || c == '"' || c == '`')
                {
                    quote = c;
                }
                else if ("([{".IndexOf(c) >= 0)
                {
                    depth++;
                }
                else if (")]}".IndexOf(c) >= 0)
                {
                    depth--;
                }
                sb.Append(c);
            }
            if (sb.ToString().Trim().Length > 0)
            {
                yield return sb.ToString().Trim();
            }
        }

        static bool TryLiteral(string s, out object v)
        {
            int i = 0;
            return ReadLiteral(s, ref i, out v) && s.Substring(i).Trim().Length == 0;
        }

        static bool TryArgs(string s, out List<object> args)
        {
            args = new List<object>();
            int i = 0;
            if (s.Trim().Length == 0)
            {
                return true;
            }
            while (true)
            {
                object v;
                if (!ReadLiteral(s, ref i, out v))
                {
                    return false;
                }
                args.Add(v);
                while (i < s.Length && char.IsWhiteSpace(s[i]))
                {
                    i++;
                }
                if (i == s.Length)
                {
                    return true;
                }
                if (s[i++] != ',')
                {
                    return false;
                }
            }
        }

        static bool ReadLiteral(string s, ref int i, out object v)
        {
            v = null;
            while (i < s.Length && char.IsWhiteSpace(s[i]))
            {
                i++;
            }
            if (i >= s.Length)
            {
                return false;
            }
            char q = s[i];
            if (q == '\'' || q == '"')
            {
                var sb = new StringBuilder();
                for (i++; i < s.Length && s[i] != q; i++)
                {
                    if (s[i] == '\\' && i + 1 < s.Length)
                    {
                        char e = s[++i];
                        if (e == 'u' && i + 4 < s.Length)
                        {
                            sb.Append((char)Convert.ToInt32(s.Substring(i + 1, 4), 16));
                            i += 4;
                        }
                        else
                        {
                            sb.Append(e == 'n' ? '\n' : e == 't' ? '\t' : e == 'r' ? '\r' : e);
                        }
                    }
                    else
                    {
                        sb.Append(s[i]);
                    }
                }
                if (i >= s.Length)
                {
                    return false;
                }
                i++;
                v = sb.ToString();
                return true;
            }
            var m = word.Match(s, i);
            if (!m.Success)
            {
                return false;
            }
            i += m.Length;
            string w = m.Value;
            v = w == "true" ? true : w == "false" ? false : w == "null" || w == "undefined" ? null : (object)double.Parse(w, CultureInfo.InvariantCulture);
            return true;
        }
    }
}
