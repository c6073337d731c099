/*
 * Checks the PlayerPrefsAPI wrapper over Unity's PlayerPrefs and the DESEncryptionAPI class.
 * Values of each type read back as set, keys are stored under the uppercase hex MD5 of their name
 * with the value unreadable, and missing keys return the given default. Text that is not Base64 or
 * does not decrypt makes TryDecrypt return false.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;
using Xunit;

public class PlayerPrefsAPITests : KitTest
{
    [Fact]
    public void EachTypeIsReadBackAsItWasSet()
    {
        PlayerPrefsAPI.SetInt("coins", 42);
        // 2^40 is beyond int range, so this checks longs are not cut down to int.
        PlayerPrefsAPI.SetLong("best", 1L << 40);
        PlayerPrefsAPI.SetFloat("volume", 0.75f);
        PlayerPrefsAPI.SetString("player", "Ann");

        Assert.Equal(42, PlayerPrefsAPI.GetInt("coins"));
        Assert.Equal(1L << 40, PlayerPrefsAPI.GetLong("best", 0));
        Assert.Equal(0.75f, PlayerPrefsAPI.GetFloat("volume"));
        Assert.Equal("Ann", PlayerPrefsAPI.GetString("player", "nobody"));
        Assert.True(PlayerPrefsAPI.HasKey("coins"));
    }

    [Fact]
    public void KeysAreStoredAsTheirMD5AndValuesEncryptedWithDefaultsWhenMissing()
    {
        PlayerPrefsAPI.SetString("player", "Ann");
        // Convert.ToHexString gives uppercase hex.
        string keyHash = Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes("player")));
        Assert.False(PlayerPrefs.HasKey("player"));
        Assert.NotEqual("", PlayerPrefs.GetString(keyHash));
        Assert.DoesNotContain("Ann", PlayerPrefs.GetString(keyHash));

        PlayerPrefsAPI.DeleteAll();
        Assert.False(PlayerPrefsAPI.HasKey("player"));
        // Missing strings return "" unless a default is given, and missing ints return 0.
        Assert.Equal("", PlayerPrefsAPI.GetString("player"));
        Assert.Equal("nobody", PlayerPrefsAPI.GetString("player", "nobody"));
        Assert.Equal(0, PlayerPrefsAPI.GetInt("coins"));
        Assert.Equal(7, PlayerPrefsAPI.GetInt("coins", 7));
    }

    [Fact]
    public void TextThatIsNotBase64OrDoesNotDecryptIsRefused()
    {
        DESEncryptionAPI des = new DESEncryptionAPI();
        string result;

        Assert.True(des.TryDecrypt(des.Encrypt("Ann", "secret"), "secret", out result));
        Assert.Equal("Ann", result);
        // A failed decrypt returns false and sets the result to "".
        Assert.False(des.TryDecrypt("not base64!", "secret", out result));
        Assert.Equal("", result);
        // Five bytes is valid Base64 but not a whole 8-byte DES block, so decryption fails.
        Assert.False(des.TryDecrypt(Convert.ToBase64String(new byte[5]), "secret", out result));
    }
}
