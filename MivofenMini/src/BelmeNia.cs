/*
 * Defines the numbered message identifiers used by the program and an internal holder for a fixed
 * service key name string.
 */
using System;

namespace Mivofen.Mini
{
    /// <summary>
    /// Values run without gaps from 0 to 58 in declaration order, but the code in each name does
    /// not. For example, DKMS_10400 is 38 and DKMS_10450 is 39, so a value cannot be worked out
    /// from its name.
    /// </summary>
    public enum MsgId
    {
        /// <summary>
        /// Zero is default(MsgId), so an unassigned MsgId reads as None.
        /// </summary>
        None = 0,
        DKMS_10030 = 1,
        DKMS_10040 = 2,
        DKMS_10050 = 3,
        DKMS_10060 = 4,
        DKMS_10070 = 5,
        DKMS_10080 = 6,
        DKMS_10090 = 7,
        DKMS_10100 = 8,
        DKMS_10110 = 9,
        DKMS_10120 = 10,
        DKMS_10130 = 11,
        DKMS_10140 = 12,
        DKMS_10150 = 13,
        DKMS_10160 = 14,
        DKMS_10170 = 15,
        DKMS_10180 = 16,
        DKMS_10190 = 17,
        DKMS_10200 = 18,
        DKMS_10210 = 19,
        DKMS_10220 = 20,
        DKMS_10230 = 21,
        DKMS_10240 = 22,
        DKMS_10250 = 23,
        DKMS_10260 = 24,
        DKMS_10270 = 25,
        DKMS_10280 = 26,
        DKMS_10290 = 27,
        DKMS_10300 = 28,
        DKMS_10310 = 29,
        DKMS_10320 = 30,
        DKMS_10330 = 31,
        DKMS_10340 = 32,
        DKMS_10350 = 33,
        DKMS_10360 = 34,
        DKMS_10370 = 35,
        DKMS_10380 = 36,
        DKMS_10390 = 37,
        DKMS_10400 = 38,
        DKMS_10450 = 39,
        DKMS_20010 = 40,
        DKMS_20020 = 41,
        DKMS_20030 = 42,
        DKMS_20040 = 43,
        DKMS_20050 = 44,
        DKMS_20060 = 45,
        DKMS_20070 = 46,
        DKMS_20080 = 47,
        DKMS_20090 = 48,
        DKMS_20100 = 49,
        DKMS_20110 = 50,
        DKMS_20120 = 51,
        DKMS_20130 = 52,
        DKMS_20140 = 53,
        DKMS_20150 = 54,
        DKMS_20160 = 55,
        DKMS_20180 = 56,
        DKMS_20190 = 57,
        DKMS_20200 = 58,
    }
}

namespace Mivofen.Mini
{
    /// <summary>
    /// With no access modifier, this class is internal to its assembly.
    /// </summary>
    static class Statics
    {
        /// <summary>
        /// A const value is copied into every place that uses it when compiling.
        /// </summary>
        public const String ServiceKeyName = "SUBOP_BOP_MASTER_DATA";
    }
}
