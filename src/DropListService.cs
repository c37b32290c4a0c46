/*
 * Builds the fixed option sets that pages bind to drop-down and search controls. Every method
 * allocates a new array or list on each call, so one caller can reorder or edit its result without
 * touching anyone else's. In each ListItem the first argument is the shown text and the second is
 * the value posted back. Search-field lists carry field names as values, while status and type
 * lists carry short codes. Only OrderTimeList computes its entries; every other method returns
 * literals.
 */
using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using Model;

namespace BLL
{
    public static class DropListService
    {
        /// <summary>
        /// The values are the strings True and False, so a selected value can be read back with
        /// bool.Parse.
        /// </summary>
        public static ListItem[] IsTrueOrFalseDrpList()
        {
            ListItem[] items = new ListItem[2];
            items[0] = new ListItem("是", "True");
            items[1] = new ListItem("否", "False");
            return items;
        }

        /// <summary>
        /// The values here are field names such as UnitCode rather than record codes, so the
        /// selected value says which field the entered text applies to. Every method below whose
        /// name ends in Search, SearchList or SearchItem follows the same pattern.
        /// </summary>
        public static ListItem[] UnitSearchList()
        {
            ListItem[] items = new ListItem[2];
            items[0] = new ListItem("单位代码", "UnitCode");
            items[1] = new ListItem("单位名称", "UnitName");
            return items;
        }
        /// <summary>
        /// Unit type codes run from 1 to 8. UnitTypeNotSubSearchList repeats codes 1 to 3 and
        /// UnitTypeSubSearchList repeats codes 4 to 8, with the same texts. Together the two
        /// subsets equal this list, so a change to any code or text must be made in all three.
        /// </summary>
        public static ListItem[] UnitTypeSearchList()
        {
            ListItem[] items = new ListItem[8];
            items[0] = new ListItem("业主", "1");
            items[1] = new ListItem("监理", "2");
            items[2] = new ListItem("总包", "3");
            items[3] = new ListItem("施工", "4");
            items[4] = new ListItem("质检", "5");
            items[5] = new ListItem("理化", "6");
            items[6] = new ListItem("热处理", "7");
            items[7] = new ListItem("检测", "8");
            return items;
        }

        /// <summary>
        /// 施工，质检，理化，热处理，检测
        /// </summary>
        /// <returns></returns>
        public static ListItem[] UnitTypeSubSearchList()
        {
            ListItem[] items = new ListItem[5];
            items[0] = new ListItem("施工", "4");
            items[1] = new ListItem("质检", "5");
            items[2] = new ListItem("理化", "6");
            items[3] = new ListItem("热处理", "7");
            items[4] = new ListItem("检测", "8");
            return items;
        }

        /// <summary>
        /// 业主，监理，总包
        /// </summary>
        public static ListItem[] UnitTypeNotSubSearchList()
        {
            ListItem[] items = new ListItem[3];
            items[0] = new ListItem("业主", "1");
            items[1] = new ListItem("监理", "2");
            items[2] = new ListItem("总包", "3");
            return items;
        }

        /// <summary>
        /// This list and PvCheckStatesList use the same codes, 1 to 4. Code 3 has a different label
        /// in each list, so the list a page binds decides how a stored 3 is shown.
        /// </summary>
        public static ListItem[] CheckStatesList()
        {
            ListItem[] items = new ListItem[4];
            items[0] = new ListItem("待检测 ", "1");
            items[1] = new ListItem("检测合格 ", "2");
            items[2] = new ListItem("待重检 ", "3");
            items[3] = new ListItem("待返修 ", "4");
            return items;
        }
        public static ListItem[] PvCheckStatesList()
        {
            ListItem[] items = new ListItem[4];
            items[0] = new ListItem("待检测", "1");
            items[1] = new ListItem("检测合格", "2");
            items[2] = new ListItem("待重拍", "3");
            items[3] = new ListItem("待返修", "4");
            return items;
        }

