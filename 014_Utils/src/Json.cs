using System;

namespace Utils
{
    /// <summary>
    /// Json对象
    /// </summary>
    public class Json
    {
        /// <summary>
        /// 将对象转化为json字符串
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static string toJson<T>(T obj)
        {
            if (obj == null){
                return "";
            }
            return CodeBetter.Json.Converter.Serialize(obj);
        }

        /// <summary>
        /// 将json字符串转化为对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="json"></param>
        /// <returns></returns>
        public static T fromJson<T>(string json)
        {
            return CodeBetter.Json.Converter.Deserialize<T>(json);
        }
    }
}
