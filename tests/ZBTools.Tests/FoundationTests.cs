/*
 * Tests three BLL helpers on their own. VersionHistory runs on an in-memory project, XSDValidate
 * on a schema and files written to a fresh folder, and Email.SendMail against a minimal SMTP peer.
 * The mail test starts ReceiveOne on a background task at a loopback port the system picks, sends
 * through it, then checks the recorded conversation.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using Xunit;
using ZBTools.BLL;
using ZBTools.Model;

namespace ZBTools.Tests
{
    public class FoundationTests
    {
        [Fact]
        public void VersionHistory_CreateHistory_StoresSnapshotAndRaisesVersion()
        {
            XmlDocument doc = new XmlDocument();
            // One display field plus a file list, so the snapshot can show that fields are kept
            // and file entries are not.
            doc.LoadXml("<?xml version=\"1.0\" encoding=\"utf-8\"?><lantenia guid=\"g\"><displayfield><item displayname=\"项目名称\" value=\"一号工程\" /></displayfield><file><item name=\"a.pdf\" /></file></lantenia>");
            VersionHistory history = new VersionHistory(doc);
            Assert.Equal(0, history.GetCurrentVersion());

            history.CreateHistory();

            Assert.Equal(1, history.GetCurrentVersion());
            Assert.Equal(1, history.GetHistoryCount());
            XmlDocument snapshot = new XmlDocument();
            snapshot.LoadXml(history.GetLastHistory());
            Assert.Equal("一号工程", snapshot.SelectSingleNode("lantenia/displayfield/item/@value").Value);
            // The snapshot leaves out lantenia/file and holds no lantenia/history node of its own.
            Assert.Null(snapshot.SelectSingleNode("lantenia/file"));
            Assert.Null(snapshot.SelectSingleNode("lantenia/history"));

            // Each call adds one snapshot and raises the version by one: after two calls, both are
            // 2.
            history.CreateHistory();
            Assert.Equal(2, history.GetCurrentVersion());
            Assert.Equal(2, history.GetHistoryCount());
        }

        [Fact]
        public void XSDValidate_ReportsSchemaErrors()
        {
            string dir = TestPaths.NewDir();
            string xsd = Path.Combine(dir, "s.xsd");
            // The schema requires an integer attribute n, so n="3" passes and n="x" fails.
            File.WriteAllText(xsd, "<xs:schema xmlns:xs=\"http://www.w3.org/2001/XMLSchema\"><xs:element name=\"root\"><xs:complexType><xs:attribute name=\"n\" type=\"xs:int\" use=\"required\" /></xs:complexType></xs:element></xs:schema>");
            string good = Path.Combine(dir, "good.xml");
            File.WriteAllText(good, "<root n=\"3\" />");
            string bad = Path.Combine(dir, "bad.xml");
            File.WriteAllText(bad, "<root n=\"x\" />");

            XSDValidate validate = new XSDValidate { xmlURL = good, xsdURL = xsd };
            Assert.Empty(validate.ECSValueValidation());

            validate.xmlURL = bad;
            // The single bad value is reported as exactly two messages by the validator.
            Assert.Equal(2, validate.ECSValueValidation().Count);

            validate.xmlURL = Path.Combine(dir, "missing.xml");
            // A missing XML file gives null, not an empty list, so callers must tell the two
            // apart.
            Assert.Null(validate.ECSValueValidation());
        }

        [Fact]
        public void Email_SendMail_ReachesSmtpListener()
        {
            // Port 0 lets the system choose a free port, which is read back from LocalEndpoint.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            Task<string> server = Task.Run(() => ReceiveOne(listener));

            string attachment = Path.Combine(TestPaths.NewDir(), "附件.txt");
            File.WriteAllText(attachment, "attached-content");
            SMTPSettingsModel settings = new SMTPSettingsModel { Host = "127.0.0.1", Port = port, Account = "from@example.com", Password = "pw" };

            string error;
            bool ok = Email.SendMail(settings, "to@example.com", "标题", "正文<BR >下一行", attachment, out error);
            // Waits up to 20 seconds. On timeout, data stays empty and the Contains checks fail
            // instead of the test hanging.
            string data = server.Wait(20000) ? server.Result : "";
            listener.Stop();

            Assert.True(ok, error);
            Assert.Equal("", error);
            Assert.Contains("RCPT TO:<to@example.com>", data);
            // The attachment travels base64-encoded in the message body.
            Assert.Contains(Convert.ToBase64String(Encoding.UTF8.GetBytes("attached-content")), data);

            // With the listener already stopped, a recipient that is not an address must still
            // give false and a non-empty error.
            ok = Email.SendMail(settings, "not an address", "t", "b", (string)null, out error);
            Assert.False(ok);
            Assert.NotEmpty(error);
        }

        // A minimal SMTP peer: answers each command and returns what the client sent.
        private static string ReceiveOne(TcpListener listener)
        {
            StringBuilder received = new StringBuilder();
            using (TcpClient client = listener.AcceptTcpClient())
            using (NetworkStream stream = client.GetStream())
            {
                // A client that falls silent makes ReadLine throw after 20 seconds instead of
                // blocking the test forever.
                stream.ReadTimeout = 20000;
                StreamReader reader = new StreamReader(stream, Encoding.ASCII);
                StreamWriter writer = new StreamWriter(stream, Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" };
                // The 220 greeting must come first, because the client waits for it before sending
                // EHLO.
                writer.WriteLine("220 localhost ready");
                bool inData = false;
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    received.AppendLine(line);
                    // Inside DATA, lines are only recorded until the lone "." ends the message,
                    // which is then acknowledged with 250.
                    if (inData)
                    {
                        if (line == ".") { inData = false; writer.WriteLine("250 queued"); }
                        continue;
                    }
                    string cmd = line.ToUpperInvariant();
                    if (cmd.StartsWith("EHLO")) writer.WriteLine("250 localhost");
                    else if (cmd.StartsWith("DATA")) { inData = true; writer.WriteLine("354 go on"); }
                    else if (cmd.StartsWith("QUIT")) { writer.WriteLine("221 bye"); break; }
                    else writer.WriteLine("250 ok");
                }
            }
            return received.ToString();
        }
    }
}