        /// <summary>
        /// Welded is code 1 and not welded is code 2. No entry uses 0, so 0 never matches an item.
        /// </summary>
        public static ListItem[] WeldedStatesList()
        {
            ListItem[] items = new ListItem[2];
            items[0] = new ListItem("已焊接", "1");
            items[1] = new ListItem("未焊接", "2");
            return items;
        }

        public static ListItem[] DepartSearchList()
        {
            ListItem[] items = new ListItem[2];
            items[0] = new ListItem("部门编号", "DepartCode");
            items[1] = new ListItem("部门名称", "DepartName");
            return items;
        }

        public static ListItem[] InstallationSearchList()
        {
            ListItem[] items = new ListItem[1];
            items[0] = new ListItem("装置名称", "InstallationName");
            return items;
        }
        /// <summary>
        /// Returns HandleStep objects instead of ListItems. Id and Name are both set to the grade
        /// text, so a control shows and posts the same string whichever property it binds as text
        /// or value. There are six grades in fixed order, from A级 through H级.
        /// </summary>
        public static List<HandleStep> CQMS_WBSControlPointList()
        {
            List<HandleStep> items = new List<HandleStep>();
            HandleStep handleStep = new HandleStep();
            handleStep.Id = "A级";
            handleStep.Name = "A级";
            items.Add(handleStep);

            handleStep = new HandleStep();
            handleStep.Id = "AH级";
            handleStep.Name = "AH级";
            items.Add(handleStep);

            handleStep = new HandleStep();
            handleStep.Id = "B级";
            handleStep.Name = "B级";
            items.Add(handleStep);

            handleStep = new HandleStep();
            handleStep.Id = "BH级";
            handleStep.Name = "BH级";
            items.Add(handleStep);

            handleStep = new HandleStep();
            handleStep.Id = "C级";
            handleStep.Name = "C级";
            items.Add(handleStep);

            handleStep = new HandleStep();
            handleStep.Id = "H级";
            handleStep.Name = "H级";
            items.Add(handleStep);

            return items;
        }
        /// <summary>
        /// Single-entry lists like this one still return an array, so they bind the same way as the
        /// longer lists.
        /// </summary>
        public static ListItem[] SearchList()
        {
            ListItem[] items = new ListItem[1];
            items[0] = new ListItem("区域编号", "WorkAreaCode");
            return items;
        }
        public static ListItem[] Resource_StandardSearchList()
        {
            ListItem[] items = new ListItem[3];
            items[0] = new ListItem("标准名称", "StandardName");
            items[1] = new ListItem("标准级别", "StandardGrade");
            items[2] = new ListItem("标准号", "StandardNo");
            return items;
        }
        public static ListItem[] Resource_LawRegulationSearchList()
        {
            ListItem[] items = new ListItem[1];
            items[0] = new ListItem("法律法规名称", "LawRegulationName");
            return items;
        }
        public static ListItem[] HJGL_ComponentsSearchItem() 
        {
            ListItem[] items = new ListItem[2];
            items[0] = new ListItem("组件代号", "COM_Code");
            items[1] = new ListItem("组件名称", "COM_Name");
            return items;
        }

        public static ListItem[] HJGL_ConsumablesSearchList()
        {
            ListItem[] items = new ListItem[1];
            items[0] = new ListItem("焊材代号", "ConsumablesCode");
            return items;
        }
        /// <summary>
        /// Code 1 is welding wire and code 2 is welding rod.
        /// </summary>
        public static ListItem[] HJGL_ConsumablesTypeList()
        {
            ListItem[] items = new ListItem[2];
            items[0] = new ListItem("焊丝", "1");
            items[1] = new ListItem("焊条", "2");
            return items;
        }
        public static ListItem[] HJGL_ControlSearchItem()
        {
            ListItem[] items = new ListItem[1];
            items[0] = new ListItem("公称直径", "BST_DN");
            return items;
        }
        public static ListItem[] HJGL_DetectionSearchItem()
        {
            ListItem[] items = new ListItem[2];
            items[0] = new ListItem("探伤比例代号", "NDTR_Code");
            items[1] = new ListItem("探伤比例名称", "NDTR_Name");
            return items;
        }

