/*
 * Binds to a directory domain over LDAP with the given credentials and walks down its
 * organisational units along a slash-separated path. Both methods log any exception and return
 * null instead of throwing.
 */
using Model;
using System;
using System.DirectoryServices;

namespace BLL
{
    public class ADomainService
    {
        public static DirectoryEntry IsConnected(string domainName, string userName, string userPwd)
        {
            DirectoryEntry entry = new DirectoryEntry();
            try
            {
                entry.Path = string.Format("LDAP://{0}", domainName);
                entry.Username = userName;
                entry.Password = CommonService.Base64Decode(userPwd);
                // RefreshCache forces the bind, so bad credentials or an unreachable domain throw
                // here rather than on first use.
                entry.RefreshCache();

                return entry;
            }
            catch (Exception ex)
            {
                BLL.ErrLogInfo.WriteLog(ex.ToString());
                entry.Dispose();
                return null;
            }
        }

        public static DirectoryEntry IsExistOU(DirectoryEntry entry, string domainName, string domainOU)
        {
            DirectoryEntry result = entry;
            try
            {
                // For "example.com/Sales/East" with domainName "example", the first part is
                // skipped, OU=Sales is found under entry, then OU=East under it, and East is
                // returned. A path holding only the domain returns entry itself.
                string[] ous = domainOU.Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string ou in ous)
                {
                    if (!ou.Equals(domainName, StringComparison.OrdinalIgnoreCase) && !ou.Equals(domainName + ".com", StringComparison.OrdinalIgnoreCase))
                    {
                        // Children.Find throws when a name is missing, which sends the call to the
                        // catch and gives a null result.
                        entry = entry.Children.Find("OU=" + ou);
                        result = entry;
                    }
                }

                return result;
            }
            catch (Exception ex)
            {
                BLL.ErrLogInfo.WriteLog(ex.ToString());
                return null;
            }
        }
    }
}
