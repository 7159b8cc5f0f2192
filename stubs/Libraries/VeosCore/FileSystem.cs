// Stand-in for the VEOS host program: file-system access of the VeosCore library.
namespace torneTec.Veos.Libraries.VeosCore.FileSystem
{
    public interface IFileSystemAccess
    {
        string FullPath { get; }
    }

    public interface ITemporaryDirectoryAccess
    {
    }

    /// <summary>A directory the host owns for temporary files.</summary>
    public sealed class TemporaryDirectoryAccess : ITemporaryDirectoryAccess, IFileSystemAccess
    {
        public TemporaryDirectoryAccess(string fullPath)
        {
            System.IO.Directory.CreateDirectory(fullPath);
            FullPath = fullPath;
        }

        public string FullPath { get; }
    }
}