        public static ListItem[] HJGL_GrooveSearchItem()
        {
            ListItem[] items = new ListItem[2];
            items[0] = new ListItem("坡口代号", "JST_Code");
            items[1] = new ListItem("坡口名称", "JST_Name");
            return items;
        }

        public static ListItem[] HJGL_MaterialSearchItem()
        {
            ListItem[] items = new ListItem[3];
            items[0] = new ListItem("材质代号", "STE_Code");
            items[1] = new ListItem("材质名称", "STE_Name");
            items[2] = new ListItem("钢材类型", "STE_SteType");
            return items;
        }
        public static ListItem[] HJGL_MaterialNameSearchItem()
        {
            ListItem[] items = new ListItem[1];
            items[0] = new ListItem("材质名称", "STE_Name");
            return items;
        }
        /// <summary>
        /// The values are the short class codes such as FeⅠ, while the texts add a description. The
        /// last entry uses 其他 as both text and value, so selecting it posts that literal text
        /// rather than a code.
        /// </summary>
        public static ListItem[] HJGL_GetSteTypeList()
        {
            ListItem[] items = new ListItem[5];
            items[0] = new ListItem("低碳钢(FeⅠ)", "FeⅠ");
            items[1] = new ListItem("低合金钢(FeⅡ)", "FeⅡ");
            items[2] = new ListItem("Cr≥5%铬钼钢、铁素体钢、马氏体钢(FeⅢ)", "FeⅢ");
            items[3] = new ListItem("奥氏体钢、奥氏体与铁素体双相钢(FeⅣ)", "FeⅣ");
            items[4] = new ListItem("其他", "其他");
            return items;
        }

        public static ListItem[] HJGL_MediumSearchItem()
        {
            ListItem[] items = new ListItem[2];
            items[0] = new ListItem("介质代号", "SER_Code");
            items[1] = new ListItem("介质描述", "SER_Name");
            return items;
        }
        public static ListItem[] HJGL_PipingClassSearchItem()
        {
            ListItem[] items = new ListItem[2];
            items[0] = new ListItem("等级代号", "PipingClassCode");
            items[1] = new ListItem("等级名称", "PipingClassName");
            return items;
        }
        public static ListItem[] HJGL_PressureSearchItem()
        {
            ListItem[] items = new ListItem[2];
            items[0] = new ListItem("试压代号", "TPT_Code");
            items[1] = new ListItem("试压名称", "TPT_TypeName");
            return items;
        }

        public static ListItem[] HJGL_TestingSearchItem()
        {
            ListItem[] items = new ListItem[2];
            items[0] = new ListItem("探伤类型代号", "TestingCode");
            items[1] = new ListItem("探伤类型名称", "TestingType");
            return items;
        }
        public static ListItem[] HJGL_WeldingMethodSearchItem()
        {
            ListItem[] items = new ListItem[2];
            items[0] = new ListItem("焊法代码", "WME_Code");
            items[1] = new ListItem("焊法名称", "WME_Name");
            return items;
        }

        public static ListItem[] HJGL_WeldSearchItem()
        {
            ListItem[] items = new ListItem[2];
            items[0] = new ListItem("焊缝类型代号", "JOTY_Code");
            items[1] = new ListItem("焊缝类型名称", "JOTY_Name");
            return items;
        }

        /// <summary>
        /// Code 1 is a butt weld, code 2 a fillet weld and code 3 a branch connection weld.
        /// </summary>
        public static ListItem[] HJGL_DrpJOTY_GroupItem() 
        {
            ListItem[] items = new ListItem[3];
            items[0] = new ListItem("对接焊缝", "1");
            items[1] = new ListItem("角焊缝", "2");
            items[2] = new ListItem("支管连接焊缝", "3");
            return items;
        }

