using System.IO;

namespace Core.Settings
{
    /// <summary>Reads and writes a stored object from and to a stream (the format is the serializer's).</summary>
    public interface IObjectSerializer
    {
        T Read<T>(Stream stream);

        void Write<T>(Stream stream, T value);
    }
}
