// Stand-in for the vendor client library (RenratiaClient): not the vendor's code.
using System;

namespace RenratiaClient.LoginInfo
{
    /// <summary>
    /// Whether a service can be used.
    /// </summary>
    public enum ServiceAvailabilityStatus
    {
        /// <summary>A trial right that covers today.</summary>
        TrialValid,
        /// <summary>The right for the service has ended.</summary>
        TrialValidTermTimeout,
        /// <summary>No right for the service.</summary>
        ServiceNoRight,
        /// <summary>The service is stopped.</summary>
        ServiceStop
    }

    /// <summary>Sign-in server session.</summary>
    public class TccapLifMiniLoginCubeServerInfo
    {
        public string AuthInfo { get; set; }
        public string Url { get; set; }
    }

    /// <summary>Signed-in user.</summary>
    public class TccapLifMiniLoginUserInfo
    {
        public string ProductCode { get; set; }
        public string ClubGroupKeyName { get; set; }
        public string ClubGroupName { get; set; }
        public string ClubGroupDisplayName { get; set; }
        public string UserName { get; set; }
        public string UserKeyName { get; set; }
        public string UserDisplayName { get; set; }
        public string LoginKey { get; set; }
        public string[] ServiceKeyNames { get; set; }
    }

    /// <summary>One service right.</summary>
    public class TccapLifMiniLoginAuthorityInfo
    {
        public TccapLifMiniLoginAuthorityInfo(string keyName, DateTime startDate, DateTime endDate)
        {
            this.KeyName = keyName;
            this.StartDate = startDate;
            this.EndDate = endDate;
        }

        public string KeyName { get; private set; }
        public DateTime StartDate { get; private set; }
        public DateTime EndDate { get; private set; }
    }

    /// <summary>The service rights.</summary>
    public class TccapLifMiniLoginServiceAuthInfo
    {
        public TccapLifMiniLoginAuthorityInfo[] AuthorityInfos { get; set; }
    }

    /// <summary>What sign-in gave.</summary>
    public class TccapLifMiniLoginInfo
    {
        public TccapLifMiniLoginCubeServerInfo CubeServerInfo { get; set; }
        public TccapLifMiniLoginUserInfo UserInfo { get; set; }
        public TccapLifMiniLoginServiceAuthInfo ServiceAuthInfo { get; set; }
    }

    /// <summary>Sign-in information and the checks on it.</summary>
    public class TccapLifLoginInfo
    {
        private readonly TccapLifMiniLoginInfo miniLoginInfo;

        public TccapLifLoginInfo(TccapLifMiniLoginInfo miniLoginInfo)
        {
            this.miniLoginInfo = miniLoginInfo;
        }

        public TccapLifCheckService GetCheckService()
        {
            var rights = this.miniLoginInfo.ServiceAuthInfo == null ? null : this.miniLoginInfo.ServiceAuthInfo.AuthorityInfos;
            return new TccapLifCheckService(rights ?? new TccapLifMiniLoginAuthorityInfo[0]);
        }
    }

    /// <summary>Checks the service rights against today.</summary>
    public class TccapLifCheckService
    {
        private readonly TccapLifMiniLoginAuthorityInfo[] rights;

        internal TccapLifCheckService(TccapLifMiniLoginAuthorityInfo[] rights)
        {
            this.rights = rights;
        }

        private static bool Covers(TccapLifMiniLoginAuthorityInfo right, DateTime today)
        {
            return right.StartDate.Date <= today && today <= right.EndDate.Date;
        }

        /// <summary>True when a right with that key covers today.</summary>
        public bool IsAvailableService(string keyName)
        {
            var today = DateTime.Today;
            return Array.Exists(this.rights, r => r.KeyName == keyName && Covers(r, today));
        }

        /// <summary>
        /// ServiceNoRight when there is no right for the key, TrialValidTermTimeout when none covers today,
        /// else TrialValid with the days left (counting today).
        /// </summary>
        public ServiceAvailabilityStatus IsAvailableTrialService(string keyName, out int restPeriod)
        {
            var today = DateTime.Today;
            restPeriod = 0;
            if (!Array.Exists(this.rights, r => r.KeyName == keyName))
            {
                return ServiceAvailabilityStatus.ServiceNoRight;
            }
            var right = Array.Find(this.rights, r => r.KeyName == keyName && Covers(r, today));
            if (right == null)
            {
                return ServiceAvailabilityStatus.TrialValidTermTimeout;
            }
            restPeriod = (right.EndDate.Date - today).Days + 1;
            return ServiceAvailabilityStatus.TrialValid;
        }
    }
}
