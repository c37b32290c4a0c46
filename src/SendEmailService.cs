/*
 * Sends one plain-text mail with a UTF-8 subject and body to a semicolon-separated list of
 * receivers, optionally with a file attachment. The SMTP host is derived from the sender's domain,
 * and the sender address also serves as the login name. Send errors are logged and turned into a
 * false result.
 */
using System;
using System.Net.Mail;
using System.Text;

namespace BLL
{
    public class SendEmailService
    {
        /// <summary>
        /// 发送电子邮件
        /// </summary>
        /// <param name="sender">发送方，不含<>字符</param>
        /// <param name="receiver">接收方,以;号分隔,可包含显示名称</param>
        /// <param name="title">标题，注意不能过长</param>
        /// <param name="content">邮件内容</param>
        /// <param name="FulPath">附件文件全路径，可空</param>
        /// <param name="passWord">发送方邮箱密码，注意密码是否失效</param>
        public static bool SendEmail(string sender, string receiver, string title, string content, string FulPath, string passWord)
        {
            bool result = true;              //是否发送成功
            MailMessage msg = new MailMessage();
            string fromemail = sender;        //发送方Email
            MailAddress from = new MailAddress(fromemail);
            msg.SubjectEncoding = Encoding.UTF8;       //邮件标题编码    
            msg.BodyEncoding = Encoding.UTF8;        //邮件内容编码  
            string address = "";
            // The appended semicolon makes the last entry end in a separator; the empty pieces
            // this and doubled separators produce are skipped below.
            string[] rvs = (receiver + ";").Split(';');
            foreach (string rv in rvs)
            {
                if (rv != string.Empty)
                {
                    // Everything after the first '<' is kept and '>' becomes a space, so "Display
                    // <addr>" yields "addr "; without '<', IndexOf gives -1 and Substring(0) keeps
                    // the whole entry.
                    if (rv.IndexOf('<') > 0)
                    {
                        address = rv.Substring(rv.IndexOf('<') + 1).Replace('>', ' ');
                    }
                    else
                    {
                        address = rv.Substring(rv.IndexOf('<') + 1).Replace('>', ' ');
                    }
                    msg.To.Add(new MailAddress(address));    //接收方Email
                }
            }

            msg.From = from;          //发送方邮件地址
            msg.Subject = title;          //标题    
            msg.Body = content;          //内容    
            msg.IsBodyHtml = false;       //是否是HTML邮件
            //是否添加附件
            if (!string.IsNullOrEmpty(FulPath))
            {
                msg.Attachments.Add(new Attachment(FulPath));
                msg.DeliveryNotificationOptions = DeliveryNotificationOptions.OnSuccess;         //指定发送成功后回信
            }
            // The host is "smtp." plus the text after the last '@', e.g. user@host gives
            // smtp.host.
            SmtpClient client = new SmtpClient("smtp." + fromemail.Substring(fromemail.LastIndexOf("@") + 1));
            client.DeliveryMethod = SmtpDeliveryMethod.PickupDirectoryFromIis;        //指定发送方式    
            client.Timeout = 60000;      //置超时时间
            client.UseDefaultCredentials = false;         //不使用默认凭据
            client.Credentials = new System.Net.NetworkCredential(fromemail, passWord);    //邮箱用户名和密码
            // 以网络方式发送
            client.DeliveryMethod = SmtpDeliveryMethod.Network;        //指定发送方式    
            // Only Send is guarded; a malformed address or a missing attachment file throws
            // earlier and reaches the caller instead of returning false.
            try
            {
                client.Send(msg);         //发送邮件
            }
            catch (Exception ex)
            {
                ErrLogInfo.WriteLog(ex);
                result = false;
            }
            finally
            {
                msg.Dispose();
                client.Dispose();
            }
            return result;
        }
    }
}
