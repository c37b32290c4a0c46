/*
 * Holds the string constant used as the current-user session key.
 */
namespace BLL
{
    public static class SessionName
    {
        /// <summary>
        /// 当前用户
        /// </summary>
        public const string CurrUser = "CurrUser";    
    }
}
