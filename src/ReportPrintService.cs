/*
 * Offers report print parameters as a ListItem array; callers receive null and must check for it.
 */
using System.Web.UI.WebControls;


namespace BLL
{
    public class ReportPrintService
    {

        /// <summary>
        /// 生成报表的打印参数
        /// </summary>
        public static ListItem[] PrintReport()
        {
            return null;
        }

    }
}
