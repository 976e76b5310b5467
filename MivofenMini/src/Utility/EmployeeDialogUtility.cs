/*
 * Copies employee data field by field between the service types (TccapBopMnc…) and the editor
 * types (Dk…). Overloads of Convert pick the direction from the argument's static type. Every
 * converter returns null for null input, so a missing part stays missing on the other side. Sex
 * goes through DkSexExt.Convert, and the other fields are assigned as they are. Only the top-level
 * converter is one-way: it goes from service to editor and adds a key name and three byte arrays
 * that the service object does not carry.
 */
using System;
using System.Collections.Generic;
using RenratiaClient.Bop.MnCollection.Data;
using Mivofen.Common.Data;

namespace Mivofen.Mini.Utility
{
    /// <summary>
    /// 収集対象者情報のエディタ共通処理クラス
    /// </summary>
    internal static class EmployeeDialogUtility
    {
        /// <summary>
        /// データ変換
        /// </summary>
        /// <param name="value">エディタで使用するオブジェクト</param>
        public static DkEmployee Convert(String employeeKeyName, TccapBopMncEmployee value, Byte[] identityVerification1, Byte[] identityVerification2, Byte[] numberVerification)
        {
            // A null employee gives null even when document byte arrays are passed.
            if (value == null)
            {
                return null;
            }

            // The nested parts go through the overloads below, so a null Self, Spouse or
            // Dependents stays null. The key name and the three arrays are stored exactly as the
            // caller passed them.
            return new DkEmployee()
            {
                EmployeeKeyName = employeeKeyName,
                Status = value.Status,
                EntrySpouse = value.EntrySpouse,
                EntryDependents = value.EntryDependents,
                Self = Convert(value.Self),
                Spouse = Convert(value.Spouse),
                Dependents = Convert(value.Dependents),
                IdentityVerification1Document = identityVerification1,
                IdentityVerification2Document = identityVerification2,
                NumberVerificationDocument = numberVerification,
            };
        }

        /// <summary>
        /// データ変換
        /// </summary>
        /// <param name="value">エディタで使用するオブジェクト</param>
        public static DkEmployeeSelf Convert(TccapBopMncEmployeeSelf value)
        {
            if (value == null)
            {
                return null;
            }

            // Thirteen fields are copied. The reverse overload copies the same thirteen, so a
            // field added to only one direction is lost on a round trip.
            return new DkEmployeeSelf()
            {
                Code = value.Code,
                NationalIdentificationNumber = value.NationalIdentificationNumber,
                Name = value.Name,
                NameF = value.NameF,
                TradeName = value.TradeName,
                Sex = DkSexExt.Convert(value.Sex),
                BirthOfDate = value.BirthOfDate,
                Address = value.Address,
                EMail = value.EMail,
                Memo = value.Memo,
                CheckedInfo = value.CheckedInfo,
                BusinessType = value.BusinessType,
                PersonalType = value.PersonalType,
            };
        }

        /// <summary>
        /// データ変換
        /// </summary>
        /// <param name="value">サービスで使用するオブジェクト</param>
        public static TccapBopMncEmployeeSelf Convert(DkEmployeeSelf value)
        {
            if (value == null)
            {
                return null;
            }

            // This mirrors the overload above, with DkSexExt.Convert picked for the service's sex
            // type.
            return new TccapBopMncEmployeeSelf()
            {
                Code = value.Code,
                NationalIdentificationNumber = value.NationalIdentificationNumber,
                Name = value.Name,
                NameF = value.NameF,
                TradeName = value.TradeName,
                Sex = DkSexExt.Convert(value.Sex),
                BirthOfDate = value.BirthOfDate,
                Address = value.Address,
                EMail = value.EMail,
                Memo = value.Memo,
                CheckedInfo = value.CheckedInfo,
                BusinessType = value.BusinessType,
                PersonalType = value.PersonalType,
            };
        }

