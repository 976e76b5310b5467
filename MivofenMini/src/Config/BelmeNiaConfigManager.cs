/*
 * Loads and saves the application's settings as XML in BelmeNia.config, inside a data folder under
 * the executable's directory. The folder's relative path comes from the dataFolderPath app
 * setting. One lazily created instance holds the deserialized BelmeNiaConfigData. Read replaces it
 * from disk, fills a missing Print section, decrypts six login and network fields, and checks
 * version, Code and window state; on any exception it falls back to defaults. Write encrypts those
 * fields with a fresh random key, keeps that key protected in Code, serializes, and then decrypts
 * again. Config stays null until Read has run, so Read must come before Write or any use of
 * Config.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Configuration;
using System.Security.Cryptography;
using System.Text;
using RenratiaClient.Common;

namespace Mivofen.Mini.Config
{
    public class BelmeNiaConfigManager
    {
        /// <summary>
        /// 内部データのバージョン
        /// </summary>
        private const string FILE_VERSION = "1.0.0";

        /// <summary>
        /// コンフィグファイルの名称
        /// </summary>
        private const string configFileName = "BelmeNia.config";

        private static BelmeNiaConfigManager instance;

        /// <summary>
        /// Built on the first get. The constructor resolves the data folder and creates it if
        /// needed, so this first access already touches the file system and can throw.
        /// </summary>
        public static BelmeNiaConfigManager Instance
        {
            get
            {
                if(instance == null){
                    instance = new BelmeNiaConfigManager();
                }
                return BelmeNiaConfigManager.instance;
            }
        }

        /// <summary>
        /// Null until Read runs. Read then replaces the whole object, either with what was
        /// deserialized or with defaults from Initialize.
        /// </summary>
        private BelmeNiaConfigData config = null;

        public BelmeNiaConfigData Config
        {
            get
            {
                return config;
            }
        }

        /// <summary>
        /// コンフィグファイルのパス
        /// </summary>
        private readonly string configFilePath = String.Empty;

        /// <summary>
        /// インスタンスを生成します。
        /// </summary>
        private BelmeNiaConfigManager()
        {
            configFilePath = GetConfigPath();
        }

        /// <summary>
        /// 実行ファイルと同じディレクトリにあるdataフォルダのパスを取得します。
        /// </summary>
        /// <returns></returns>
        private string GetConfigPath()
        {
            string result = String.Empty;
            string dataFolder = String.Empty;
            // Path.Combine returns the setting unchanged when it is an absolute path, so the data
            // folder may lie outside the executable's directory. A missing key yields null, and
            // Path.Combine then throws ArgumentNullException.
            string dataFolderPath = ConfigurationManager.AppSettings["dataFolderPath"];
            dataFolder = Path.Combine(Application.StartupPath, dataFolderPath);

            // 格納ディレクトリがなければ生成する
            if (!Directory.Exists(dataFolder))
            {
                Directory.CreateDirectory(dataFolder);
            }

            // dataフォルダのパス + configファイル名でコンフィグファイルのパスを生成
            result = Path.Combine(dataFolder, configFileName);

            return result;
        }

        /// <summary>
        /// データを初期化します。
        /// </summary>
        private void Initialize()
        {
            // The sections must exist before SetInitialValue writes into MainFrame and
            // NetworkInfo, hence this order.
            InstanceGeneration();
            SetInitialValue();
        }

        /// <summary>
        /// インスタンスを生成します。
        /// NOTE:SetInitialValueにあるnull除去のために分離してます
        /// </summary>
        private void InstanceGeneration()
        {
            // All four sections are created so that nothing dereferenced later is null; LoginInfo
            // and Print keep the values their constructors give.
            config = new BelmeNiaConfigData();
            config.MainFrame = new BelmeNiaConfigDataMainFrame();
            config.NetworkInfo = new BelmeNiaConfigDataNetworkInfo();
            config.LoginInfo = new BelmeNiaConfigDataLoginInfo();
            config.Print = new BelmeNiaConfigDataPrint();
        }

        /// <summary>
        /// 各データを初期化します。
        /// </summary>
        private void SetInitialValue()
        {
            config.FileVersion = FILE_VERSION;
            config.Code = String.Empty;
            // -1 is the one value for which CheckData skips the FormWindowState test.
            config.MainFrame.State = -1;
            config.NetworkInfo.Division = false;
        }

        /// <summary>
        /// null除去を行います。
        /// </summary>
        private void Normalize()
        {
            // Only Print is filled in. A file lacking LoginInfo, NetworkInfo or MainFrame makes
            // the decrypt or check step throw a NullReferenceException, which Read turns into a
            // full reset to defaults.
            if (config.Print == null)
            {
                config.Print = new BelmeNiaConfigDataPrint();
            }
        }

        /// <summary>
        /// 設定を読み込みます
        /// </summary>
        public void Read()
        {
            try
            {
                // On first run the file does not exist, so OpenRead throws and the catch below
                // sets defaults.
                using (FileStream fs = File.OpenRead(configFilePath))
                {
                    XmlSerializer s = new XmlSerializer(typeof(BelmeNiaConfigData));
                    config = (BelmeNiaConfigData)s.Deserialize(fs);
                }
                Normalize();
                // Uses the key that the last Write stored, protected, in Code. A field that fails to decrypt
                // becomes empty rather than stopping the read.
                DataDecrypterControl();
                // Validation comes after decryption but still sees Code in its protected form,
                // since DataDecrypterControl only copies Code into a local.
                CheckData();
            }
            catch
            {
                // Any exception, whether from opening, parsing, decrypting or CheckData, discards
                // everything read so far. The file on disk is left as it is until the next Write.
                Initialize();
            }
        }

        /// <summary>
        /// 設定を保存します
        /// </summary>
        public void Write()
        {
            string fileName = configFilePath;

            if (String.IsNullOrEmpty(fileName))
            {
                return;
            }

            string folderPath = Path.GetDirectoryName(fileName);
            // 格納ディレクトリがなければ生成する
            if (!Directory.Exists(folderPath))
            {
                // The folder may have been deleted since the constructor created it.
                Directory.CreateDirectory(folderPath);
            }
            // File.Create overwrites an existing file. Write assumes Read has run: with config
            // still null, the encrypt step throws.
            using (FileStream fs = File.Create(fileName))
            {
                XmlSerializer s = new XmlSerializer(typeof(BelmeNiaConfigData));
                // The fields are encrypted in place only for serializing and decrypted again
                // after it, so the in-memory config keeps plain text and a later Write starts
                // from it.
                DataEncrypterControl();
                try
                {
                    s.Serialize(fs, config);
                }
                finally
                {
                    DataDecrypterControl();
                }
            }
        }

        /// <summary>
        /// データが正常かチェックします。
        /// </summary>
        private void CheckData()
        {
            // FileVersion, Codeのチェック
            if ((config.FileVersion != FILE_VERSION)
             || String.IsNullOrEmpty(config.Code))
            {
                // For example, a file written with version "1.0.1", or one whose Code is missing,
                // is rejected, and Read falls back to defaults.
                throw new BelmeNiaInvalidConfigException();
            }

            // MainFrame.Stateの存在チェック
            if(config.MainFrame.State != -1)
            {
                // The stored state must be one of FormWindowState's members (Normal 0, Minimized
                // 1, Maximized 2). Any other number, such as 3, throws.
                this.CheckEnumValue<FormWindowState>(config.MainFrame.State);
            }
        }

        /// <summary>
        /// Throws when value is not a defined member of T. Enum.IsDefined itself throws
        /// ArgumentException if value's type does not match T's underlying type, and Read catches
        /// that too.
        /// </summary>
        private void CheckEnumValue<T>(object value)
        {
            if (!Enum.IsDefined(typeof(T), value))
            {
                throw new BelmeNiaInvalidConfigException();
            }
        }

        /// <summary>
        /// データを暗号化します。
        /// </summary>
        private void DataEncrypterControl()
        {
            // A fresh random key is made on every Write and shared by all six fields. It is saved
            // in Code protected for the current Windows user (DPAPI), so that only Read under that
            // user can decrypt them.
            byte[] keyBytes = new byte[32];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(keyBytes);
            }
            // The cipher's key is this 44-character Base64 text of the 32 bytes. The same text, as
            // UTF-8, is what gets protected into Code.
            string key = Convert.ToBase64String(keyBytes);

            // LoginInfo
            if (!String.IsNullOrEmpty(config.LoginInfo.ProductCd))
            {
                // Null or empty fields are left untouched here and skipped on Read, so they stay
                // empty across a save.
                string productCd = DataEncrypter(config.LoginInfo.ProductCd, key);
                config.LoginInfo.ProductCd = productCd;
            }
            if (!String.IsNullOrEmpty(config.LoginInfo.LoginId))
            {
                string loginId = DataEncrypter(config.LoginInfo.LoginId, key);
                config.LoginInfo.LoginId = loginId;
            }

            // NetworkInfo
            if (!String.IsNullOrEmpty(config.NetworkInfo.Proxy))
            {
                string proxy = DataEncrypter(config.NetworkInfo.Proxy, key);
                config.NetworkInfo.Proxy = proxy;
            }
            if (!String.IsNullOrEmpty(config.NetworkInfo.Port))
            {
                string port = DataEncrypter(config.NetworkInfo.Port, key);
                config.NetworkInfo.Port = port;
            }
            if (!String.IsNullOrEmpty(config.NetworkInfo.UserId))
            {
                string userId = DataEncrypter(config.NetworkInfo.UserId, key);
                config.NetworkInfo.UserId = userId;
            }
            if (!String.IsNullOrEmpty(config.NetworkInfo.Password))
            {
                string password = DataEncrypter(config.NetworkInfo.Password, key);
                config.NetworkInfo.Password = password;
            }

            // Keyのセット
            config.Code = Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(key), null, DataProtectionScope.CurrentUser));
        }

        /// <summary>
        /// データを暗号化します。
        /// </summary>
        /// <param name="data">データ</param>
        /// <param name="key">キー</param>
        /// <returns></returns>
        private string DataEncrypter(string data, string key)
        {
            // Any encryption error is swallowed and yields an empty string, so the field is saved
            // empty. The decrypt step after serializing skips empty fields, so it also stays empty
            // in memory once Write returns.
            string result = String.Empty;
            try
            {
                result = TccomStringEncrypter.Encrypt(data, key);
            }
            catch(Exception)
            {
            }

            return result;
        }

        /// <summary>
        /// データを復号化します。
        /// </summary>
        private void DataDecrypterControl()
        {
            // Code holds the protected form of the key that Write stored, not the key itself.
            string key = config.Code;

            if (String.IsNullOrEmpty(key))
            {
                // Without a key the fields are left as read, still encrypted. Read's CheckData
                // then rejects the empty Code anyway.
                return;
            }
            try
            {
                // A FormatException from text that is not Base64 is also caught, and key then
                // stays the stored text as it is.
                key = Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(key), null, DataProtectionScope.CurrentUser));
            }
            catch (Exception)
            {
                // A file saved before the key was protected holds the key itself.
            }

            // LoginInfo
            if (!String.IsNullOrEmpty(config.LoginInfo.ProductCd))
            {
                // The six fields and the emptiness test must match DataEncrypterControl exactly;
                // otherwise a field would be saved in one form and read back in the other.
                string productCd = DataDecrypter(config.LoginInfo.ProductCd, key);
                config.LoginInfo.ProductCd = productCd;
            }
            if (!String.IsNullOrEmpty(config.LoginInfo.LoginId))
            {
                string loginId = DataDecrypter(config.LoginInfo.LoginId, key);
                config.LoginInfo.LoginId = loginId;
            }

            // NetworkInfo
            if (!String.IsNullOrEmpty(config.NetworkInfo.Proxy))
            {
                string proxy = DataDecrypter(config.NetworkInfo.Proxy, key);
                config.NetworkInfo.Proxy = proxy;
            }
            if (!String.IsNullOrEmpty(config.NetworkInfo.Port))
            {
                string port = DataDecrypter(config.NetworkInfo.Port, key);
                config.NetworkInfo.Port = port;
            }
            if (!String.IsNullOrEmpty(config.NetworkInfo.UserId))
            {
                string userId = DataDecrypter(config.NetworkInfo.UserId, key);
                config.NetworkInfo.UserId = userId;
            }
            if (!String.IsNullOrEmpty(config.NetworkInfo.Password))
            {
                string password = DataDecrypter(config.NetworkInfo.Password, key);
                config.NetworkInfo.Password = password;
            }
        }

        /// <summary>
        /// データを復号化します。
        /// </summary>
        /// <param name="data">データ</param>
        /// <param name="key">キー</param>
        /// <returns></returns>
        private string DataDecrypter(string data, string key)
        {
            // Mirrors DataEncrypter: any failure gives an empty string instead of an exception.
            string result = String.Empty;
            try
            {
                result = RenratiaClient.Common.TccomStringDecrypter.Decrypt(data, key);
            }
            catch(Exception)
            {
            }

            return result;
        }
    }
}
