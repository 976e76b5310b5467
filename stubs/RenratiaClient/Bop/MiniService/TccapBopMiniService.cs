// Stand-in for the vendor client library (RenratiaClient): not the vendor's code.
// The business data server is a small working replacement: its data are files of the account's
// folder under the server's place (collections.xml, employees.xml, documents/, access.log).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using RenratiaClient.Bop.Common;
using RenratiaClient.Bop.Common.Data;
using RenratiaClient.Bop.MnCollection.Data;
using RenratiaClient.StandIn;

namespace RenratiaClient.Bop.MiniService
{
    /// <summary>
    /// Opens a business data server session for a signed-in user.
    /// </summary>
    public class TccapBopMiniUserAuthentication
    {
        private string url;

        /// <summary>The session token, or null when not logged in.</summary>
        public string AuthenticationInfo { get; private set; }

        public void Initialize(string url, string proxyAddress, string proxyUserId, string proxyPassword, string proxyDomain)
        {
            this.url = url;
        }

        /// <summary>
        /// Opens a session for the user of a live sign-in session with that login key; it ends with that one.
        /// </summary>
        /// <exception cref="TccapBopNotLoginException">not initialized, or no such sign-in session</exception>
        public void Login(string userKeyName, string loginKey)
        {
            var signIn = string.IsNullOrEmpty(this.url) ? null
                : StandInStore.Load<StandInSession>(StandInStore.SessionsPath).Find(s =>
                    s.Kind == StandInStore.CubeKind && s.UserKeyName == userKeyName && s.LoginKey == loginKey && s.Expires > DateTime.Now);
            if (signIn == null)
            {
                throw new TccapBopNotLoginException();
            }
            this.AuthenticationInfo = StandInStore.OpenSession(
                StandInStore.BopKind, signIn.GroupKeyName, signIn.UserKeyName, null, signIn.Expires).Token;
        }

        public bool IsLoggedIn()
        {
            return this.AuthenticationInfo != null;
        }

        public void Logout()
        {
            var token = this.AuthenticationInfo;
            this.AuthenticationInfo = null;
            StandInStore.CloseSession(token);
        }
    }

    /// <summary>
    /// Collections and employees of the signed-in account. Every call needs a live session
    /// (else TccapBopNotLoginException); an unknown collection or employee throws TccapBopDataNotFoundException.
    /// </summary>
    public class TccapBopMiniService
    {
        private readonly string url;
        private readonly string authInfo;

        public TccapBopMiniService(string url, string authInfo)
        {
            this.url = url;
            this.authInfo = authInfo;
        }

        #region 保存
        /// <summary>The account's folder; limit is the account's employee limit.</summary>
        private string Open(out int limit)
        {
            var session = string.IsNullOrEmpty(this.url) ? null : StandInStore.FindSession(this.authInfo, StandInStore.BopKind);
            if (session == null)
            {
                throw new TccapBopNotLoginException();
            }
            var account = StandInStore.Load<StandInAccount>(StandInStore.AccountsPath).Find(
                a => a.GroupKeyName == session.GroupKeyName && a.UserKeyName == session.UserKeyName);
            limit = account == null ? 0 : account.EmployeeLimit;
            return Path.Combine(this.url, session.GroupKeyName);
        }

        private string Open()
        {
            int limit;
            return this.Open(out limit);
        }

        private static List<TccapBopMncDataHeader> LoadCollections(string folder)
        {
            return StandInStore.Load<TccapBopMncDataHeader>(Path.Combine(folder, "collections.xml"));
        }

        /// <summary>The stored employees of the account (every collection), after checking the collection exists.</summary>
        private static List<StandInEmployee> LoadEmployees(string folder, string collectionKeyName)
        {
            if (!LoadCollections(folder).Exists(c => c.CollectionKeyName == collectionKeyName))
            {
                throw new TccapBopDataNotFoundException("収集データが見つかりません。");
            }
            return StandInStore.Load<StandInEmployee>(Path.Combine(folder, "employees.xml"));
        }

        private static void SaveEmployees(string folder, List<StandInEmployee> employees)
        {
            StandInStore.Save(Path.Combine(folder, "employees.xml"), employees);
        }

        private static StandInEmployee Find(List<StandInEmployee> employees, string collectionKeyName, string employeeKeyName)
        {
            var stored = employees.Find(e => e.CollectionKeyName == collectionKeyName && e.EmployeeKeyName == employeeKeyName);
            if (stored == null)
            {
                throw new TccapBopDataNotFoundException("収集対象者が見つかりません。");
            }
            return stored;
        }

        private static StandInEmployee NewEmployee(string collectionKeyName, TccapBopMncEmployee employee)
        {
            var now = DateTime.Now;
            return new StandInEmployee
            {
                CollectionKeyName = collectionKeyName,
                EmployeeKeyName = Guid.NewGuid().ToString("N"),
                DataEntryDate = now,
                DataUpdateDate = now,
                Employee = employee,
            };
        }

