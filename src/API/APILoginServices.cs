/*
 * Checks an account and password first against system users and then against welders. On success
 * it returns a UserItem whose Type, "user" or "welder", tells which table the ID came from. On
 * failure only code is set to 0 with a message, and on success only data is set.
 */
using System;
using System.Linq;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Web;

namespace BLL.API
{
    public class APILoginServices
    {
        #region 账号密码登录
        /// <summary>
        /// 账号密码登录
        /// </summary>
        /// <param name="account"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public static Model.ResponeData login(string account, string password)
        {
            Model.ResponeData responeData = new Model.ResponeData();
            using (Model.SGGLDB db = new Model.SGGLDB(Funs.ConnString))
            {
                // Only users with IsPost true are searched. An account that belongs to a user
                // whose IsPost is not true falls through to the welder lookup.
                Model.Sys_User user = db.Sys_User.FirstOrDefault(x => x.Account == account && x.IsPost == true);
                if (user != null)
                {
                    // The input is passed through Sys_UserService.EncryptionPassword before
                    // comparing, so stored passwords must already be in that encrypted form.
                    if (user.Password == BLL.Sys_UserService.EncryptionPassword(password))
                    {
                        Model.UserItem data = new Model.UserItem();
                        data.ID = user.UserId;
                        data.Name = user.UserName;
                        data.Code = user.UserCode;
                        data.Type = "user";
                        responeData.data = data;
                    }
                    else
                    {
                        responeData.code = 0;
                        responeData.message = "密码错误";
                    }
                }
                else
                {
                    // A welder matches when WED_Code equals the account and LimitDate is either
                    // unset or not earlier than now.
                    Model.HJGL_BS_Welder welder = db.HJGL_BS_Welder.FirstOrDefault(x => x.WED_Code == account && (x.LimitDate == null || (x.LimitDate != null && x.LimitDate.Value >= DateTime.Now)));
                    if (welder != null)
                    {
                        // The password must be exactly six characters and form the end of the ID
                        // card number; for a card ending in 123456, "123456" is accepted. An empty
                        // password passes EndsWith but fails the length test.
                        if (welder.IdentityCard != null && password != null && welder.IdentityCard.EndsWith(password) && password.Length == 6)  // 身份证后六位
                        {
                            Model.UserItem data = new Model.UserItem();
                            data.ID = welder.WED_ID;
                            data.Name = welder.WED_Name;
                            data.Code = welder.WED_Code;
                            ///  身份证号
                            data.IdentityCard = welder.IdentityCard;
                            data.Type = "welder";
                            responeData.data = data;
                        }
                        else
                        {
                            responeData.code = 0;
                            responeData.message = "身份证后6未错误";
                        }
                    }
                    else
                    {
                        // Reached when no posted user and no welder within its limit date matches
                        // the account.
                        responeData.code = 0;
                        responeData.message = "账号或焊工号不存在";
                    }
                }
            }
            return responeData;
        }
        #endregion
    }
}
