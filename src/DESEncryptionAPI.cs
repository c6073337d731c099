using System;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// DES encryption of stored values. The key and the IV are the two halves of the password's MD5
/// hash, and the encrypted bytes are kept as Base64 text.
/// </summary>
public class DESEncryptionAPI
{
    public string Encrypt(string value, string password)
    {
        using (DES des = CreateDES(password))
        using (ICryptoTransform encryptor = des.CreateEncryptor())
        {
            byte[] plain = Encoding.UTF8.GetBytes(value);
            return Convert.ToBase64String(encryptor.TransformFinalBlock(plain, 0, plain.Length));
        }
    }

    /// <summary>
    /// Gives false and an empty result when the value is not Base64 or does not decrypt.
    /// </summary>
    public bool TryDecrypt(string value, string password, out string result)
    {
        result = string.Empty;
        try
        {
            using (DES des = CreateDES(password))
            using (ICryptoTransform decryptor = des.CreateDecryptor())
            {
                byte[] encrypted = Convert.FromBase64String(value);
                result = Encoding.UTF8.GetString(decryptor.TransformFinalBlock(encrypted, 0, encrypted.Length));
                return true;
            }
        }
        catch (FormatException)
        {
            return false;
        }
        catch (CryptographicException)
        {
            return false;
        }
    }

    DES CreateDES(string password)
    {
        byte[] hash = MD5.HashData(Encoding.UTF8.GetBytes(password));
        DES des = DES.Create();
        des.Key = hash[..8];
        des.IV = hash[8..];
        return des;
    }
}
