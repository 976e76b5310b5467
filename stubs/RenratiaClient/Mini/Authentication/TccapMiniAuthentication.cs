// Stand-in for the vendor client library (RenratiaClient): not the vendor's code.
using System;
using System.Collections.Generic;
using RenratiaClient.Common;
using RenratiaClient.StandIn;

namespace RenratiaClient.Mini.Authentication
{
    /// <summary>
    /// Web service types of the sign-in server.
    /// </summary>
    public class TwcapMiniAuthenticationWebService
    {
        /// <summary>How a session ends: at a fixed time, or a time after the last use.</summary>
        public enum TimeoutType
        {
            Absolute,
            Sliding
        }
    }

    /// <summary>
    /// One bought service right of the account.
    /// </summary>
    public class TccapMiniAuthorityInfo
    {
        public TccapMiniAuthorityInfo(string keyName, DateTime startDate, DateTime endDate)
        {
            this.KeyName = keyName;
            this.StartDate = startDate;
            this.EndDate = endDate;
        }

        public string KeyName { get; private set; }
        public DateTime StartDate { get; private set; }
        public DateTime EndDate { get; private set; }
    }

    /// <summary>
    /// The account's service rights.
    /// </summary>
    public class TccapMiniAuthorityInfoList
    {
        private readonly List<TccapMiniAuthorityInfo> items;

        internal TccapMiniAuthorityInfoList(List<TccapMiniAuthorityInfo> items)
        {
            this.items = items;
        }

        public int Count { get { return this.items.Count; } }

        public TccapMiniAuthorityInfo this[int index] { get { return this.items[index]; } }
    }

    /// <summary>
    /// Sign-in server client. Accounts live in accounts.xml and sessions in sessions.xml of the state folder.
    /// The service rights are a purchase and trial check that stays in force: sign-in answers no right,
    /// whatever the state folder or a setting says. Only a test's own GrantServiceRightForTest call adds one.
    /// </summary>
    public class TccapMiniAuthentication
    {
        private static readonly object grantLock = new object();
        private static readonly List<TccapMiniAuthorityInfo> testGrants = new List<TccapMiniAuthorityInfo>();

        /// <summary>
        /// For tests only: later sign-ins of this process return this service right. Kept in memory, never stored.
        /// </summary>
        public static void GrantServiceRightForTest(string keyName, DateTime startDate, DateTime endDate)
        {
            lock (grantLock)
            {
                testGrants.Add(new TccapMiniAuthorityInfo(keyName, startDate, endDate));
            }
        }

        /// <summary>
        /// Signs in with P-code, login ID and password, opening a session of SessionMinutes.
        /// </summary>
        /// <exception cref="TccomException">ETWCC_GROUP_NOT_FOUND, ETWCC_USER_NOT_FOUND or ETWCC_INVALID_PASSWORD</exception>
        public void Login(string productCode, string loginId, string password, string serviceKeyName,
            string proxyAddress, string proxyUserId, string proxyPassword, string proxyDomain,
            out string groupKeyName, out string groupName, out string groupDisplayName,
            out string userKeyName, out string userName, out string userDisplayName,
            out string loginKey, out TccapMiniAuthorityInfoList authorityInfoList, out string authInfo)
        {
            var accounts = StandInStore.Load<StandInAccount>(StandInStore.AccountsPath);
            if (!accounts.Exists(a => a.ProductCode == productCode))
            {
                throw new TccomException("ETWCC_GROUP_NOT_FOUND", "Pコードが見つかりません。");
            }
            var account = accounts.Find(a => a.ProductCode == productCode && a.LoginId == loginId);
            if (account == null)
            {
                throw new TccomException("ETWCC_USER_NOT_FOUND", "ログインIDが見つかりません。");
            }
            if (account.Password != password)
            {
                throw new TccomException("ETWCC_INVALID_PASSWORD", "パスワードが正しくありません。");
            }

            loginKey = Guid.NewGuid().ToString("N");
            var session = StandInStore.OpenSession(StandInStore.CubeKind, account.GroupKeyName, account.UserKeyName,
                loginKey, DateTime.Now.AddMinutes(StandInStore.SessionMinutes));

            groupKeyName = account.GroupKeyName;
            groupName = account.GroupName;
            groupDisplayName = account.GroupDisplayName;
            userKeyName = account.UserKeyName;
            userName = account.UserName;
            userDisplayName = account.UserDisplayName;
            authInfo = session.Token;
            lock (grantLock)
            {
                authorityInfoList = new TccapMiniAuthorityInfoList(new List<TccapMiniAuthorityInfo>(testGrants));
            }
        }

        /// <summary>Ends the session.</summary>
        public void Logout(string authInfo)
        {
            StandInStore.CloseSession(authInfo);
        }

        /// <summary>
        /// Changes the signed-in account's password.
        /// </summary>
        /// <exception cref="TccomException">ETWCC_INVALID_PASSWORD when the old one is wrong, ETWCC_PASSWORD_NOT_CHANGED when the new equals the old</exception>
        public void ChangePassword(string oldPassword, string newPassword, string authInfo)
        {
            var session = GetSession(authInfo);
            var accounts = StandInStore.Load<StandInAccount>(StandInStore.AccountsPath);
            var account = accounts.Find(a => a.GroupKeyName == session.GroupKeyName && a.UserKeyName == session.UserKeyName);
            if (account == null)
            {
                throw new TccomException("ETWCC_USER_NOT_FOUND", "ユーザーが見つかりません。");
            }
            if (account.Password != oldPassword)
            {
                throw new TccomException("ETWCC_INVALID_PASSWORD", "パスワードが正しくありません。");
            }
            if (newPassword == oldPassword)
            {
                throw new TccomException("ETWCC_PASSWORD_NOT_CHANGED", "パスワードが変更されていません。");
            }
            account.Password = newPassword;
            StandInStore.Save(StandInStore.AccountsPath, accounts);
        }

        /// <summary>
        /// Whole minutes left of the session; an ended or unknown session throws.
        /// </summary>
        public void CheckLogin(out TwcapMiniAuthenticationWebService.TimeoutType timeoutType, out int validity, string authInfo)
        {
            var session = GetSession(authInfo);
            timeoutType = TwcapMiniAuthenticationWebService.TimeoutType.Absolute;
            validity = (int)(session.Expires - DateTime.Now).TotalMinutes;
        }

        private static StandInSession GetSession(string authInfo)
        {
            var session = StandInStore.FindSession(authInfo, StandInStore.CubeKind);
            if (session == null)
            {
                throw new TccomException("ETWCC_NOT_LOGIN", "ログインしていません。");
            }
            return session;
        }
    }
}