        /// <summary>
        /// データ変換
        /// </summary>
        /// <param name="value">エディタで使用するオブジェクト</param>
        public static DkEmployeeSpouse Convert(TccapBopMncEmployeeSpouse value)
        {
            if (value == null)
            {
                return null;
            }

            // The spouse carries only five fields, with no code, trade name, address or contact
            // data.
            return new DkEmployeeSpouse()
            {
                NationalIdentificationNumber = value.NationalIdentificationNumber,
                Name = value.Name,
                NameF = value.NameF,
                Sex = DkSexExt.Convert(value.Sex),
                BirthOfDate = value.BirthOfDate,
            };
        }

        /// <summary>
        /// データ変換
        /// </summary>
        /// <param name="value">サービスで使用するオブジェクト</param>
        public static TccapBopMncEmployeeSpouse Convert(DkEmployeeSpouse value)
        {
            if (value == null)
            {
                return null;
            }

            // This mirrors the spouse overload above, using the same five fields.
            return new TccapBopMncEmployeeSpouse()
            {
                NationalIdentificationNumber = value.NationalIdentificationNumber,
                Name = value.Name,
                NameF = value.NameF,
                Sex = DkSexExt.Convert(value.Sex),
                BirthOfDate = value.BirthOfDate,
            };
        }

        /// <summary>
        /// データ変換
        /// </summary>
        /// <param name="value">エディタで使用するオブジェクト</param>
        public static DkEmployeeDependent Convert(TccapBopMncEmployeeDependent value)
        {
            if (value == null)
            {
                return null;
            }

            // A dependent has the spouse's five fields plus Relationship, six in all.
            return new DkEmployeeDependent()
            {
                NationalIdentificationNumber = value.NationalIdentificationNumber,
                Name = value.Name,
                NameF = value.NameF,
                Sex = DkSexExt.Convert(value.Sex),
                BirthOfDate = value.BirthOfDate,
                Relationship = value.Relationship,
            };
        }

        /// <summary>
        /// データ変換
        /// </summary>
        /// <param name="value">サービスで使用するオブジェクト</param>
        public static TccapBopMncEmployeeDependent Convert(DkEmployeeDependent value)
        {
            if (value == null)
            {
                return null;
            }

            // This mirrors the dependent overload above, with the same six fields.
            return new TccapBopMncEmployeeDependent()
            {
                NationalIdentificationNumber = value.NationalIdentificationNumber,
                Name = value.Name,
                NameF = value.NameF,
                Sex = DkSexExt.Convert(value.Sex),
                BirthOfDate = value.BirthOfDate,
                Relationship = value.Relationship,
            };
        }

        /// <summary>
        /// データ変換
        /// </summary>
        /// <param name="valueList">エディタで使用するオブジェクト</param>
        public static List<DkEmployeeDependent> Convert(List<TccapBopMncEmployeeDependent> valueList)
        {
            // A null list stays null and an empty list gives an empty list, so "no dependents
            // list" and "no dependents" remain distinct.
            if (valueList == null)
            {
                return null;
            }

            List<DkEmployeeDependent> result = new List<DkEmployeeDependent>();
            // ForEach keeps the count and order. A null element becomes a null entry through the
            // element overload instead of being skipped.
            valueList.ForEach(value => { result.Add(Convert(value)); });

            return result;
        }

        /// <summary>
        /// データ変換
        /// </summary>
        /// <param name="valueList">サービスで使用するオブジェクト</param>
        public static List<TccapBopMncEmployeeDependent> Convert(List<DkEmployeeDependent> valueList)
        {
            if (valueList == null)
            {
                return null;
            }

            List<TccapBopMncEmployeeDependent> result = new List<TccapBopMncEmployeeDependent>();
            // This has the same count, order and null-element rule as the opposite direction
            // above.
            valueList.ForEach(value => { result.Add(Convert(value)); });

            return result;
        }
    }
}
