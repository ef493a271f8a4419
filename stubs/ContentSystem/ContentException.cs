// Stand-in for the engine's ContentSystem library: the error it raises when content cannot be loaded (callers
// catch it to fall back to other content). Here missing scene resources load as blank placeholders, so nothing
// raises it yet.
using System;

namespace ContentSystem
{
    public class ContentException : Exception
    {
        public ContentException(string message, Exception innerException = null) : base(message, innerException)
        {
        }
    }
}
