/*
 * Each test runs on a freshly constructed Frm_Main, because xUnit makes a new class instance per
 * test, and waits for its browser's first page. Tests then call the page's loc.* functions through
 * script and check the native result: the window colour and stored skin, the header labels, RSA,
 * DES and signing against a certificate, tokens that expire, cell descriptions and the daily log
 * file. Eval turns asynchronous script evaluation into a blocking call by polling a flag. Dispose
 * stops the window's timer and then disposes it.
 */
using System;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ALLETRO.Controls;
using ALLETRO.Domain;
using Chromium.Remote;
using Xunit;

namespace ALLETRO.Tests
{
    /// <summary>
    /// The helper library ABC.Tools as the program reaches it: page script calling the main window's
    /// native functions (skin, user info, RSA/DES/signing, tokens, cell descriptions, log).
    /// </summary>
    [Collection("App")]
    public class ToolsTests : IDisposable
    {
        readonly AppFixture app;
        readonly Frm_Main main;
        readonly CefBrowser browser;

        public ToolsTests(AppFixture app)
        {
            this.app = app;
            main = new Frm_Main();
            main.Show();
            // The browser is a private field of Frm_Main and is read through reflection.
            browser = (CefBrowser)typeof(Frm_Main).GetField("Browser", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main);
            Assert.True(app.WaitUntil(() => !browser.IsLoading && browser.Url != null, 10000));
        }

        public void Dispose()
        {
            // The timer is stopped before Dispose so that no tick runs against a disposed window.
            main.timer.Stop();
            main.Dispose();
        }

        T Field<T>(string name)
        {
            // Reads a private field of the window under test; it throws if the name does not
            // exist.
            return (T)typeof(Frm_Main).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main);
        }

        /// <summary>Runs page script in the main window's browser and returns its value as text.</summary>
        string Eval(string script)
        {
            string result = null;
            bool done = false;
            browser.EvaluateJavascript(script, (v, ex) =>
            {
                // A null value becomes null text; anything else is taken as its StringValue.
                result = v == null ? null : v.StringValue;
                done = true;
            });
            // Fails the test after 10 s rather than returning a stale or null result.
            Assert.True(app.WaitUntil(() => done, 10000));
            return result;
        }

        static X509Certificate2 Cert()
        {
            // Exportable keeps the private key usable for the decryption checks.
            return new X509Certificate2(Properties.Resources.tdps, "<cert-password>", X509KeyStorageFlags.Exportable);
        }

        [Fact]
        public void PageSetSkin_HexColourAppliedAndStored()
        {
            // "#3366CC" should become red 0x33, green 0x66 and blue 0xCC on the window, and be
            // stored as "3366CC" without the '#'.
            browser.ExecuteJavascript("loc.SetSkin('#3366CC')");
            Assert.True(app.WaitUntil(() => main.BackColor.ToArgb() == Color.FromArgb(0x33, 0x66, 0xCC).ToArgb(), 10000));
            Assert.Equal("3366CC", App.Get("", "skin", ""));

            // SetStyle re-applies the stored skin, so the same colour must survive it.
            main.SetStyle();
            Assert.Equal(Color.FromArgb(0x33, 0x66, 0xCC).ToArgb(), main.BackColor.ToArgb());
        }

        [Fact]
        public void PageSetUserInfo_NestedUserObjectFillsHeader()
        {
            try
            {
                // The page calls from the browser's thread; the header may only be changed on the window's own.
                Control.CheckForIllegalCrossThreadCalls = true;
                // The user object is nested under "ui", and the token comes from the top-level
                // "ut".
                Eval("loc.SetUserInfo('u1', '{\"ut\":\"tok-1\",\"ui\":{\"id\":\"u1\",\"nickname\":\"小艾\",\"vipLevel\":3,\"vipLevelName\":\"金牌\",\"level\":2,\"levelName\":\"会员\"}}')");
                Assert.Equal("u1", Vars.UID);
                Assert.Equal("tok-1", Vars.UserToken);
                Assert.True(app.WaitUntil(() => Field<DevComponents.DotNetBar.LabelX>("Lab_Nick").Text.Contains("小艾"), 5000));
                // The header joins vipLevel and vipLevelName with two spaces: 3 and 金牌 become "3
                // 金牌".
                Assert.Contains("3  金牌", Field<DevComponents.DotNetBar.LabelX>("Lab_VIP").Text);
                Assert.Equal("u1", main.GetUid());
            }
            finally
            {
                // Resets the global cross-thread check and the user state, so tests that run later
                // start logged out.
                Control.CheckForIllegalCrossThreadCalls = false;
                Frm_Load.ClearUserLoginInfo();
                Vars.UID = "";
                Vars.UserToken = "";
            }
            // After ClearUserLoginInfo, the window's GetUid is expected to report no user.
            Assert.Equal("", main.GetUid());
        }

