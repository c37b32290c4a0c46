using System;
using System.DirectoryServices;
using System.IO;
using Xunit;

namespace BLL.Tests
{
    /// <summary>
    /// Against the directory of tests/ldap (slapd on this machine, started by setup.sh): the domain
    /// sggl.test with OU=Sales, OU=East under it, and the user aduser. Mono's provider needs the base
    /// DN in the path, after the domain's host name.
    /// </summary>
    public class DirectoryTests : WebTest
    {
        private const string Domain = "sggl.test/DC=sggl,DC=test";

        private const string User = "uid=aduser,ou=People,dc=sggl,dc=test";

        /// <summary>Runs the call and gives back what it added to the error log.</summary>
        private static string Logged(Action call)
        {
            string file = Path.Combine(Funs.RootPath, "ErrLog.txt");
            long before = File.Exists(file) ? new FileInfo(file).Length : 0;
            call();
            if (!File.Exists(file))
            {
                return "";
            }
            string text = File.ReadAllText(file);
            return text.Substring((int)Math.Min(before, text.Length));
        }

        [Fact]
        public void BindsWithTheBase64PasswordAndWalksDownTheOUs()
        {
            DirectoryEntry entry = null;
            Assert.Equal("", Logged(() => entry = ADomainService.IsConnected(Domain, User, CommonService.Base64Code("ad-Pass1"))));
            Assert.NotNull(entry);

            var east = ADomainService.IsExistOU(entry, "sggl.test", "sggl.test/Sales/East");
            Assert.Equal("ldap://sggl.test:389/OU=East,OU=Sales,DC=sggl,DC=test", east.Path);
            Assert.Equal("OU=East", east.Name);
            Assert.Equal("ldap://sggl.test:389/OU=Sales,DC=sggl,DC=test", ADomainService.IsExistOU(entry, "sggl", "sggl.com/Sales").Path);
            Assert.Same(entry, ADomainService.IsExistOU(entry, "sggl.test", "sggl.test"));
        }

        [Fact]
        public void AWrongPasswordOrAMissingOUGivesNullAndALogLine()
        {
            DirectoryEntry entry = null;
            Assert.Contains("Invalid Credentials", Logged(() => entry = ADomainService.IsConnected(Domain, User, CommonService.Base64Code("wrong"))));
            Assert.Null(entry);

            entry = ADomainService.IsConnected(Domain, User, CommonService.Base64Code("ad-Pass1"));
            DirectoryEntry ou = entry;
            Assert.NotEqual("", Logged(() => ou = ADomainService.IsExistOU(entry, "sggl.test", "sggl.test/Nowhere/East")));
            Assert.Null(ou);
            // Mono's Children.Find gives null for a missing name rather than throwing, so a missing
            // last OU comes back null without a log line.
            Assert.Null(ADomainService.IsExistOU(entry, "sggl.test", "sggl.test/Sales/Nowhere"));
        }
    }
}
