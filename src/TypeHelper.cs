/*
 * Turns a value, typically an enum member, into the text of its DescriptionAttribute, reached
 * through one shared TypeHelper instance.
 */
using System;
using System.Reflection;
using System.ComponentModel;

namespace Common
{
    public class TypeHelper
    {
        /// <summary>
        /// 单例
        /// </summary>
        private static TypeHelper _instance = new TypeHelper();

        /// <summary>
        /// 获取单例
        /// </summary>
        public static TypeHelper GetIns()
        {
            return _instance;
        }

        /// <summary>
        /// 获得枚举的描述
        /// </summary>
        /// <param name="en">枚举</param>
        public string GetDescription<T>(T en)
        {
            try
            {
                Type t = en.GetType();

                // Finds the member named by ToString, so TextAlignment.Center looks up the field
                // Center.
                MemberInfo[] mi = t.GetMember(en.ToString());

                // An undefined enum number has no member of that name and falls through to
                // ToString.
                if (mi != null && mi.Length > 0)
                {
                    // Only the member's own attributes are searched, and the first
                    // DescriptionAttribute wins.
                    object[] attrs = mi[0].GetCustomAttributes(typeof(DescriptionAttribute), false);

                    if (attrs != null && attrs.Length > 0)
                        return ((DescriptionAttribute)attrs[0]).Description;
                }

                return en.ToString();
            }
            catch (Exception)
            {
                // A null argument makes GetType throw, so it ends here as an empty string.
                return "";
            }
        }
    }
}
