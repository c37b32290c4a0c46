/*
 * Converts objects to and from JSON text with DataContractJsonSerializer, using UTF-8 in both
 * directions so a string produced by one method reads back with the other for the same T.
 */
using System.Linq;
using System.Text;
using System.Runtime.Serialization.Json;
using System.IO;

namespace RLSB
{
    public class JsonHelper
    {
        /// <summary>
        /// 将指定对象T序列化Json格式数据
        /// </summary>
        /// <typeparam name="T">指定类型T</typeparam>
        /// <param name="t">序列化对象</param>
        /// <returns>返回一个序列化后的字符串</returns>
        public static string JsonSerializer<T>(T t)
        {
            // The contract is built from typeof(T), not the runtime type, so T must be
            // serializable under data contract rules.
            DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(T));
            MemoryStream stream = new MemoryStream();
            ser.WriteObject(stream, t);
            string jsonString = Encoding.UTF8.GetString(stream.ToArray());
            stream.Close();
            return jsonString;
        }
        /// <summary>
        /// 将Json格式数据反序列化
        /// </summary>
        /// <typeparam name="T">指定类型T</typeparam>
        /// <param name="jsonString">要反序列化的字符串</param>
        /// <returns>反序列化得到的指定类型的对象</returns>
        public static T JsonDeserialize<T>(string jsonString)
        {
            DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(T));
            // A null jsonString throws in GetBytes before any parsing.
            MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(jsonString));
            return (T)ser.ReadObject(stream);
        }

    }
}
