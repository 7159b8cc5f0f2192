// Stand-in for the VEOS host program: file hashes of the VeosCore library (hex text, any case).
using System;
using System.IO;
using System.Security.Cryptography;

namespace torneTec.Veos.Libraries.VeosCore.FileVerification
{
    public enum HashType { Sha1, Sha256, Sha384, Sha512 }

    public interface IFileVerificationService
    {
        bool VerifyHashForFile(string expectedHash, string filePath);
    }

    public sealed class FileVerificationService : IFileVerificationService
    {
        private readonly HashType hashType;

        private FileVerificationService(HashType hashType)
        {
            this.hashType = hashType;
        }

        public static IFileVerificationService CreateNewFileVerificationService(HashType hashType) => new FileVerificationService(hashType);

        /// <summary>The hash of a file as lowercase hex text.</summary>
        public static string ComputeHash(string filePath, HashType hashType = HashType.Sha512)
        {
            using (var stream = File.OpenRead(filePath))
            {
                byte[] hash = hashType == HashType.Sha1 ? SHA1.HashData(stream) : hashType == HashType.Sha256 ? SHA256.HashData(stream)
                    : hashType == HashType.Sha384 ? SHA384.HashData(stream) : SHA512.HashData(stream);
                return Convert.ToHexString(hash).ToLowerInvariant();
            }
        }

        public bool VerifyHashForFile(string expectedHash, string filePath) =>
            string.Equals(expectedHash, ComputeHash(filePath, hashType), StringComparison.OrdinalIgnoreCase);
    }
}
