/*
 * Welding consumables (filler metal and wire) of the base data.
 */
using System.Linq;

namespace BLL
{
    public static class HJGL_ConsumablesService
    {
        /// <summary>
        /// 根据焊材Id获取焊材; null when there is none
        /// </summary>
        public static Model.HJGL_BS_WeldMaterial getConsumablesByConsumablesId(string consumablesId)
        {
            return Funs.DB.HJGL_BS_WeldMaterial.FirstOrDefault(x => x.WMT_ID == consumablesId);
        }
    }
}
