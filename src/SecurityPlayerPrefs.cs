/*
 * Stores typed values in Unity PlayerPrefs as encrypted strings. Each setter turns its value into
 * invariant-culture text, AES-CBC encrypts it with the class's key and IV, and Base64-encodes the
 * result; each getter reverses those steps. Numbers and bools pass through SetString and
 * GetString, so a single missing-key rule covers every type. Save writes pending PlayerPrefs
 * changes to disk.
 */
using System;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

/// <summary>
/// Typed PlayerPrefs whose values are stored AES-encrypted (Base64). An absent key gives the
/// default.
/// </summary>
public static class SecurityPlayerPrefs
{
    private static readonly byte[] Key = Encoding.UTF8.GetBytes("Jw3l-Pr3fs-K3y-0f-Th3-M4tch-G4me");
    private static readonly byte[] IV = Encoding.UTF8.GetBytes("Jw3l-Pr3fs-IV-16");

    private static string Encrypt(string value)
    {
        using (Aes aes = Aes.Create())
        {
            aes.Key = Key;
            return Convert.ToBase64String(aes.EncryptCbc(Encoding.UTF8.GetBytes(value), IV));
        }
    }

    private static string Decrypt(string value)
    {
        using (Aes aes = Aes.Create())
        {
            aes.Key = Key;
            // A stored string that is not Base64, such as one written by plain
            // PlayerPrefs.SetString, throws FormatException here. Ciphertext with bad padding
            // throws CryptographicException.
            return Encoding.UTF8.GetString(aes.DecryptCbc(Convert.FromBase64String(value), IV));
        }
    }

    public static void SetString(string key, string value)
    {
        PlayerPrefs.SetString(key, Encrypt(value));
    }

    /// <summary>
    /// A stored value is never empty (at least one cipher block), so empty means absent.
    /// </summary>
    public static string GetString(string key, string defaultValue = "")
    {
        string stored = PlayerPrefs.GetString(key, string.Empty);
        if (stored.Length == 0)
            return defaultValue;
        return Decrypt(stored);
    }

    public static void SetInt(string key, int value)
    {
        SetString(key, value.ToString(CultureInfo.InvariantCulture));
    }

    public static int GetInt(string key, int defaultValue = 0)
    {
        // The default goes in as text and is parsed back, so an absent key returns defaultValue. A
        // stored value that is not an int makes int.Parse throw, for example 5000000000 saved
        // under the same key by SetLong.
        return int.Parse(GetString(key, defaultValue.ToString(CultureInfo.InvariantCulture)), CultureInfo.InvariantCulture);
    }

    public static void SetLong(string key, long value)
    {
        SetString(key, value.ToString(CultureInfo.InvariantCulture));
    }

    public static long GetLong(string key, long defaultValue = 0)
    {
        return long.Parse(GetString(key, defaultValue.ToString(CultureInfo.InvariantCulture)), CultureInfo.InvariantCulture);
    }

    public static void SetBool(string key, bool value)
    {
        SetString(key, value ? "1" : "0");
    }

    public static bool GetBool(string key, bool defaultValue = false)
    {
        return GetString(key, defaultValue ? "1" : "0") == "1";
    }

    public static void Save()
    {
        PlayerPrefs.Save();
    }
}
