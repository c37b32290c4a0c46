/*
 * Offers the printable reports of Common_ReportPrintService as a ListItem array: each report's name is
 * the text and its template code the value, in the same order.
 */
using System.Linq;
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
            return Common_ReportPrintService.PrintReport().Select(x => new ListItem(x.Key, x.Value)).ToArray();
        }

    }
}
