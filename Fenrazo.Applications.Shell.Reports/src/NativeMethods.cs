/*
 * Declares the interop signatures for getting a certificate's private key handle from crypt32,
 * signing a hash with that key through ncrypt, and freeing the key handle. The calls go in that
 * order: acquire, sign, then free the handle when the acquire call reports that the caller must
 * release it.
 */
using System;
using System.Runtime.InteropServices;

namespace Fenrazo.Applications.Shell.Reports
{
    /// <summary>
    /// The Windows CNG and crypt32 calls that sign with a certificate's private key.
    /// </summary>
    internal static class NativeMethods
    {
        [Flags]
        public enum CryptAcquireFlags : uint
        {
            /// <summary>
            /// Asks crypt32 to return the key only as a CNG key handle, which NCryptSignHash takes.
            /// </summary>
            CRYPT_ACQUIRE_ONLY_NCRYPT_KEY_FLAG = 0x00040000
        }

        [Flags]
        public enum NCryptSignFlags : uint
        {
            BCRYPT_PAD_PKCS1 = 0x00000002
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct BCRYPT_PKCS1_PADDING_INFO
        {
            [MarshalAs(UnmanagedType.LPWStr)]
            public string pszAlgId;
        }

        [DllImport("crypt32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool CryptAcquireCertificatePrivateKey(IntPtr pCert, CryptAcquireFlags dwFlags, IntPtr pvReserved, out IntPtr phCryptProvOrNCryptKey, out uint pdwKeySpec, [MarshalAs(UnmanagedType.Bool)] out bool pfCallerFreeProvOrNCryptKey);

        /// <summary>
        /// Returns a status code instead of a bool; zero means success.
        /// </summary>
        [DllImport("ncrypt.dll", CharSet = CharSet.Unicode)]
        public static extern int NCryptSignHash(IntPtr hKey, ref BCRYPT_PKCS1_PADDING_INFO pPaddingInfo, byte[] pbHashValue, int cbHashValue, byte[] pbSignature, int cbSignature, out uint pcbResult, NCryptSignFlags dwFlags);

        [DllImport("ncrypt.dll")]
        public static extern int NCryptFreeObject(IntPtr hObject);
    }
}
