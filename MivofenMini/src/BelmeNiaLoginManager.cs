/*
 * Keeps one login session for the whole process, spread over three remote services: an
 * authentication (cube) server, a business operator server and a file download server.
 * LoginExecute reads proxy settings from configuration and authenticates. It copies the returned
 * user and authority data into a shared login-info object, then logs in to the business operator
 * client and downloads a file into the startup folder. If any step throws, Logout undoes what was
 * set up and ignores its own errors. The other public methods read this shared state to check
 * services, change the password, check the session and build service clients.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Windows.Forms;
using RenratiaClient.Bop.MiniService;
using RenratiaClient.Common;
using RenratiaClient.FileDownload;
using RenratiaClient.LoginInfo;
using RenratiaClient.Mini.Authentication;
using Common = Mivofen.Common;
using Config = Mivofen.Mini.Config;

namespace Mivofen.Mini
{
    public class BelmeNiaLoginManager
    {
        /// <summary>
        /// データ出力サービスのキー名
        /// </summary>
        private const string MNC_PLANETEXT_EXPORT_SERVICE_KEYNAME = "SUBOP_MNC_PLANETEXT_EXPORT";

        /// <summary>
        /// Created on first access to Instance and reused after that, so every caller shares the
        /// same session fields below.
        /// </summary>
        private static BelmeNiaLoginManager instance;

        public static BelmeNiaLoginManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new BelmeNiaLoginManager();
                }
                return instance;
            }
        }

        /// <summary>
        /// Set to true only by IsAvailableService, when the master data service is not fully
        /// available but a trial is usable. Nothing but the constructor sets it back to false.
        /// </summary>
        public bool IsTrial
        {
            get;
            private set;
        }

        private readonly string ServerKeyName = "SRV_BUSINESS_OPERATOR";
        private readonly string DownloadServerKey = "SRV_GENERAL_DOWNLOAD";
        private readonly string ClientSystemKey = "club";
        /// <summary>
        /// 1024 * 256 = 262144, passed to the download manager as its transfer size.
        /// </summary>
        private readonly int TransferSize = (1024 * 256);
        private readonly string DownloadName = "DataKanri";

        /// <summary>
        /// Becomes true only as the last step of Login, after every earlier call has returned.
        /// Logout resets it to false.
        /// </summary>
        private bool loginState;
        private TccapMiniAuthentication miniAuthentication;
        private TccapLifMiniLoginInfo miniLoginInfo;
        private TccapBopMiniUserAuthentication bopMiniUserAuthentication;
        private string bopServerUrl;
        private string fdlServerUrl;

        private BelmeNiaLoginManager()
        {
            this.IsTrial = false;
            this.miniAuthentication = new TccapMiniAuthentication();
            this.miniLoginInfo = new TccapLifMiniLoginInfo();
            this.bopMiniUserAuthentication = new TccapBopMiniUserAuthentication();
        }

        public void IsAvailableService()
        {
            // The checks are built from miniLoginInfo, so the result depends on the authority data
            // that Login stored.
            var loginInfo = new TccapLifLoginInfo(this.miniLoginInfo);
            var checkService = loginInfo.GetCheckService();
            //MasterDataマスタデータ
            var keyName = "SUBOP_BOP_MASTER_DATA";

            if (!checkService.IsAvailableService(keyName))
            {
                // The remaining trial period is received but not used afterwards.
                var restPeriod = -1;
                var status =
                    checkService.IsAvailableTrialService(
                        keyName, out restPeriod);

                // Stopped or no-right statuses throw a not-available exception, and an expired
                // trial throws its own exception. Any other status falls through and puts the
                // session into trial mode.
                if (status == ServiceAvailabilityStatus.ServiceStop ||
                    status == ServiceAvailabilityStatus.ServiceNoRight)
                {
                    throw new BelmeNiaServiceNotAvailableException();
                }

                if (status == ServiceAvailabilityStatus.TrialValidTermTimeout)
                {
                    throw new BelmeNiaTrialValidTermTimeoutException();
                }
                this.IsTrial = true;
            }
        }

        public void LoginExecute(string productCode, string loginId, string password)
        {
            try
            {
                // On any exception, LogoutExecute tears down whatever part of the login succeeded.
                // The bare throw then rethrows the original exception with its stack trace.
                this.Login(productCode, loginId, password);
            }
            catch
            {
                this.LogoutExecute();
                throw;
            }
        }

        private void Login(string productCode, string loginId, string password)
        {
            // Proxy values default to empty strings. proxyDomain is never filled from
            // configuration, so it stays empty in every call below.
            var proxyAddress = string.Empty;
            var proxyUserId = string.Empty;
            var proxyPassword = string.Empty;
            var proxyDomain = string.Empty;

            var networkinfo = Config.BelmeNiaConfigManager.Instance.Config.NetworkInfo;

            // When Division is set, the proxy address is built from the configured host and port,
            // and the proxy credentials are used.
            if (networkinfo.Division)
            {
                var proxyInfo = new BelmeNiaProxyInfo(networkinfo.Proxy, networkinfo.Port);
                proxyAddress = proxyInfo.GetAddress();
                proxyUserId = networkinfo.UserId;
                proxyPassword = networkinfo.Password;
            }

            var groupKeyName = string.Empty;
            var groupName = string.Empty;
            var groupDispayName = string.Empty;
            var userKeyName = string.Empty;
            var userName = string.Empty;
            var userDispayName = string.Empty;
            var loginKey = string.Empty;
            TccapMiniAuthorityInfoList authorityInfoList = null;
            var authInfo = string.Empty;

            // Authenticates for the same service key that IsAvailableService checks. The out
            // values fill the variables declared above.
            this.miniAuthentication.Login(productCode,
                loginId,
                password,
                "SUBOP_BOP_MASTER_DATA",
                proxyAddress,
                proxyUserId,
                proxyPassword,
                proxyDomain,
                out groupKeyName,
                out groupName,
                out groupDispayName,
                out userKeyName,
                out userName,
                out userDispayName,
                out loginKey,
                out authorityInfoList,
                out authInfo);

            // キューブサーバ
            var cubeServerInfo = new TccapLifMiniLoginCubeServerInfo();
            cubeServerInfo.AuthInfo = authInfo;
            // Read from the renratiaClubUrl app setting. If that key is missing, this is null.
            cubeServerInfo.Url = ConfigurationManager.AppSettings["renratiaClubUrl"];

            // ユーザー
            var userInfo = new TccapLifMiniLoginUserInfo();
            userInfo.ProductCode = productCode;
            userInfo.ClubGroupKeyName = groupKeyName;
            userInfo.ClubGroupName = groupName;
            userInfo.ClubGroupDisplayName = groupDispayName;
            userInfo.UserName = userName;
            userInfo.UserKeyName = userKeyName;
            userInfo.UserDisplayName = userDispayName;
            userInfo.LoginKey = loginKey;
            // Service key names are collected in the same order as the authority list returned by
            // the server.
            var keyNames = new List<string>();
            for (var i = 0; i < authorityInfoList.Count; i++)
            {
                var authorityInfo = authorityInfoList[i];
                keyNames.Add(authorityInfo.KeyName);
            }
            userInfo.ServiceKeyNames = keyNames.ToArray();

            var serviceAuthInfo = new TccapLifMiniLoginServiceAuthInfo();
            // Same length as the authority list, filled position by position with each key name
            // and its start and end dates.
            serviceAuthInfo.AuthorityInfos = new TccapLifMiniLoginAuthorityInfo[authorityInfoList.Count];
            for (var i = 0; i < authorityInfoList.Count; i++)
            {
                var authorityInfo = authorityInfoList[i];
                serviceAuthInfo.AuthorityInfos[i] =
                    new TccapLifMiniLoginAuthorityInfo(
                        authorityInfo.KeyName,
                        authorityInfo.StartDate,
                        authorityInfo.EndDate);
            }

            // Storing CubeServerInfo is what lets Logout know the cube server must be logged out.
            this.miniLoginInfo.CubeServerInfo = cubeServerInfo;
            this.miniLoginInfo.UserInfo = userInfo;
            this.miniLoginInfo.ServiceAuthInfo = serviceAuthInfo;

            var tccomGenGeneral = new TccomGenGeneral();

            // タツジンBOPユーザー認証の初期化と利用開始宣言
            this.bopServerUrl = tccomGenGeneral.GetServerUrl(this.ServerKeyName, authInfo);
            this.bopMiniUserAuthentication.Initialize(
                this.bopServerUrl, proxyAddress, proxyUserId, proxyPassword, proxyDomain);
            this.bopMiniUserAuthentication.Login(userKeyName, loginKey);

            //ファイルダウンロード用旧データ購入から個人情報取得
            this.fdlServerUrl = tccomGenGeneral.GetServerUrl(this.DownloadServerKey, authInfo);
            // FileDownload swallows its own errors, so a failed download does not make the login
            // fail.
            this.FileDownload(userKeyName, loginKey, proxyAddress, proxyUserId, proxyPassword, proxyDomain);

            this.loginState = true;
        }

        public void LogoutExecute()
        {
            this.Logout();
        }

        private void Logout()
        {
            // Each teardown step has its own try block, so a failure logging out of one server
            // does not skip the other or the field resets.
            try
            {
                // ビジネスオペレータにログインしていれば、ビジネスオペレータのログアウト
                if (this.bopMiniUserAuthentication.IsLoggedIn())
                {
                    this.bopMiniUserAuthentication.Logout();
                }
            }
            catch
            { 
            }

            try
            {
                // キューブサーバにログインしていれば、キューブサーバをログアウト
                if (this.miniLoginInfo.CubeServerInfo != null)
                {
                    this.miniAuthentication.Logout(this.miniLoginInfo.CubeServerInfo.AuthInfo);
                    // Clearing it marks the cube server as logged out, so a second Logout call
                    // skips this step.
                    this.miniLoginInfo.CubeServerInfo = null;
                }
            }
            catch
            { 
            }

            // These resets run unconditionally, even when both logout calls failed.
            this.loginState = false;
            this.bopServerUrl = string.Empty;
            this.fdlServerUrl = string.Empty;
        }

        public void ChangePassword(string oldPassword, string newPassword)
        {
            // Needs CubeServerInfo; before login or after logout it is null and this call throws
            // NullReferenceException.
            this.miniAuthentication.ChangePassword(
                oldPassword, newPassword, this.miniLoginInfo.CubeServerInfo.AuthInfo);
        }

        public int CheckLogin()
        {
            int validity;
            TwcapMiniAuthenticationWebService.TimeoutType timeoutType;
            try
            {
                // A plain Exception signals that the business operator session is gone. The catch
                // below rethrows it unchanged.
                if (!bopMiniUserAuthentication.IsLoggedIn())
                {
                    throw new Exception();
                }
                // Only validity is returned to the caller. The timeout type is discarded.
                this.miniAuthentication.CheckLogin(out timeoutType, out validity, this.miniLoginInfo.CubeServerInfo.AuthInfo);
            }
            catch
            {
                throw;
            }
            return validity;
        }

        public bool IsLogin()
        {
            return this.loginState;
        }

        public TccapBopMiniService GetBopMiniService()
        {
            // Builds a new client on every call. After logout, bopServerUrl is empty.
            return new TccapBopMiniService(this.bopServerUrl, this.bopMiniUserAuthentication.AuthenticationInfo);
        }

        /// <summary>
        /// MNCプラネットコレクター向けデータ出力サービスが利用可能か確認する
        /// </summary>
        /// <returns>true:利用可能、false:利用不可</returns>
        public bool IsAvailableMncPlanetextExportService()
        {
            // Before any login, ServiceAuthInfo is null, so the result is false.
            if (this.miniLoginInfo.ServiceAuthInfo == null || this.miniLoginInfo.ServiceAuthInfo.AuthorityInfos == null)
            {
                return false;
            }
            // TACの権利情報に、MNCプラネットコレクター向けデータ出力サービスが存在するか
            return Array.Exists(
                this.miniLoginInfo.ServiceAuthInfo.AuthorityInfos,
                authorityInfo =>
                {
                    // Uses exact, case-sensitive string equality on the stored key names.
                    return authorityInfo.KeyName == MNC_PLANETEXT_EXPORT_SERVICE_KEYNAME;
                });
        }
        #region ファイルダウンロード
        /// <summary>
        /// ファイルダウンロード
        /// </summary>
        /// <param name="userKeyName">ユーザーキー名</param>
        /// <param name="loginKey">ログインキー</param>
        /// <param name="proxyAddress">プロキシアドレス</param>
        /// <param name="proxyUserId">プロキシユーザーID</param>
        /// <param name="proxyPassword">プロキシパスワード</param>
        /// <param name="proxyDomain">プロキシドメイン</param>
        private void FileDownload
            (string userKeyName, string loginKey,
             string proxyAddress, string proxyUserId, string proxyPassword, string proxyDomain)
        {
            try
            {
                var downloadManager = TcfdlDownloadManager.GetInstance();              
                // A proxy is used only when proxyAddress is not blank, which depends on the
                // Division setting read in Login.
                downloadManager.Initialize(!string.IsNullOrWhiteSpace(proxyAddress), proxyAddress, proxyUserId, proxyPassword, proxyDomain, this.TransferSize);
                // Logs in with the same user key and login key that were used for the business
                // operator login.
                downloadManager.Login(this.fdlServerUrl, DownloadName, ClientSystemKey, userKeyName, loginKey);
                // Writes the file into the application startup folder, replacing any existing
                // copy.
                downloadManager.DownloadFile(Common.Statics.PersonalInfoFileName, Path.Combine(Application.StartupPath, Common.Statics.PersonalInfoFileName), TcfdlOverWriteType.Overwrite);
            }
            catch
            {
            }
            finally
            {
                // Runs on success and on failure, so the download manager never stays logged in
                // after this method.
                TcfdlDownloadManager.GetInstance().Logout();
            }
        }
        #endregion
    }
}
