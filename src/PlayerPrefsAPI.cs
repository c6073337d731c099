/*
 * Stores floats, longs, ints and strings in Unity PlayerPrefs under an MD5 hash of the caller's
 * key. Each value is turned into text, DES-encrypted with one shared password and saved at once.
 * Readers hash the key the same way, then decrypt and parse; a missing key or a value that does
 * not decrypt gives 0 or an empty string. The overloads with a default return it only when the
 * hashed key is absent, and all value types share one key space.
 */
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

public static class PlayerPrefsAPI
{
    /// <summary>
    /// These are plain key names, hashed like any other key before they reach PlayerPrefs.
    /// </summary>
    public static string PARSE_MANAGER_DATA = "PARSE_MANAGER_DATA";
    public static string PARSE_LAST_TIME_UPDATE_MANAGER_DATA = "PARSE_LAST_TIME_UPDATE_MANAGER_DATA";
    public static string PARSE_LOCALCONFIG_DATA = "PARSE_LOCALCONFIG_DATA";
    public static string PARSE_REMOTECONFIG_DATA = "PARSE_REMOTECONFIG_DATA";

    public static string END_STAGE_COUNTER_DATA = "END_STAGE_COUNTER_DATA";
    public static string BERRY_GIFT_TIME_COUNTER_DATA = "BERRY_GIFT_TIME_COUNTER_DATA";        

    /// <summary>
    /// Used for every encrypt and decrypt, so changing it makes values already saved fail to
    /// decrypt, and they then read as 0 or empty.
    /// </summary>
    static string password = "YOUR_PREFS_ENCRYPTION_PASSWORD";

    // ======================================================= Float
    public static void SetFloat(string key, float value)
    {        
        DESEncryptionAPI des = new DESEncryptionAPI();
        string keyHash = GenerateMD5(key);
        // Written and parsed in the invariant culture, so a value reads the same under any locale.
        string valueEncrypted = des.Encrypt(value.ToString(CultureInfo.InvariantCulture), password);        
        PlayerPrefs.SetString(keyHash, valueEncrypted);
        // Saving after each set writes to disk at once instead of waiting for Unity to save on
        // quit.
        PlayerPrefs.Save();
    }

    public static float GetFloat(string key)
    {        
        string keyHash = GenerateMD5(key);
        if (PlayerPrefs.HasKey(keyHash))
        {   
            DESEncryptionAPI des = new DESEncryptionAPI();
            string valueEncrypted = PlayerPrefs.GetString(keyHash);             
            string valueDecrypted;
            // A value that does not decrypt reads as 0, as a missing key does.
            if (!des.TryDecrypt(valueEncrypted, password, out valueDecrypted)) { return 0; }
            // Decrypted text that is not a number in invariant format makes Parse throw a
            // FormatException rather than return 0.
            return float.Parse(valueDecrypted, CultureInfo.InvariantCulture);
        }
        return 0;
    }

    public static float GetFloat(string key, float defaultValue)
    {
        if (HasKey(key))
        {
            // A key that exists but fails to decrypt still reads as 0 here, not as the default.
            return GetFloat(key);
        }
        return defaultValue;
    }


    // ======================================================= Long

    public static void SetLong(string key, long value)
    {
        DESEncryptionAPI des = new DESEncryptionAPI();
        string keyHash = GenerateMD5(key);
        // Unlike floats, long and int values are written with the current culture and parsed back
        // the same way.
        string valueEncrypted = des.Encrypt(value.ToString(), password);
        PlayerPrefs.SetString(keyHash, valueEncrypted);
        PlayerPrefs.Save();
    }

    public static long GetLong(string key)
    {
        
        string keyHash = GenerateMD5(key);
        if (PlayerPrefs.HasKey(keyHash))
        {   
            DESEncryptionAPI des = new DESEncryptionAPI();
            string valueEncrypted = PlayerPrefs.GetString(keyHash);            
            string valueDecrypted;
            if (!des.TryDecrypt(valueEncrypted, password, out valueDecrypted)) { return 0; }
            return long.Parse(valueDecrypted);
        }
        return 0;
    }

    public static long GetLong(string key, long defaultValue)
    {
        if (HasKey(key))
        {
            return GetLong(key);
        }
        return defaultValue;
    }



    // ======================================================= Int
    public static void SetInt(string key, int value)
    {
        DESEncryptionAPI des = new DESEncryptionAPI();        
        string keyHash = GenerateMD5(key);
        string valueEncrypted = des.Encrypt(value.ToString(), password);
        PlayerPrefs.SetString(keyHash, valueEncrypted);
        PlayerPrefs.Save();
    }

    public static int GetInt(string key)
    {               
        string keyHash = GenerateMD5(key);

        if (PlayerPrefs.HasKey(keyHash))
        {
            DESEncryptionAPI des = new DESEncryptionAPI();
            string valueEncrypted = PlayerPrefs.GetString(keyHash);
            string valueDecrypted;
            if (!des.TryDecrypt(valueEncrypted, password, out valueDecrypted)) { return 0; }
            // Because keys are shared across types, a value of 5000000000 saved with SetLong and
            // read here makes int.Parse throw an OverflowException.
            return int.Parse(valueDecrypted);
        }
        return 0;
    }

    public static int GetInt(string key, int defaultValue)
    {
        if (HasKey(key))
        {
            return GetInt(key);            
        }
        return defaultValue;
    }


    // ======================================================= String
    public static void SetString(string key, string value)
    {
        DESEncryptionAPI des = new DESEncryptionAPI();        
        string keyHash = GenerateMD5(key);
        string valueEncrypted = des.Encrypt(value, password);
        PlayerPrefs.SetString(keyHash, valueEncrypted);
        PlayerPrefs.Save();
    }

    public static string GetString(string key)
    {        
        string keyHash = GenerateMD5(key);
        if (PlayerPrefs.HasKey(keyHash))
        {
            DESEncryptionAPI des = new DESEncryptionAPI();
            string valueEncrypted = PlayerPrefs.GetString(keyHash);
            string valueDecrypted;
            if (!des.TryDecrypt(valueEncrypted, password, out valueDecrypted)) { return string.Empty; }
            return valueDecrypted;
        }
        return string.Empty;
    }

    public static string GetString(string key, string defaultValue)
    {
        if (HasKey(key))
        {
            return GetString(key);
        }
        return defaultValue;
    }


    /// <summary>
    /// Hashes the key as the setters do, so it sees only entries written through this class, not
    /// raw PlayerPrefs keys of the same name.
    /// </summary>
    public static bool HasKey(string key)
    {
        string keyHash = GenerateMD5(key);

        return PlayerPrefs.HasKey(keyHash);
    }

    /// <summary>
    /// MD5 yields 16 bytes, and each is written as two upper-case hex digits, giving a 32-character
    /// key; for example, a byte of 10 becomes "0A".
    /// </summary>
    static string GenerateMD5(string text)
    {
        MD5 md5 = MD5.Create();
        byte[] inputBytes = Encoding.UTF8.GetBytes(text);
        byte[] hash = md5.ComputeHash(inputBytes);

        StringBuilder stringBuilder = new StringBuilder();
        for (int i = 0; i < hash.Length; i += 1)
        {
            stringBuilder.Append(hash[i].ToString("X2"));
        }
        return stringBuilder.ToString();
    }

    /// <summary>
    /// Clears every PlayerPrefs entry, including ones not written through this class.
    /// </summary>
    public static void DeleteAll()
    {
        PlayerPrefs.DeleteAll();
    }    
}
