// Stand-in for the third-party SecurePlayerPrefs script: strings kept in PlayerPrefs encrypted with
// a password (AES, with keys drawn from the password, and an HMAC so that the wrong password reads
// nothing instead of garbage).
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

public static class SecurePlayerPrefs
{
    public static bool HasKey(string key) { return PlayerPrefs.HasKey(key); }

    static byte[] Derive(string password, string key, string use)
    {
        using (var kdf = new Rfc2898DeriveBytes(password ?? "", Encoding.UTF8.GetBytes(use + ":" + key), 10000))
            return kdf.GetBytes(32);
    }

    public static void SetString(string key, string value, string password)
    {
        using (var aes = Aes.Create())
        {
            aes.Key = Derive(password, key, "enc");
            byte[] plain = Encoding.UTF8.GetBytes(value);
            byte[] data = aes.IV.Concat(aes.CreateEncryptor().TransformFinalBlock(plain, 0, plain.Length)).ToArray();
            using (var hmac = new HMACSHA256(Derive(password, key, "mac")))
                PlayerPrefs.SetString(key, Convert.ToBase64String(data.Concat(hmac.ComputeHash(data)).ToArray()));
        }
    }

    // An unknown key, a value that is not ours or the wrong password all give "".
    public static string GetString(string key, string password)
    {
        try
        {
            byte[] all = Convert.FromBase64String(PlayerPrefs.GetString(key));
            byte[] data = all.Take(all.Length - 32).ToArray();
            using (var hmac = new HMACSHA256(Derive(password, key, "mac")))
                if (data.Length < 16 || !hmac.ComputeHash(data).SequenceEqual(all.Skip(data.Length)))
                    return "";
            using (var aes = Aes.Create())
            {
                aes.Key = Derive(password, key, "enc");
                aes.IV = data.Take(16).ToArray();
                return Encoding.UTF8.GetString(aes.CreateDecryptor().TransformFinalBlock(data, 16, data.Length - 16));
            }
        }
        catch (FormatException) { return ""; }
    }
}
