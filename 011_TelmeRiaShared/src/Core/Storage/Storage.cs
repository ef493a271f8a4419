/*
 * Puts file access behind IFile, IDirectory and a provider, with XFileStorage holding the provider
 * in use, by default one backed by System.IO. The file and directory objects only keep a path and
 * touch the disk only when a member is used, so they can be made for paths that do not yet exist.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Core.Storage
{
    public enum XFileMode
    {
        Read,
        ReadOnly,
        Write,
        Create,
        Append
    }

    public interface IFile
    {
        string Path { get; }
        bool Exists { get; }
        /// <summary>When the file was created (UTC).</summary>
        DateTime CreationTime { get; }
        Stream Open(XFileMode mode);
        void Delete();
    }

    public interface IDirectory
    {
        string Path { get; }
        bool Exists { get; }
        void Create();
        IFile File(string name);
        IDirectory Subdirectory(string name);
        IEnumerable<IFile> GetFiles(string pattern);
        IEnumerable<IDirectory> GetDirectories(string pattern);
    }

    public interface IFileStorageProvider
    {
        IFile OpenFile(string path);
        IDirectory OpenDirectory(string path);
        IDirectory CreateDirectory(string path);
    }

    /// <summary>The file storage of the app; by default the machine's file system.</summary>
    public static class XFileStorage
    {
        /// <summary>
        /// A static shared by all code; setting it changes the storage for everything that reads it
        /// afterwards.
        /// </summary>
        public static IFileStorageProvider Provider { get; set; } = new FileSystemStorage();
    }

    public class FileSystemStorage : IFileStorageProvider
    {
        public IFile OpenFile(string path) => new FileSystemFile(path);
        public IDirectory OpenDirectory(string path) => new FileSystemDirectory(path);

        /// <summary>
        /// Unlike OpenDirectory, this creates the directory on disk, with any missing parents,
        /// before returning it.
        /// </summary>
        public IDirectory CreateDirectory(string path)
        {
            var directory = new FileSystemDirectory(path);
            directory.Create();
            return directory;
        }
    }

    public class FileSystemFile : IFile
    {
        public FileSystemFile(string path) { Path = path; }

        public string Path { get; }
        public bool Exists => System.IO.File.Exists(Path);
        /// <summary>
        /// For a missing file, GetCreationTimeUtc returns a placeholder time instead of throwing.
        /// </summary>
        public DateTime CreationTime => System.IO.File.GetCreationTimeUtc(Path);

        public Stream Open(XFileMode mode)
        {
            switch (mode)
            {
                // Write opens or creates without truncating, so writing fewer bytes than the file
                // holds leaves the old tail. Create truncates or makes a new file and also allows
                // reading.
                case XFileMode.Write: return new FileStream(Path, FileMode.OpenOrCreate, FileAccess.Write);
                case XFileMode.Create: return new FileStream(Path, FileMode.Create, FileAccess.ReadWrite);
                case XFileMode.Append: return new FileStream(Path, FileMode.Append, FileAccess.Write);
                // Read, ReadOnly and any other value open an existing file for reading only, and
                // FileShare.ReadWrite lets others write it meanwhile. A missing file throws.
                default: return new FileStream(Path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            }
        }

        public void Delete() => System.IO.File.Delete(Path);

        public override string ToString() => Path;
    }

    public class FileSystemDirectory : IDirectory
    {
        public FileSystemDirectory(string path) { Path = path; }

        public string Path { get; }
        public bool Exists => Directory.Exists(Path);
        public void Create() => Directory.CreateDirectory(Path);
        public IFile File(string name) => new FileSystemFile(System.IO.Path.Combine(Path, name));
        public IDirectory Subdirectory(string name) => new FileSystemDirectory(System.IO.Path.Combine(Path, name));

        /// <summary>
        /// A missing directory gives no entries instead of an exception. The pattern is a
        /// file-system wildcard such as "*.json" and matches the top level only.
        /// </summary>
        public IEnumerable<IFile> GetFiles(string pattern) =>
            Exists ? Directory.GetFiles(Path, pattern).Select(f => (IFile) new FileSystemFile(f)) : Enumerable.Empty<IFile>();

        public IEnumerable<IDirectory> GetDirectories(string pattern) =>
            Exists ? Directory.GetDirectories(Path, pattern).Select(d => (IDirectory) new FileSystemDirectory(d)) : Enumerable.Empty<IDirectory>();

        public override string ToString() => Path;
    }
}