        /// <summary>
        /// Text and value are the same string for every entry, including the "/" entry, so the
        /// posted value is exactly what is shown.
        /// </summary>
        public static ListItem[] HJGL_PipeLineClassItem() 
        {
            ListItem[] items = new ListItem[8];
            items[0] = new ListItem("GA1", "GA1");
            items[1] = new ListItem("GA2", "GA2");
            items[2] = new ListItem("GC1", "GC1");
            items[3] = new ListItem("GC2", "GC2");
            items[4] = new ListItem("GC3", "GC3");
            items[5] = new ListItem("GCD", "GCD");
            items[6] = new ListItem("GD2", "GD2");
            items[7] = new ListItem("/", "/");
            return items;
        }

        /// <summary>
        /// Text and value are the Roman numeral characters themselves, not Latin letters.
        /// HJGL_Joty_LevelItem builds an identical list.
        /// </summary>
        public static ListItem[] HJGL_NDTClassItem() 
        {
            ListItem[] items = new ListItem[5];
            items[0] = new ListItem("Ⅰ", "Ⅰ");
            items[1] = new ListItem("Ⅱ", "Ⅱ");
            items[2] = new ListItem("Ⅲ", "Ⅲ");
            items[3] = new ListItem("Ⅳ", "Ⅳ");
            items[4] = new ListItem("Ⅴ", "Ⅴ");
            return items;
        }
        /// <summary>
        /// Each code has two digits. The first digit is 0 for the first round, 1 for the second and
        /// 2 for the third. The second digit is 1 for not reviewed and 2 for reviewed, and 00 means
        /// no commission. For example, a reviewed second commission is 12. HJGL_CheckFlagItem uses
        /// the same scheme for inspections.
        /// </summary>
        public static ListItem[] HJGL_TrustFlagItem() 
        {
            ListItem[] items = new ListItem[7];
            items[0] = new ListItem("未下委托", "00");
            items[1] = new ListItem("一次委托,未审核", "01");
            items[2] = new ListItem("一次委托,已审核", "02");
            items[3] = new ListItem("二次委托,未审核", "11");
            items[4] = new ListItem("二次委托,已审核", "12");
            items[5] = new ListItem("三次委托,未审核", "21");
            items[6] = new ListItem("三次委托,已审核", "22");
            return items;
        }

        public static ListItem[] HJGL_CheckFlagItem()
        {
            ListItem[] items = new ListItem[7];
            items[0] = new ListItem("未检测", "00");
            items[1] = new ListItem("一次检测,未审核", "01");
            items[2] = new ListItem("一次检测,已审核", "02");
            items[3] = new ListItem("二次检测,未审核", "11");
            items[4] = new ListItem("二次检测,已审核", "12");
            items[5] = new ListItem("三次检测,未审核", "21");
            items[6] = new ListItem("三次检测,已审核", "22");
            return items;
        }

        /// <summary>
        /// F is field installation and S is prefabrication.
        /// </summary>
        public static ListItem[] HJGL_WLO_CODEItem()
        {
            ListItem[] items = new ListItem[2];
            items[0] = new ListItem("现场安装", "F");
            items[1] = new ListItem("预制", "S");
            return items;
        }

        public static ListItem[] HJGL_JointAttributeItem()
        {
            ListItem[] items = new ListItem[2];
            items[0] = new ListItem("活动", "活动");
            items[1] = new ListItem("固定", "固定");
            return items;
        }
        /// <summary>
        /// Items are in display order, not code order: 100, then 102, then 101, then 104. No entry
        /// uses 103.
        /// </summary>
        public static ListItem[] HJGL_JointStatusItem()
        {
            ListItem[] items = new ListItem[4];
            items[0] = new ListItem("正常", "100");
            items[1] = new ListItem("扩透", "102");
            items[2] = new ListItem("点口", "101");
            items[3] = new ListItem("已切除", "104");
            return items;
        }
        /// <summary>
        /// 探伤设备
        /// </summary>
        /// <returns></returns>
        public static ListItem[] TestingEquipmentListItem()
        {
            // Codes 1 to 3 are just positions in this list; they are not derived from the
            // equipment names.
            ListItem[] items = new ListItem[3];
            items[0] = new ListItem("分Se75", "1");
            items[1] = new ListItem("lr192", "2");
            items[2] = new ListItem("射线机", "3");
            return items;
        }

