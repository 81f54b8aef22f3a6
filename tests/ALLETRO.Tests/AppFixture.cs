using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.Configuration.Internal;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using AlletroServer;
using Xunit;

namespace ALLETRO.Tests
{
    [CollectionDefinition("App")]
    public class AppCollection : ICollectionFixture<AppFixture>
    {
    }

    /// <summary>
    /// The test process has no ALLETRO.exe.config of its own (and Mono's System.Web replaces the config
    /// system once HttpUtility is used), so ConfigurationManager is given one appSettings collection
    /// that tests can change; every other section comes from the config system it replaces.
    /// </summary>
    class TestConfigSystem : IInternalConfigSystem
    {
        public static readonly NameValueCollection AppSettings = new NameValueCollection();

        readonly IInternalConfigSystem inner;

        TestConfigSystem(IInternalConfigSystem inner)
        {
            this.inner = inner;
        }

        public static void Install()
        {
            // The first encoding call makes Mono's System.Web swap in its own config system; do it before.
            HttpUtility.UrlEncode("a b");
            FieldInfo field = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static)
                ?? typeof(ConfigurationManager).GetField("s_configSystem", BindingFlags.NonPublic | BindingFlags.Static);
            var current = (IInternalConfigSystem)field.GetValue(null);
            if (!(current is TestConfigSystem))
            {
                field.SetValue(null, new TestConfigSystem(current));
            }
        }

        public object GetSection(string configKey)
        {
            return configKey == "appSettings" ? AppSettings : inner.GetSection(configKey);
        }

        public void RefreshConfig(string sectionName)
        {
            inner.RefreshConfig(sectionName);
        }

        public bool SupportsUserConfig
        {
            get { return inner.SupportsUserConfig; }
        }
    }

    /// <summary>
    /// Starts the server stand-in on a free port, gives the test process the program's own settings
    /// (ALLETRO.exe.config) re-pointed at it with a temporary FileSavePath, and runs Frm_Load's start
    /// steps that prepare the local database, as the program does.
    /// </summary>
    public class AppFixture : IDisposable
    {
        public int Port { get; private set; }
        public string BaseUrl { get; private set; }
        public ServerHost Server { get; private set; }
        public string DataDir { get; private set; }

        public AppFixture()
        {
            ChromiumBrowser.ChromiumConfig.Init();
            Port = FreePort();
            BaseUrl = "http://127.0.0.1:" + Port + "/";
            Server = new ServerHost(Port);
            Server.Start();
            DataDir = Path.Combine(Path.GetTempPath(), "alletro-test-" + Guid.NewGuid().ToString("N"));

            var settings = new Dictionary<string, string>();
            var map = new ExeConfigurationFileMap { ExeConfigFilename = typeof(App).Assembly.Location + ".config" };
            var appConfig = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None).AppSettings.Settings;
            foreach (string key in appConfig.AllKeys)
            {
                settings[key] = appConfig[key].Value.Replace("http://127.0.0.1:8700/", BaseUrl);
            }
            settings["FileSavePath"] = DataDir;
            SetAppSettings(settings);
            RunStartSteps();
        }

        /// <summary>
        /// Sets appSettings of this test process (null removes a key). Config keeps its values
        /// until Config.ApplyNorm()/ApplySafe() runs.
        /// </summary>
        public static void SetAppSettings(IDictionary<string, string> values)
        {
            lock (TestConfigSystem.AppSettings)
            {
                TestConfigSystem.Install();
                foreach (var kv in values)
                {
                    TestConfigSystem.AppSettings.Remove(kv.Key);
                    if (kv.Value != null)
                    {
                        TestConfigSystem.AppSettings[kv.Key] = kv.Value;
                    }
                }
            }
        }

        /// <summary>
        /// The start steps of Frm_Load's worker that prepare settings and the database under
        /// FileSavePath, then fetch the access token from the server.
        /// </summary>
        public void RunStartSteps()
        {
            using (var load = new Frm_Load())
            {
                load.CheckSystem();
                Domain.ABCHelperFacade.CreatAppJsonDB();
                Call(load, "CreateDataBase");
                Call(load, "ApplyConfig");
                load.UpdateDataBase();
                load.SetSafeMode();
                Frm_Load.GenSessionId();
                Frm_Load.ClearUserLoginInfo();
                load.GetAccessToken();
            }
        }

        public static IEnumerable<Control> All(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control d in All(c))
                {
                    yield return d;
                }
            }
        }

        public static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(target, args);
        }

        /// <summary>
        /// Pumps the message loop until the condition holds or ms pass; returns the condition.
        /// </summary>
        public bool WaitUntil(Func<bool> condition, int ms = 10000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (!condition())
            {
                if (DateTime.Now > end)
                {
                    return false;
                }
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return true;
        }

        private static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        public void Dispose()
        {
            Server.Stop();
            try
            {
                Directory.Delete(DataDir, true);
            }
            catch (IOException)
            {
            }
        }
    }
}
