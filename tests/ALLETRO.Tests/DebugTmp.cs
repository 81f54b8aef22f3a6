using System; using System.Configuration; using System.Reflection; using Xunit;
namespace ALLETRO.Tests {
[Collection("App")]
public class DebugTmp {
  [Fact] public void Show() {
    var f = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static);
    var sys = f == null ? null : f.GetValue(null);
    var a = ConfigurationManager.AppSettings;
    string fields = "";
    if (sys != null) foreach (var x in sys.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance| BindingFlags.Public)) fields += x.Name + ":" + x.GetValue(sys) + ",";
    throw new Exception("systype=" + (sys == null ? "null" : sys.GetType().FullName) + " fields=" + fields + " file=" + AppDomain.CurrentDomain.SetupInformation.ConfigurationFile + " count=" + a.Count + " entry=" + Assembly.GetEntryAssembly() + " base=" + AppDomain.CurrentDomain.BaseDirectory + " SERVERURL=" + Config.SERVERURL + " domain=" + AppDomain.CurrentDomain.FriendlyName);
  }
}}