        /// <summary>
        /// Eleven position codes: the six G codes, 1G to 6G, followed by the five F codes. Text and
        /// value are the same for each.
        /// </summary>
        public static ListItem[] HJGL_JOT_LocationItem() 
        {
            ListItem[] items = new ListItem[11];
            items[0] = new ListItem("1G", "1G");
            items[1] = new ListItem("2G", "2G");
            items[2] = new ListItem("3G", "3G");
            items[3] = new ListItem("4G", "4G");
            items[4] = new ListItem("5G", "5G");
            items[5] = new ListItem("6G", "6G");
            items[6] = new ListItem("1F", "1F");
            items[7] = new ListItem("2F", "2F");
            items[8] = new ListItem("2FR", "2FR");
            items[9] = new ListItem("4F", "4F");
            items[10] = new ListItem("5F", "5F");
            return items;
        }

        public static ListItem[] HJGL_Joty_LevelItem() 
        {
            ListItem[] items = new ListItem[5];
            items[0] = new ListItem("Ⅰ", "Ⅰ");
            items[1] = new ListItem("Ⅱ", "Ⅱ");
            items[2] = new ListItem("Ⅲ", "Ⅲ");
            items[3] = new ListItem("Ⅳ", "Ⅳ");
            items[4] = new ListItem("Ⅴ", "Ⅴ");
            return items;
        }

        /// <summary>
        /// Values 1 and 2 pick which of the two form titles is meant. The same two-value pattern is
        /// used by HJGL_Welder_PrintTypeItem and HJGL_TP_PrintListItem.
        /// </summary>
        public static ListItem[] HJGL_Pipe_OutListItem() 
        {
            ListItem[] items = new ListItem[2];
            items[0] = new ListItem("压力管道安装工程开工告知书压力管道特性表", "1");
            items[1] = new ListItem("压力管道安装基本情况及压力试验专项监检报告、泄漏性试验汇总表", "2");
            return items;
        }
        public static ListItem[] HJGL_Welder_PrintTypeItem()
        {
            ListItem[] items = new ListItem[2];
            items[0] = new ListItem("炼化公司", "1");
            items[1] = new ListItem("三带使用", "2");
            return items;
        }

        public static ListItem[] HJGL_TP_PrintListItem() 
        {
            ListItem[] items = new ListItem[2];
            items[0] = new ListItem("管道吹扫清洗检验记录", "1");
            items[1] = new ListItem("管道系统耐压试验条件确认与试验记录（一）", "2");
            return items;
        }

        /// <summary>
        /// Builds one-hour slot labels starting at 7:00, one per loop pass.
        /// </summary>
        public static ListItem[] OrderTimeList()
        {
            ListItem[] items = new ListItem[14];
            // Declared nullable so it can live outside the loop. The i == 0 branch assigns it
            // before any .Value is read.
            DateTime? StartTime =null;
            for (int i = 0; i < 14; ++i)
            {
                string orderName = "";
                if (i == 0)
                {
                    // Convert.ToDateTime gives the current date at 7:00. Only Hour and Minute are
                    // read later, so the date part has no effect.
                    StartTime = Convert.ToDateTime("7:00");
                }
                else
                {
                    // Each pass moves the start forward one hour, so pass 13 starts at 20:00.
                    StartTime = StartTime.Value.AddHours(1);
                }                
                // Hours are not padded but minutes always are. The first label is "7:00 - 8:00"
                // and the one from pass 13 is "20:00 - 21:00".
                orderName = StartTime.Value.Hour.ToString() + ":" + StartTime.Value.Minute.ToString("00") + " - " +
                               StartTime.Value.AddHours(1).Hour.ToString() + ":" + StartTime.Value.AddHours(1).Minute.ToString("00");

                // The label is also the value, so a stored selection is the full range text rather
                // than an index.
                items[i] = new ListItem(orderName, orderName);
            }
            return items;
        }


    }
}
