using System;
using System.Security.Cryptography;

/// <summary>
/// AES-256 (CBC, PKCS7) for the server backup payload. The output starts with the random IV it was
/// made with; any build holding the same key can decrypt it.
/// </summary>
public static class Encrypt
{
    static readonly byte[] Key =
    {
        0xff, 0x63, 0x75, 0x18, 0x0e, 0x13, 0xce, 0x03, 0xf3, 0x73, 0x83, 0x99, 0xa1, 0x38, 0x45, 0xe8,
        0xd8, 0xcf, 0x3b, 0x2b, 0x18, 0x85, 0xa3, 0xbd, 0x09, 0x5c, 0x74, 0x99, 0x1d, 0x6d, 0x18, 0xdf
    };

    const int IVSize = 16;

    public static byte[] EncryptByteArray(byte[] data)
    {
        using (Aes aes = Aes.Create())
        {
            aes.Key = Key;
            byte[] cipher = aes.EncryptCbc(data, aes.IV);

            byte[] result = new byte[IVSize + cipher.Length];
            Buffer.BlockCopy(aes.IV, 0, result, 0, IVSize);
            Buffer.BlockCopy(cipher, 0, result, IVSize, cipher.Length);
            return result;
        }
    }

    public static byte[] DecryptByteArray(byte[] data)
    {
        using (Aes aes = Aes.Create())
        {
            aes.Key = Key;
            return aes.DecryptCbc(new ReadOnlySpan<byte>(data, IVSize, data.Length - IVSize), new ReadOnlySpan<byte>(data, 0, IVSize));
        }
    }
}
