/*
 * Produces RSA signatures for iTextSharp's external-signature interface from a certificate's
 * private key, using Windows CNG. Sign hashes the message with SHA-256, obtains an NCrypt key
 * handle for the certificate, then calls NCryptSignHash twice with PKCS#1 v1.5 padding: first to
 * learn the signature length, then to fill a buffer of that length. The key handle is freed in a
 * finally block, but only when the acquire call reports that the caller owns it. The two algorithm
 * getters report names that match the hash and key type used in Sign.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

using iTextSharp.text.pdf.security;

namespace Fenrazo.Applications.Shell.Reports
{
        public class CapiExternalSignature : IExternalSignature
        {
                private readonly X509Certificate2 _cert;

                public CapiExternalSignature(X509Certificate2 cert)
                {
                        if (cert == null)
                        {
                                throw new ArgumentNullException("cert");
                        }

                        _cert = cert;
                }

                public byte[] Sign(byte[] message)
                {
                        if (message == null)
                        {
                                throw new ArgumentNullException("message");
                        }

                        // NCryptSignHash signs a digest rather than raw data, so the message is
                        // reduced here to the 32-byte SHA-256 value.
                        byte[] data = SHA256.Create().ComputeHash(message);

                        var fCloseHandle = false;
                        var key = IntPtr.Zero;
                        var keyNumber = 0U;
                        // The flag asks for a CNG key only, so a key reachable only through legacy
                        // CryptoAPI makes this call fail and throw with the last Win32 error.
                        if (!NativeMethods.CryptAcquireCertificatePrivateKey(
                            _cert.Handle,
                            NativeMethods.CryptAcquireFlags.CRYPT_ACQUIRE_ONLY_NCRYPT_KEY_FLAG,
                            IntPtr.Zero,
                            out key,
                            out keyNumber,
                            out fCloseHandle))
                        {
                                throw new CryptographicException(Marshal.GetLastWin32Error());
                        }

                        try
                        {
                                // The algorithm id is placed in the PKCS#1 padding so that the
                                // signature identifies SHA-256, which must match the hash computed
                                // above.
                                NativeMethods.BCRYPT_PKCS1_PADDING_INFO pkcs1Padding = new NativeMethods.BCRYPT_PKCS1_PADDING_INFO()
                                {
                                        pszAlgId = "SHA256"
                                };

                                // With a null output buffer and length 0, the call only writes the
                                // required signature size here.
                                var signatureSize = 0U;

                                // this gets the size of the signature.
                                var result = NativeMethods.NCryptSignHash(
                                    key,
                                    ref pkcs1Padding,
                                    data,
                                    data.Length,
                                    null,
                                    0,
                                    out signatureSize,
                                    NativeMethods.NCryptSignFlags.BCRYPT_PAD_PKCS1);
                                if (result != 0)
                                {
                                        throw new CryptographicException(string.Format("NCryptSignHash failed: 0x{0:X}", result));
                                }

                                // The second call fills this buffer and writes the actual length
                                // back into signatureSize.
                                var signature = new byte[signatureSize];

                                // Actually get the signature
                                result = NativeMethods.NCryptSignHash(
                                    key,
                                    ref pkcs1Padding,
                                    data,
                                    data.Length,
                                    signature,
                                    signature.Length,
                                    out signatureSize,
                                    NativeMethods.NCryptSignFlags.BCRYPT_PAD_PKCS1);
                                if (result != 0)
                                {
                                        throw new CryptographicException(string.Format("NCryptSignHash failed: 0x{0:X}", result));
                                }

                                return signature;
                        }
                        finally
                        {
                                // When fCloseHandle is false, the handle is not owned by this
                                // method and must not be freed.
                                if (fCloseHandle)
                                {
                                        NativeMethods.NCryptFreeObject(key);
                                }
                        }
                }

                public string GetHashAlgorithm()
                {
                        // These names must agree with the SHA-256 hashing and RSA padding in Sign.
                        return "SHA-256";
                }

                public string GetEncryptionAlgorithm()
                {
                        return "RSA";
                }

        }
}
