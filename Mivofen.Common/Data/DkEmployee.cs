/*
 * Plain data classes for one collected person as edited in the editor. They hold the person's own
 * record, an optional spouse, a list of dependents and three verification documents stored as byte
 * arrays. DkEmployeeDependent extends DkEmployeeSpouse, so a dependent has every spouse field plus
 * Relationship.
 */
using System;
using System.Collections.Generic;

namespace Mivofen.Common.Data
{
    /// <summary>
    /// 性別
    /// </summary>
    public enum DkSex
    {
        /// <summary>
        /// None is the zero value, so a new DkEmployeeSelf or DkEmployeeSpouse starts with Sex
        /// None.
        /// </summary>
        None,
        Male,
        Female
    }

    /// <summary>
    /// 収集対象者情報（エディタ用）
    /// </summary>
    public class DkEmployee
    {
        public string EmployeeKeyName { get; set; }
        public string Status { get; set; }
        /// <summary>
        /// EntrySpouse and EntryDependents are plain flags; nothing in these classes ties them to
        /// whether Spouse or Dependents is set.
        /// </summary>
        public bool EntrySpouse { get; set; }
        public bool EntryDependents { get; set; }
        public DkEmployeeSelf Self { get; set; }
        public DkEmployeeSpouse Spouse { get; set; }
        /// <summary>
        /// Dependents has no initializer, so it is null until assigned.
        /// </summary>
        public List<DkEmployeeDependent> Dependents { get; set; }
        /// <summary>身元確認書類（表）</summary>
        public byte[] IdentityVerification1Document { get; set; }
        /// <summary>身元確認書類（裏）</summary>
        public byte[] IdentityVerification2Document { get; set; }
        /// <summary>番号確認書類</summary>
        public byte[] NumberVerificationDocument { get; set; }
    }

    /// <summary>
    /// 本人
    /// </summary>
    public class DkEmployeeSelf
    {
        public string Code { get; set; }
        public string NationalIdentificationNumber { get; set; }
        public string Name { get; set; }
        public string NameF { get; set; }
        public string TradeName { get; set; }
        public DkSex Sex { get; set; }
        /// <summary>
        /// Nullable, so a record can have no birth date.
        /// </summary>
        public DateTime? BirthOfDate { get; set; }
        public string Address { get; set; }
        public string EMail { get; set; }
        public string Memo { get; set; }
        public bool CheckedInfo { get; set; }
        public string BusinessType { get; set; }
        public string PersonalType { get; set; }
    }

    /// <summary>
    /// 配偶者
    /// </summary>
    public class DkEmployeeSpouse
    {
        public string NationalIdentificationNumber { get; set; }
        public string Name { get; set; }
        public string NameF { get; set; }
        public DkSex Sex { get; set; }
        public DateTime? BirthOfDate { get; set; }
    }

    /// <summary>
    /// 扶養家族
    /// </summary>
    public class DkEmployeeDependent : DkEmployeeSpouse
    {
        public string Relationship { get; set; }
    }
}