        [Fact]
        public void PageRsaAndSign_ReadableWithCertificate()
        {
            using (X509Certificate2 cert = Cert())
            {
                // The text comes back as base64 of PKCS#1 v1.5 RSA encryption, readable with the
                // certificate's private key.
                string enc = Eval("loc.Rsa('u1;913100000000000001;tdps-tok')");
                byte[] plain = cert.GetRSAPrivateKey().Decrypt(Convert.FromBase64String(enc), RSAEncryptionPadding.Pkcs1);
                Assert.Equal("u1;913100000000000001;tdps-tok", Encoding.UTF8.GetString(plain));

                // A PKCS#1 v1.5 signature over SHA-1 of the UTF-8 bytes, checked with the
                // certificate's public key.
                string sign = Eval("loc.Sign('报表数据')");
                Assert.True(cert.GetRSAPublicKey().VerifyData(Encoding.UTF8.GetBytes("报表数据"), Convert.FromBase64String(sign),
                    HashAlgorithmName.SHA1, RSASignaturePadding.Pkcs1));

                // RsaExt takes the page's public key as hex modulus and exponent.
                RSAParameters pub = cert.GetRSAPublicKey().ExportParameters(false);
                // Hex without dashes, as BitConverter prints it in upper case. The common exponent
                // 65537 is the bytes 01 00 01 and so becomes "010001".
                string ext = Eval("loc.RsaExt('" + BitConverter.ToString(pub.Modulus).Replace("-", "") + "', '"
                    + BitConverter.ToString(pub.Exponent).Replace("-", "") + "', 'pwd123')");
                plain = cert.GetRSAPrivateKey().Decrypt(Convert.FromBase64String(ext), RSAEncryptionPadding.Pkcs1);
                Assert.Equal("pwd123", Encoding.UTF8.GetString(plain));
            }
        }

        [Fact]
        public void PageDes_DecryptsWithConfiguredKey()
        {
            string enc = Eval("loc.Des('{\"nsrsbh\":\"913100000000000001\"}')");
            // The DESKEY setting's ASCII bytes serve as both key and IV, so the setting must be
            // exactly 8 characters. The provider's defaults are CBC mode with PKCS7 padding.
            byte[] key = Encoding.ASCII.GetBytes(ConfigurationManager.AppSettings["DESKEY"]);
            using (var des = new DESCryptoServiceProvider())
            using (ICryptoTransform dec = des.CreateDecryptor(key, key))
            {
                byte[] data = Convert.FromBase64String(enc);
                Assert.Equal("{\"nsrsbh\":\"913100000000000001\"}", Encoding.UTF8.GetString(dec.TransformFinalBlock(data, 0, data.Length)));
            }
        }

        [Fact]
        public void PageDSToken_KeptUntilItsExpiryTime()
        {
            // Both times use the same text format the page passes in: one two hours ahead and one
            // a minute past.
            string later = DateTime.Now.AddHours(2).ToString("yyyy-MM-dd HH:mm:ss");
            string earlier = DateTime.Now.AddMinutes(-1).ToString("yyyy-MM-dd HH:mm:ss");
            Eval("loc.SetDSToken('u9', '913100000000000009', 'ds-live', '" + later + "')");
            Assert.Equal("ds-live", Eval("loc.GetDSToken('u9', '913100000000000009')"));

            // Storing the same uid and taxpayer number again replaces the live token, and an
            // expiry already past makes GetDSToken answer empty.
            Eval("loc.SetDSToken('u9', '913100000000000009', 'ds-old', '" + earlier + "')");
            Assert.True(string.IsNullOrEmpty(Eval("loc.GetDSToken('u9', '913100000000000009')")));
        }

        [Fact]
        public void PageGetCellDesc_AnswersFromResFolder_WriteLogAppendsToDailyLog()
        {
            // Loads the resource texts that GetCellDesc answers from.
            ABC.Tools.ResManager.Load();
            Assert.StartsWith("销售额", Eval("loc.GetCellDesc('10101', 'A1')"));
            // An unknown cell of a known table gives an empty string, not null.
            Assert.Equal("", Eval("loc.GetCellDesc('10101', 'ZZ')"));

            string mark = "page-log-" + Guid.NewGuid().ToString("N");
            Eval("loc.WriteLog('" + mark + "')");
            // The log goes to FileSavePath/log/ in a file named by today's date as yyyyMMdd.txt.
            string file = Path.Combine(ABCHelperFacade.FileSavePath, "log", DateTime.Now.ToString("yyyyMMdd") + ".txt");
            Assert.Contains(mark, File.ReadAllText(file));
        }
    }
}
