/*
 * Converts between enum types by member name, so both types must define the same names; Enum.Parse
 * throws otherwise.
 */
using System;

namespace Mivofen.Common.Utility
{
    /// <summary>
    /// 共通ユーティリティ
    /// </summary>
    public static class DkCommonUtility
    {
        /// <summary>
        /// 列挙値を、同じ名前の別の列挙型の値に変換する。
        /// </summary>
        public static TTo ConvertEnum<TFrom, TTo>(TFrom value)
        {
            return (TTo)Enum.Parse(typeof(TTo), value.ToString());
        }
    }
}
