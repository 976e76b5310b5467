/*
 * Reads and writes a value reached by a dotted path, taking one segment at a time with reflection;
 * SetValue resolves all but the last segment with GetValue and then sets that segment.
 */
using System.Collections;

namespace Mivofen.Common.Utility
{
    /// <summary>
    /// プロパティパス（"Self.Code"、"Dependents.0.Name" のように '.' 区切り、数字はリストの添字）による値の取得と設定
    /// </summary>
    public static class ReflectionUtility
    {
        /// <summary>
        /// 値の取得。途中の値が null、または添字がリストの範囲外の場合は null を返す。
        /// </summary>
        /// <param name="obj">対象</param>
        /// <param name="propertyPath">プロパティパス</param>
        /// <returns>値</returns>
        public static object GetValue(object obj, string propertyPath)
        {
            foreach (var name in propertyPath.Split('.'))
            {
                if (obj == null)
                {
                    return null;
                }

                // A numeric segment is a list index only when the current value is an IList:
                // Dependents.3.Name takes Dependents, then item 3, then Name, and an index past
                // the end gives null instead of throwing.
                if (obj is IList list && int.TryParse(name, out int index))
                {
                    obj = index < list.Count ? list[index] : null;
                }
                else
                {
                    obj = obj.GetType().GetProperty(name).GetValue(obj, null);
                }
            }

            return obj;
        }

        /// <summary>
        /// 値の設定。途中のオブジェクトは作成しない。
        /// </summary>
        /// <param name="obj">対象</param>
        /// <param name="propertyPath">プロパティパス</param>
        /// <param name="value">値</param>
        public static void SetValue(object obj, string propertyPath, object value)
        {
            int pos = propertyPath.LastIndexOf('.');
            // A path without a dot has pos -1, so the target is obj itself and name is the whole
            // path.
            object target = pos < 0 ? obj : GetValue(obj, propertyPath.Substring(0, pos));
            string name = propertyPath.Substring(pos + 1);

            if (target is IList list && int.TryParse(name, out int index))
            {
                list[index] = value;
            }
            else
            {
                target.GetType().GetProperty(name).SetValue(target, value, null);
            }
        }
    }
}
