/*
 * Persists a generated id in an encrypted keychain file and exposes the device identifier.
 * WriteGeneratedId joins the service name and the id with '|', DES-encrypts the text with
 * KeyChainCrypto and stores it as Base64; ReadGeneratedId reverses those steps and returns the id
 * field. Reading, writing and DeleteKeyChainData all locate the file through GetKeyChainPath,
 * which prefers a folder on Android external storage and otherwise falls back to the app's
 * persistent data path.
 */
using Lorrorio.Core;
using System;
using System.IO;
using System.Text;
using UnityEngine;

namespace Lorrorio.SabersEdge
{
    public static class SystemInfoConfig
    {
        #region fields
        const char seperatorChar = '|';
        static readonly string SERVICE_NAME = "sabersedge";
        static readonly string DEVICE_KEY_NAME = "user_id";
        static readonly string GENERATED_KEY_NAME = "generated_id";

        #endregion

        #region properties

        /// <summary>
        /// Returns Unity's device identifier directly; nothing is read from or written to the
        /// keychain file.
        /// </summary>
        public static string UniqueUserId
        {
            get
            {
                var returnValue = SystemInfo.deviceUniqueIdentifier;

                return returnValue;
            }

        }
    
        static string mSavePath
        {
            get
            {
                return Path.Combine(Application.persistentDataPath, "keyChainStore.dat");
            }
        }

        #endregion

        #region public methods

        public static string ReadGeneratedId()
        {
            string dataString = string.Empty;
            
            // This local shadows the mSavePath property, so the resolved external or fallback path
            // is used.
            string mSavePath = GetKeyChainPath(); //<- Path to external storage

            if (File.Exists(mSavePath))
                dataString = File.ReadAllText(mSavePath);


            if (!string.IsNullOrEmpty(dataString))
            {
                var dataInfo = KeyChainCrypto.Decrypt(dataString, "KEYCHAIN_SECRET_PLACEHOLDER");
                // Only the text between the first and second separator is returned, so an id must
                // not contain '|' to read back whole; decrypted text without a separator makes
                // fields[1] throw.
                string[] fields = dataInfo.Split(seperatorChar);

                string serviceName = fields[0];
                string result = fields[1];

                return result;
            }

            // A missing or empty file yields an empty id rather than an exception.
            return string.Empty;
        }

        public static void WriteGeneratedId(string id)
        {
            string dataInfo = SERVICE_NAME + seperatorChar + id;
            var dataString = KeyChainCrypto.Crypt(dataInfo, "KEYCHAIN_SECRET_PLACEHOLDER");
            File.WriteAllText(GetKeyChainPath(), dataString);
        }

        private static string GetKeyChainPath()
        {
            var returnPath = mSavePath;

            try
            {
                // Any exception from the JNI lookups or from creating the directory lands in the
                // catch and selects the fallback path.
                IntPtr class_Environment = AndroidJNI.FindClass("android/os/Environment");
                IntPtr method_getExternalStorageDirectory = AndroidJNIHelper.GetMethodID(class_Environment, "getExternalStorageDirectory", "()Ljava/io/File;", true);
                IntPtr obj_File = AndroidJNI.CallStaticObjectMethod(class_Environment, method_getExternalStorageDirectory, new jvalue[] { });
                IntPtr class_File = AndroidJNI.FindClass("java/io/File");
                IntPtr method_getPath = AndroidJNIHelper.GetMethodID(class_File, "getPath", "()Ljava/lang/String;");

                returnPath = AndroidJNI.CallStringMethod(obj_File, method_getPath, new jvalue[] { });

                if (returnPath != null)
                {
                    // Example: an external root of /storage/x becomes
                    // /storage/x/SABERSEDGE/keyChainStore.dat, with the SABERSEDGE folder created
                    // first if it is absent.
                    returnPath = returnPath + "/SABERSEDGE";
                    if (!Directory.Exists(returnPath))
                    {
                        Directory.CreateDirectory(returnPath);
                    }
                    returnPath = returnPath + "/keyChainStore.dat";
                    if (File.Exists(returnPath))
                        File.ReadAllText(returnPath);
                }
                else
                    returnPath = mSavePath;
            }
            catch (Exception)
            {
                returnPath = mSavePath;               
            }

            return returnPath;
        }
        #endregion

        /// <summary>
        /// Returns true only when a file existed at the resolved path and was deleted.
        /// </summary>
        public static bool DeleteKeyChainData()
        {
            string mSavePath = GetKeyChainPath();
            if (File.Exists(mSavePath))
            {
                File.Delete(mSavePath);
                return true;
            }
            else
            {
                return false;
            }
        }
    }

    public class KeyChainCrypto
    {
        /// <summary>
        /// Derives an 8-byte key and IV from the UTF-8 secret. The key copies bytes forward and
        /// repeats the last byte as padding; the IV copies bytes backward from the end and repeats
        /// the first byte. Example: "abc" gives key a,b,c,c,c,c,c,c and IV c,b,a,a,a,a,a,a. The
        /// secret must encode to at least one byte.
        /// </summary>
        static void GetKeys(string secret, out byte[] key, out byte[] iv)
    {
        byte[] presecret = Encoding.UTF8.GetBytes(secret);
        key = new byte[8];
        for (int i = 0; i < key.Length; i++)
        {
            if (presecret.Length <= i)
            {
                key[i] = presecret[presecret.Length - 1];
            }
            else
            {
                key[i] = presecret[i];
            }
        }

        iv = new byte[8];
        for (int i = 0; i < iv.Length; i++)
        {
            if ((presecret.Length - 1) - i < 0)
            {
                iv[i] = presecret[0];
            }
            else
            {
                iv[i] = presecret[(presecret.Length - 1) - i];
            }
        }
    }

        public static string Crypt(string text, string secret)
        {
            byte[] key, iv;
            GetKeys(secret, out key, out iv);
            
            var cryptoAlgoritm = System.Security.Cryptography.DES.Create();
            var cryptor = cryptoAlgoritm.CreateEncryptor(key, iv);
            // Text is encoded as UTF-16 through Encoding.Unicode while the secret uses UTF-8;
            // Decrypt must decode with the same UTF-16 encoding.
            var inputBytes = Encoding.Unicode.GetBytes(text);
            var encryptedBytes = cryptor.TransformFinalBlock(inputBytes, 0, inputBytes.Length);

            return Convert.ToBase64String(encryptedBytes);
        }       

        public static string Decrypt(string text, string secret)
        {
            byte[] key, iv;
            GetKeys(secret, out key, out iv);

            var cryptoAlgoritm = System.Security.Cryptography.DES.Create();
            var decryptor = cryptoAlgoritm.CreateDecryptor(key, iv);

            var inputBytes = Convert.FromBase64String(text);
            var decryptedBytes = decryptor.TransformFinalBlock(inputBytes, 0, inputBytes.Length);

            return Encoding.Unicode.GetString(decryptedBytes);
        }
    }
}
