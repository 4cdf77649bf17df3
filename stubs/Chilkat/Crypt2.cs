// Replacement for the Crypt2, Cert and CertStore classes of the Chilkat library, which no package
// registry serves: the members BussinessLogic.CheckSignature calls. A certificate is looked up by
// common name in the user's and the machine's personal stores, and a detached PKCS#7 signature is
// checked with System.Security.Cryptography.Pkcs against the data file and the certificate set for
// verifying. The library needs no unlock code, so UnlockComponent accepts any.
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;

namespace Chilkat
{
    public class Cert
    {
        internal X509Certificate2 Certificate { get; private set; }

        /// <summary>Empty when no certificate is loaded.</summary>
        public string IssuerCN
        {
            get { return Certificate == null ? string.Empty : Certificate.GetNameInfo(X509NameType.SimpleName, true); }
        }

        public bool LoadByCommonName(string cn)
        {
            foreach (StoreLocation location in new[] { StoreLocation.CurrentUser, StoreLocation.LocalMachine })
            {
                X509Store store = new X509Store(StoreName.My, location);
                try
                {
                    store.Open(OpenFlags.ReadOnly | OpenFlags.OpenExistingOnly);
                    foreach (X509Certificate2 certificate in store.Certificates)
                    {
                        if (certificate.GetNameInfo(X509NameType.SimpleName, false) == cn)
                        {
                            Certificate = certificate;
                            return true;
                        }
                    }
                }
                catch (CryptographicException)
                {
                    // A store that does not exist holds no certificate.
                }
                finally
                {
                    store.Close();
                }
            }
            return false;
        }
    }

    public class CertStore
    {
    }

    public class Crypt2
    {
        private Cert _SigningCert;
        private Cert _VerifyCert;

        public bool UnlockComponent(string unlockCode)
        {
            return true;
        }

        public byte[] ReadFile(string filename)
        {
            return File.Exists(filename) ? File.ReadAllBytes(filename) : null;
        }

        public bool SetSigningCert(Cert cert)
        {
            _SigningCert = cert;
            return cert != null && cert.Certificate != null;
        }

        public bool SetVerifyCert(Cert cert)
        {
            _VerifyCert = cert;
            return cert != null && cert.Certificate != null;
        }

        /// <summary>
        /// True when sigFile holds a valid PKCS#7 signature of inFile's bytes, made by the
        /// certificate set for verifying (or by any signer when none is set).
        /// </summary>
        public bool VerifyDetachedSignature(string inFile, string sigFile)
        {
            try
            {
                SignedCms signedCms = new SignedCms(new ContentInfo(File.ReadAllBytes(inFile)), true);
                signedCms.Decode(File.ReadAllBytes(sigFile));
                signedCms.CheckSignature(true);
                if (_VerifyCert == null || _VerifyCert.Certificate == null)
                    return true;
                foreach (SignerInfo signer in signedCms.SignerInfos)
                    if (signer.Certificate != null && signer.Certificate.Thumbprint == _VerifyCert.Certificate.Thumbprint)
                        return true;
                return false;
            }
            catch (CryptographicException)
            {
                return false;
            }
        }
    }
}
