/*
 * Converts between DkSex and TccapBopMncSexType in both directions. The argument type picks the
 * overload, and both overloads pass the work to DkCommonUtility.ConvertEnum with the type
 * arguments swapped.
 */
using Mivofen.Common.Utility;
using RenratiaClient.Bop.MnCollection.Data;

namespace Mivofen.Common.Data
{
    /// <summary>
    /// 性別の変換
    /// </summary>
    public static class DkSexExt
    {
        public static DkSex Convert(TccapBopMncSexType value)
        {
            return DkCommonUtility.ConvertEnum<TccapBopMncSexType, DkSex>(value);
        }

        public static TccapBopMncSexType Convert(DkSex value)
        {
            return DkCommonUtility.ConvertEnum<DkSex, TccapBopMncSexType>(value);
        }
    }
}
