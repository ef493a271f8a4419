/*
 * Wraps a JsonFormatter so that each serialize and deserialize call first runs the
 * background-thread guard and then delegates unchanged.
 */
using System;
using ApiCommunication.Network;
using Slots.Common.Utils;

namespace Slots.Common.NetworkV2.Json
{
    public class GuardedJsonFormatter : IDtoFormatter
    {
        private readonly JsonFormatter _formatter;

        public GuardedJsonFormatter(JsonFormatter formatter)
        {
            _formatter = formatter;
        }

        public object Deserialize(Type type, string strData)
        {
            // The guard runs before delegating, so its check comes ahead of any parsing work.
            Guard.EnsureThread(ThreadType.Background);
            return _formatter.Deserialize(type, strData);
        }

        public T Deserialize<T>(string strData)
        {
            Guard.EnsureThread(ThreadType.Background);
            return _formatter.Deserialize<T>(strData);
        }

        public byte[] Serialize(object dto)
        {
            Guard.EnsureThread(ThreadType.Background);
            return _formatter.Serialize(dto);
        }
    }
}
