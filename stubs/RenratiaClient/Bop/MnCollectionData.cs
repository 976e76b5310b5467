// Stand-in for the vendor client library (RenratiaClient): not the vendor's code.
using System;
using System.Collections.Generic;

namespace RenratiaClient.Bop.MnCollection.Data
{
    public enum TccapBopMncSexType
    {
        None,
        Male,
        Female
    }

    public enum TccapBopMncDocumentType
    {
        IdentificationFrontSide,
        IdentificationBackSide,
        ConfirmationOfIdentificationNumber
    }

    public enum TccapBopMncEmpImportProcessingModeType
    {
        Skip,
        RemoveAndAdd,
        DeleteAndAdd
    }

    /// <summary>
    /// A collection (period of gathering).
    /// </summary>
    public class TccapBopMncDataHeader
    {
        public string CollectionKeyName { get; set; }
        public string CollectionName { get; set; }
        public DateTime CollectionStartDate { get; set; }
        public DateTime CollectionEndDate { get; set; }
        public DateTime? UseEndDate { get; set; }
        public string RemarkBopCode { get; set; }
        public string RemarkBopName { get; set; }
        public DateTime? RemarkDate { get; set; }
        public string Remark { get; set; }
    }

    public class TccapBopMncEmployeeHeader
    {
        public string EmployeeKeyName { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public string TradeName { get; set; }
        public string EMail { get; set; }
        public bool ExistNationalIdentificationNumber { get; set; }
        public DateTime? DataEntryDate { get; set; }
        public DateTime DataUpdateDate { get; set; }
        public string Memo { get; set; }
        public string Status { get; set; }
    }

    public class TccapBopMncEmployeeSelf
    {
        public string Code { get; set; }
        public string NationalIdentificationNumber { get; set; }
        public string Name { get; set; }
        public string NameF { get; set; }
        public string TradeName { get; set; }
        public TccapBopMncSexType Sex { get; set; }
        public DateTime? BirthOfDate { get; set; }
        public string Address { get; set; }
        public string EMail { get; set; }
        public string Memo { get; set; }
        public bool CheckedInfo { get; set; }
        public string BusinessType { get; set; }
        public string PersonalType { get; set; }
    }

    public class TccapBopMncEmployeeSpouse
    {
        public string NationalIdentificationNumber { get; set; }
        public string Name { get; set; }
        public string NameF { get; set; }
        public TccapBopMncSexType Sex { get; set; }
        public DateTime? BirthOfDate { get; set; }
    }

    public class TccapBopMncEmployeeDependent
    {
        public string NationalIdentificationNumber { get; set; }
        public string Name { get; set; }
        public string NameF { get; set; }
        public TccapBopMncSexType Sex { get; set; }
        public DateTime? BirthOfDate { get; set; }
        public string Relationship { get; set; }
    }

    /// <summary>
    /// The person alone.
    /// </summary>
    public class TccapBopMncEmployeeMaster
    {
        public TccapBopMncEmployeeSelf Self { get; set; }
    }

    /// <summary>
    /// The full record: the person, the status, the spouse and the dependents.
    /// </summary>
    public class TccapBopMncEmployee : TccapBopMncEmployeeMaster
    {
        public string Status { get; set; }
        public bool EntrySpouse { get; set; }
        public bool EntryDependents { get; set; }
        public TccapBopMncEmployeeSpouse Spouse { get; set; }
        public List<TccapBopMncEmployeeDependent> Dependents { get; set; }
    }

    /// <summary>
    /// One entry of the access log.
    /// </summary>
    public class TccapBopNewMncDataAccessLog
    {
        public string ComputerName { get; set; }
        public string ProgramName { get; set; }
        public string CollectionName { get; set; }
        public DateTime CollectionStartDate { get; set; }
        public DateTime CollectionEndDate { get; set; }
        public DateTime? UseEndDate { get; set; }
        public string RemarkBopCode { get; set; }
        public string RemarkBopName { get; set; }
        public DateTime? RemarkDate { get; set; }
        public string Remark { get; set; }
        public string Operation { get; set; }
        public string Description { get; set; }
        public bool IsSecretDataAccess { get; set; }
    }
}
