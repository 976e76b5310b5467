// Stand-in for the vendor client library (RenratiaClient): not the vendor's code.
// The servers it stands in for keep their data in plain files of one folder on this machine.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using RenratiaClient.Bop.MnCollection.Data;
using RenratiaClient.Common;

namespace RenratiaClient.StandIn
{
    /// <summary>
    /// One account of the stand-in sign-in server (accounts.xml of the state folder).
    /// </summary>
    public class StandInAccount
    {
        public string ProductCode { get; set; }
        public string LoginId { get; set; }
        public string Password { get; set; }
        public string GroupKeyName { get; set; }
        public string GroupName { get; set; }
        public string GroupDisplayName { get; set; }
        public string UserKeyName { get; set; }
        public string UserName { get; set; }
        public string UserDisplayName { get; set; }
        /// <summary>Most employees the account may store.</summary>
        public int EmployeeLimit { get; set; }
    }

    /// <summary>
    /// One open session (sessions.xml): Kind is "cube" for the sign-in server, "bop" for the business data server.
    /// </summary>
    public class StandInSession
    {
        public string Token { get; set; }
        public string Kind { get; set; }
        public string GroupKeyName { get; set; }
        public string UserKeyName { get; set; }
        public string LoginKey { get; set; }
        public DateTime Expires { get; set; }
    }

    /// <summary>
    /// One stored employee of the business data server (employees.xml of the account's folder).
    /// </summary>
    public class StandInEmployee
    {
        public string CollectionKeyName { get; set; }
        public string EmployeeKeyName { get; set; }
        public DateTime? DataEntryDate { get; set; }
        public DateTime DataUpdateDate { get; set; }
        public TccapBopMncEmployee Employee { get; set; }
    }

    /// <summary>
    /// The state folder: appSettings "renratiaClubUrl", relative to the exe folder. Files are re-read on every call.
    /// </summary>
    internal static class StandInStore
    {
        public const string CubeKind = "cube";
        public const string BopKind = "bop";

        /// <summary>Minutes a session lasts from sign-in.</summary>
        public const int SessionMinutes = 60;

        public static string Folder
        {
            get
            {
                var setting = ConfigurationManager.AppSettings["renratiaClubUrl"];
                var folder = string.IsNullOrWhiteSpace(setting) ? null
                    : Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, setting));
                if (folder == null || !Directory.Exists(folder))
                {
                    throw new TccomException("ETCCAP_MINI_AUTH_SERVER_CONNECT_ERROR", "サーバに接続できません。");
                }
                return folder;
            }
        }

        public static string AccountsPath { get { return Path.Combine(Folder, "accounts.xml"); } }

        public static string SessionsPath { get { return Path.Combine(Folder, "sessions.xml"); } }

        /// <summary>The file's list, or an empty list when there is no file.</summary>
        public static List<T> Load<T>(string path)
        {
            if (!File.Exists(path))
            {
                return new List<T>();
            }
            using (var stream = new MemoryStream(File.ReadAllBytes(path)))
            {
                return (List<T>)new XmlSerializer(typeof(List<T>)).Deserialize(stream);
            }
        }

        public static void Save<T>(string path, List<T> list)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (var stream = new MemoryStream())
            {
                // Entitize keeps a CR of a text (as in CRLF) that reading XML would otherwise drop.
                using (var writer = XmlWriter.Create(stream, new XmlWriterSettings { Indent = true, NewLineHandling = NewLineHandling.Entitize }))
                {
                    new XmlSerializer(typeof(List<T>)).Serialize(writer, list);
                }
                File.WriteAllBytes(path, stream.ToArray());
            }
        }

        /// <summary>The live session of that token and kind, or null.</summary>
        public static StandInSession FindSession(string token, string kind)
        {
            return Load<StandInSession>(SessionsPath).Find(
                s => s.Token == token && s.Kind == kind && s.Expires > DateTime.Now);
        }

        /// <summary>Stores a new session (dropping ended ones) and returns it.</summary>
        public static StandInSession OpenSession(string kind, string groupKeyName, string userKeyName, string loginKey, DateTime expires)
        {
            var session = new StandInSession
            {
                Token = Guid.NewGuid().ToString("N"),
                Kind = kind,
                GroupKeyName = groupKeyName,
                UserKeyName = userKeyName,
                LoginKey = loginKey,
                Expires = expires,
            };
            var sessions = Load<StandInSession>(SessionsPath);
            sessions.RemoveAll(s => s.Expires <= DateTime.Now);
            sessions.Add(session);
            Save(SessionsPath, sessions);
            return session;
        }

        public static void CloseSession(string token)
        {
            var sessions = Load<StandInSession>(SessionsPath);
            if (sessions.RemoveAll(s => s.Token == token) > 0)
            {
                Save(SessionsPath, sessions);
            }
        }
    }
}
