/*
 * Sends mail through SendEmailService to the local SMTP sink and checks what the sink wrote to
 * disk: sender, receivers, body, attachments and the failure path. Each test puts a fresh GUID in
 * its subject so that Received can find its own message in MailDir among mail left by other tests
 * or runs.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace BLL.Tests
{
    /// <summary>
    /// The test sender's mail host, smtp.sggl.test, is this machine (setup.sh maps it in /etc/hosts), where the
    /// SMTP sink of tests/smtp stores each message it receives in a folder of its own under MailDir.
    /// </summary>
    public class MailTests : WebTest
    {
        private const string MailDir = "/tmp/sggl-smtp";
        private const string Sender = "notice@sggl.test";

        private static string Received(string title)
        {
            // Single throws if no folder or more than one folder matches, so a message that never
            // arrived fails the test instead of returning null. Folders whose names start with a
            // dot are skipped and their subject file is never read.
            return Directory.GetDirectories(MailDir).Single(x => !Path.GetFileName(x).StartsWith(".") && File.ReadAllText(Path.Combine(x, "subject")) == title);
        }

        [Fact]
        public void MailGoesToEveryReceiverOfTheList()
        {
            string title = "通知 " + Guid.NewGuid();
            // The receiver list mixes a display-name entry with a bare address and has an empty
            // entry between the two semicolons; exactly two addresses are expected, in their given
            // order.
            Assert.True(SendEmailService.SendEmail(Sender, "张三 <zhang@site.test>;;li@site.test", title, "请查收通知。", null, "secret"));
            string mail = Received(title);
            Assert.Equal(Sender, File.ReadAllText(Path.Combine(mail, "from")));
            Assert.Equal(new[] { "zhang@site.test", "li@site.test" }, File.ReadAllLines(Path.Combine(mail, "to")));
            // TrimEnd drops any trailing line ends the sink writes after the body.
            Assert.Equal("请查收通知。", File.ReadAllText(Path.Combine(mail, "body")).TrimEnd());
            // A null attachment path still gives an attachments folder, but it stays empty.
            Assert.Empty(Directory.GetFiles(Path.Combine(mail, "attachments")));
        }

        [Fact]
        public void MailCarriesItsAttachment()
        {
            string title = "Report " + Guid.NewGuid();
            string file = Path.Combine(Web.Root, "report-" + Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllText(file, "焊口检测报告 1");
            Assert.True(SendEmailService.SendEmail(Sender, "zhang@site.test", title, "见附件", file, "secret"));
            string mail = Received(title);
            Assert.Equal("见附件", File.ReadAllText(Path.Combine(mail, "body")).TrimEnd());
            // The attachment keeps its file name and its exact bytes.
            Assert.Equal(File.ReadAllBytes(file), File.ReadAllBytes(Path.Combine(mail, "attachments", Path.GetFileName(file))));
        }

        [Fact]
        public void AFailedSendIsLoggedAndGivesFalse()
        {
            string log = Path.Combine(Funs.RootPath, "ErrLog.txt");
            // Only the text appended to the log after this point is searched, so entries from
            // earlier failures cannot satisfy the check.
            string before = File.Exists(log) ? File.ReadAllText(log) : "";
            string title = "Lost " + Guid.NewGuid();
            Assert.False(SendEmailService.SendEmail("notice@nohost.invalid", "zhang@site.test", title, "x", null, "secret"));
            Assert.Contains("SmtpException", File.ReadAllText(log).Substring(before.Length));
            Assert.DoesNotContain(Directory.GetDirectories(MailDir), x => File.Exists(Path.Combine(x, "subject")) && File.ReadAllText(Path.Combine(x, "subject")) == title);

            // A malformed receiver throws FormatException out of SendEmail, while an SMTP failure
            // is logged and returns false.
            Assert.Throws<FormatException>(() => SendEmailService.SendEmail(Sender, "not an address", title, "x", null, "secret"));
        }
    }
}
