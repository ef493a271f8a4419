// Stand-in for the maker's ApiCommunication library: the mark of a request sent form-encoded, and the content
// type that such requests go with (the lobby service API names it).
using System;

namespace ApiCommunication.Network
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class FormEncodedAttribute : Attribute
    {
        public const string DefaultContentType = Communication.FormContentType;
    }
}
