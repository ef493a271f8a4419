/*
 * Path-based file operations that SpecialAssetsManager uses for temp and final package files, plus
 * a hook that applies platform attributes to a path.
 */
using System.IO;

namespace Slots.Common.Machines
{
	public interface IStorage
	{
        Stream OpenFile(string path);
        Stream OpenRead(string path);
        bool FileExists(string path);
		int GetFileSize(string path);
		void DeleteFile(string path);
        void CopyFile(string srcFile, string dstFile);
        void RenameFile(string srcFile, string dstFile);
        void ApplyPlatformAttributes(string path);
    }
}