        private static string DocumentPath(string folder, string employeeKeyName, TccapBopMncDocumentType type)
        {
            return Path.Combine(folder, "documents", employeeKeyName + "_" + type + ".bin");
        }

        private static void DeleteDocuments(string folder, string employeeKeyName)
        {
            foreach (TccapBopMncDocumentType type in Enum.GetValues(typeof(TccapBopMncDocumentType)))
            {
                DeleteFile(DocumentPath(folder, employeeKeyName, type));
            }
        }

        private static void DeleteFile(string path)
        {
            if (File.Exists(path))
            {
                File.Delete(path);
            }
        }

        private static bool HasNumber(string number)
        {
            return !string.IsNullOrEmpty(number);
        }

        private static string RemoveWhiteSpace(string value)
        {
            return new string((value ?? string.Empty).Where(c => !char.IsWhiteSpace(c)).ToArray());
        }

        /// <summary>Same person: Code, Name without white space and BirthOfDate.</summary>
        private static bool IsSamePerson(TccapBopMncEmployeeSelf x, TccapBopMncEmployeeSelf y)
        {
            return (x.Code ?? string.Empty) == (y.Code ?? string.Empty) &&
                RemoveWhiteSpace(x.Name) == RemoveWhiteSpace(y.Name) &&
                x.BirthOfDate == y.BirthOfDate;
        }
        #endregion

        /// <summary>The account's collections.</summary>
        public List<TccapBopMncDataHeader> GetMncDataHeaderList()
        {
            return LoadCollections(this.Open());
        }

        /// <summary>One header per stored employee of the collection.</summary>
        public List<TccapBopMncEmployeeHeader> GetEmployeeHeaderList(string collectionKeyName)
        {
            return LoadEmployees(this.Open(), collectionKeyName)
                .Where(s => s.CollectionKeyName == collectionKeyName)
                .Select(s =>
                {
                    var e = s.Employee;
                    var self = e.Self ?? new TccapBopMncEmployeeSelf();
                    return new TccapBopMncEmployeeHeader
                    {
                        EmployeeKeyName = s.EmployeeKeyName,
                        Code = self.Code,
                        Name = self.Name,
                        TradeName = self.TradeName,
                        EMail = self.EMail,
                        ExistNationalIdentificationNumber = HasNumber(self.NationalIdentificationNumber) ||
                            (e.Spouse != null && HasNumber(e.Spouse.NationalIdentificationNumber)) ||
                            (e.Dependents != null && e.Dependents.Exists(d => d != null && HasNumber(d.NationalIdentificationNumber))),
                        DataEntryDate = s.DataEntryDate,
                        DataUpdateDate = s.DataUpdateDate,
                        Memo = self.Memo,
                        Status = e.Status,
                    };
                }).ToList();
        }

        /// <summary>Employees stored for the account; maxCount is the account's limit.</summary>
        public int GetEmployeeInfoCount(out int maxCount)
        {
            var folder = this.Open(out maxCount);
            return StandInStore.Load<StandInEmployee>(Path.Combine(folder, "employees.xml")).Count;
        }

        /// <summary>Stores a new employee and returns its key.</summary>
        /// <exception cref="TccapBopOverDataCountLimitException">the account already stores its limit</exception>
        public string AddEmployeeInfo(string collectionKeyName, TccapBopMncEmployee employee)
        {
            int limit;
            var folder = this.Open(out limit);
            var employees = LoadEmployees(folder, collectionKeyName);
            if (employees.Count >= limit)
            {
                throw new TccapBopOverDataCountLimitException();
            }
            var stored = NewEmployee(collectionKeyName, employee);
            employees.Add(stored);
            SaveEmployees(folder, employees);
            return stored.EmployeeKeyName;
        }

        public void SetEmployeeInfo(string collectionKeyName, string employeeKeyName, TccapBopMncEmployee employee)
        {
            var folder = this.Open();
            var employees = LoadEmployees(folder, collectionKeyName);
            var stored = Find(employees, collectionKeyName, employeeKeyName);
            stored.Employee = employee;
            stored.DataUpdateDate = DateTime.Now;
            SaveEmployees(folder, employees);
        }

        /// <summary>Deletes the employee and its documents.</summary>
        public void DeleteEmployeeInfo(string collectionKeyName, string employeeKeyName)
        {
            var folder = this.Open();
            var employees = LoadEmployees(folder, collectionKeyName);
            employees.Remove(Find(employees, collectionKeyName, employeeKeyName));
            SaveEmployees(folder, employees);
            DeleteDocuments(folder, employeeKeyName);
        }

        public TccapBopMncEmployee GetEmployeeInfo(string collectionKeyName, string employeeKeyName)
        {
            return Find(LoadEmployees(this.Open(), collectionKeyName), collectionKeyName, employeeKeyName).Employee;
        }

