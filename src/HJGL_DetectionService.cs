/*
 * NDT rates (探伤比例) of the base data.
 */
using System.Linq;

namespace BLL
{
    public static class HJGL_DetectionService
    {
        /// <summary>
        /// 根据探伤比例Id获取探伤比例; null when there is none
        /// </summary>
        public static Model.HJGL_BS_NDTRate GetNDTRateByNDTRID(string ndtrId)
        {
            return Funs.DB.HJGL_BS_NDTRate.FirstOrDefault(x => x.NDTR_ID == ndtrId);
        }
    }
}
