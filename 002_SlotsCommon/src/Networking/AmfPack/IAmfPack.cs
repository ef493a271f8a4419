/*
 * Serializes a pack of API requests into one byte array and deserializes a response stream into
 * responses fetched by request number.
 */
using ApiCommunication.Amf;
using System.Collections.Generic;
using System.IO;

namespace Slots.Common.Network.Amf
{
    public interface IDtoFormatter
    {
        IDeserializedResponse DeserializeGroup(Stream stream, int expectedCount);
        byte[] SerializeGroup(IEnumerable<ApiNetRequestContext> requestPack);
    }
    public interface IDeserializedResponse
    {
        ApiResponses.ClientResponse Get(int requestNumber);
    }
}