        /// <summary>The stored document of that type, or null when never stored.</summary>
        public byte[] GetEmployeeDocument(string collectionKeyName, string employeeKeyName, TccapBopMncDocumentType documentType)
        {
            var folder = this.Open();
            Find(LoadEmployees(folder, collectionKeyName), collectionKeyName, employeeKeyName);
            var path = DocumentPath(folder, employeeKeyName, documentType);
            return File.Exists(path) ? File.ReadAllBytes(path) : null;
        }

        /// <summary>Stores the document of that type (null removes it).</summary>
        public void SetEmployeeDocument(string collectionKeyName, string employeeKeyName, TccapBopMncDocumentType documentType, byte[] document)
        {
            var folder = this.Open();
            var employees = LoadEmployees(folder, collectionKeyName);
            Find(employees, collectionKeyName, employeeKeyName).DataUpdateDate = DateTime.Now;
            var path = DocumentPath(folder, employeeKeyName, documentType);
            if (document == null)
            {
                DeleteFile(path);
            }
            else
            {
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllBytes(path, document);
            }
            SaveEmployees(folder, employees);
        }

        /// <summary>The full records of the collection's employees.</summary>
        public List<TccapBopMncEmployee> ExportEmployeeInfo(string collectionKeyName)
        {
            return LoadEmployees(this.Open(), collectionKeyName)
                .Where(s => s.CollectionKeyName == collectionKeyName).Select(s => s.Employee).ToList();
        }

        /// <summary>Masters holding only Self of the collection's employees.</summary>
        public List<TccapBopMncEmployeeMaster> ExportEmployeeInfoSelfOnly(string collectionKeyName)
        {
            return this.ExportEmployeeInfo(collectionKeyName)
                .Select(e => new TccapBopMncEmployeeMaster { Self = e.Self }).ToList();
        }

        /// <summary>
        /// Adds the rows to the collection. A row matches a stored employee on Code, Name without white space and
        /// BirthOfDate: Skip keeps the stored one and reports the row KeyDuplicated, RemoveAndAdd replaces it;
        /// DeleteAndAdd first deletes every employee of the collection. Rows past the limit are reported CountOver.
        /// </summary>
        /// <returns>one item per failed row, DataIndex being its index in the list given</returns>
        public List<TccapBopImportErrorInfo> ImportEmployeeInfo(string collectionKeyName, List<TccapBopMncEmployee> employeeList,
            TccapBopMncEmpImportProcessingModeType processingMode)
        {
            int limit;
            var folder = this.Open(out limit);
            var employees = LoadEmployees(folder, collectionKeyName);
            var removed = new List<StandInEmployee>();
            if (processingMode == TccapBopMncEmpImportProcessingModeType.DeleteAndAdd)
            {
                removed.AddRange(employees.Where(s => s.CollectionKeyName == collectionKeyName));
                employees.RemoveAll(s => s.CollectionKeyName == collectionKeyName);
            }

            var errors = new List<TccapBopImportErrorInfo>();
            Action<int, TccapBopImportErrorType, string> fail = (index, category, detail) =>
                errors.Add(new TccapBopImportErrorInfo { DataIndex = index, ErrorCategory = category, ErrorDetail = detail });
            for (var i = 0; i < employeeList.Count; i++)
            {
                var row = employeeList[i];
                if (row == null || row.Self == null)
                {
                    fail(i, TccapBopImportErrorType.InvalidArgument, "収集対象者の情報がありません。");
                    continue;
                }
                var match = employees.Find(s => s.CollectionKeyName == collectionKeyName && IsSamePerson(s.Employee.Self, row.Self));
                if (match != null && processingMode == TccapBopMncEmpImportProcessingModeType.Skip)
                {
                    fail(i, TccapBopImportErrorType.KeyDuplicated, "同じ収集対象者が登録されています。");
                    continue;
                }
                if (match != null)
                {
                    employees.Remove(match);
                    removed.Add(match);
                }
                else if (employees.Count >= limit)
                {
                    fail(i, TccapBopImportErrorType.CountOver, "登録件数の上限を超えています。");
                    continue;
                }
                employees.Add(NewEmployee(collectionKeyName, row));
            }
            SaveEmployees(folder, employees);
            removed.ForEach(s => DeleteDocuments(folder, s.EmployeeKeyName));
            return errors;
        }

        /// <summary>Appends the whole record, with the time, to access.log of the account's folder.</summary>
        public void AddMncDataAccessLog(TccapBopNewMncDataAccessLog accessLog)
        {
            var folder = this.Open();
            var fields = typeof(TccapBopNewMncDataAccessLog).GetProperties()
                .Select(p => p.Name + "=" + Convert.ToString(p.GetValue(accessLog, null)).Replace("\r", "\\r").Replace("\n", "\\n"));
            Directory.CreateDirectory(folder);
            File.AppendAllText(Path.Combine(folder, "access.log"),
                DateTime.Now.ToString("yyyy-MM-dd'T'HH:mm:ss.fff") + "\t" + string.Join("\t", fields) + Environment.NewLine, Encoding.UTF8);
        }
    }
}
