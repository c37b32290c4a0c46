/*
 * Builds a fixed catalogue of printable reports as a map from display name to a report code
 * string. The text before the underscore groups each report (welding system, welding consumables
 * management, welder management). A caller can list the names and pass on the matching code. A new
 * dictionary is built on every call, so a caller may change its copy without affecting other
 * callers.
 */
using System.Collections.Generic;

namespace BLL
{
    /// <summary>
    /// Holds no state; the catalogue exists only as the literals in PrintReport.
    /// </summary>
    public static class Common_ReportPrintService
    {
        /// <summary>
        /// 取得打印报表列表
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, string> PrintReport()
        {
            // Dictionary.Add throws ArgumentException on a repeated key, so each name must stay
            // unique or every call fails. The codes are not checked for uniqueness.
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("焊接系统_管道焊接工作记录", "1");
            dic.Add("焊接系统_管道焊接工作记录（新）1", "24");
            dic.Add("焊接系统_管道焊接工作记录（新）2", "25");
            dic.Add("焊接系统_返修管道焊接工作记录", "241");
            dic.Add("焊接系统_返修管道焊接工作记录（续）", "251");
            // The same title appears again under the welder management prefix with code 400. The
            // prefixes keep the two keys distinct, and each maps to its own code.
            dic.Add("焊接系统_合格焊工登记表", "7");
            dic.Add("焊接系统_项目管理部管道单线图附页", "38");
            dic.Add("焊接系统_项目管理部管道单线图附页（续）", "42");
            dic.Add("焊接系统_管道焊接接头热处理日委托单", "12");
            dic.Add("焊接系统_热处理委托单", "15");
            // Entries marked as new sit beside the older forms with their own codes instead of
            // replacing them, so both stay selectable.
            dic.Add("焊接系统_热处理委托单（新）", "500");
            dic.Add("焊接系统_管道焊接接头热处理报告(一个测温点)", "151");
            dic.Add("焊接系统_管道焊接接头热处理报告(二个测温点)", "152");
            dic.Add("焊接系统_管道焊接接头热处理报告(一和二个测温点)", "153");
            dic.Add("焊接系统_管道焊接接头热处理报告(二个以上测温点)", "154");
            dic.Add("焊接系统_管道焊接接头热处理报告(第二页)", "155");
            dic.Add("焊接系统_管道焊接接头热处理报告(新)", "52");
            dic.Add("焊接系统_管道焊接接头热处理报告（续）(新)", "53");
            
           

            dic.Add("焊接系统_硬度检测日委托单", "6");
            dic.Add("焊接系统_硬度试验委托单", "43");
            dic.Add("焊接系统_硬度检验报告（一）", "18");
            dic.Add("焊接系统_硬度检验报告（二）", "19");
            dic.Add("焊接系统_硬度检测报告（一）（新）", "23");
            dic.Add("焊接系统_硬度检测报告（二）（新）", "30");
            dic.Add("焊接系统_管线硬度检验报告（一）", "45");
            dic.Add("焊接系统_管线硬度检验报告（二）", "46");

            
            dic.Add("焊接系统_焊缝检测委托单", "4");
            dic.Add("焊接系统_管道焊口检测委托单", "99");
            dic.Add("焊接系统_返修焊缝检测委托单", "31");
            dic.Add("焊接系统_无损检测委托单(承包商)", "44");
            dic.Add("焊接系统_返修检测委托单(承包商)", "47");
            dic.Add("焊接系统_工程无损检测管理清单", "34");
            dic.Add("焊接系统_工程无损检测总委托单", "35");
            dic.Add("焊接系统_安装工程无损检测统计报表（周报）", "37");

            dic.Add("焊接系统_射线检测记录(一)", "100");
            dic.Add("焊接系统_射线检测记录(二)", "101");
            dic.Add("焊接系统_渗透检测记录（一）", "105");
            dic.Add("焊接系统_渗透检测记录（二）", "106");
            dic.Add("焊接系统_磁粉检测记录（一）", "110");
            dic.Add("焊接系统_磁粉检测记录（二）", "111");
            dic.Add("焊接系统_超声波检测记录（一）", "115");
            dic.Add("焊接系统_超声波检测记录（二）", "116");
            dic.Add("焊接系统_射线重检记录", "118");

            dic.Add("焊接系统_射线检测报告(一)", "201");
            dic.Add("焊接系统_射线检测报告（二）", "202");
            dic.Add("焊接系统_渗透检测报告(一)", "203");
            dic.Add("焊接系统_渗透检测报告（二）", "204");
            dic.Add("焊接系统_磁粉检测报告（一）", "205");
            dic.Add("焊接系统_磁粉检测报告（二）", "206");
            dic.Add("焊接系统_焊缝超声检测报告（一）", "207");
            dic.Add("焊接系统_焊缝超声检测报告（二）", "208");

            // These names differ from the reports above only by the trailing marker. Keys must be
            // matched character for character, including the mix of full-width and ASCII
            // parentheses.
            dic.Add("焊接系统_射线检测报告(一)新", "26");
            dic.Add("焊接系统_射线检测报告（二）新", "27");
            dic.Add("焊接系统_渗透检测报告(一)新", "28");
            dic.Add("焊接系统_渗透检测报告（二）新", "29");
            dic.Add("焊接系统_磁粉检测报告(一）新", "48");
            dic.Add("焊接系统_磁粉检测报告（二）新", "49");
            dic.Add("焊接系统_焊缝超声检测报告（一）新", "50");
            dic.Add("焊接系统_焊缝超声检测报告（二）新", "51");

            dic.Add("焊接系统_射线检测结果确认表", "41");
            dic.Add("焊接系统_管道焊接接头射线检测比例确认表（一）", "39");
            dic.Add("焊接系统_项目管理部焊接检测批报验统计表", "65");
            dic.Add("焊接系统_射线检测综合报告", "32");
            dic.Add("焊接系统_检测综合报告（除射线检测外）", "33");
            
            dic.Add("焊接系统_管道对接焊接接头报检检查记录", "22");
            dic.Add("焊接系统_管道对接焊接接头报检检查记录（新）", "54");
            dic.Add("焊接系统_工程无损检测重拍报表", "36");
            
            dic.Add("焊接系统_拍片一次合格率统计表", "40");
            dic.Add("焊接系统_管道系统耐压试验条件确认与试验记录", "21");
            dic.Add("焊接系统_管道吹扫清洗检验记录", "20");
            dic.Add("焊接系统_管道无损检测结果汇总表", "61");
            dic.Add("焊接系统_管道无损检测结果汇总表（续）", "62");
            dic.Add("焊接系统_管道无损检测结果汇总表-按批次", "610");
            dic.Add("焊接系统_管道无损检测结果汇总表-按批次（续）", "620");

            // The prefix changes here, yet the wire issue entry on the next line keeps the welding
            // system prefix, so grouping by prefix puts it with those reports.
            dic.Add("焊材管理_材料标签", "300");
            dic.Add("焊材管理_焊条发放回收记录表","301");
            dic.Add("焊接系统_焊丝发放纪录", "13");

            dic.Add("焊工管理_合格焊工登记表", "400");           
            dic.Add("焊工管理_持证焊工焊接合格率", "401");
            dic.Add("焊工管理_持证焊工焊接合格率月汇总表", "402");
            dic.Add("焊工管理_测试图片", "900");
            dic.Add("焊工管理_特种设备焊接操作人员焊绩记录表", "302");
            // The caller receives the only reference to this dictionary.
            return dic;
        }
    }
}
