/*
 * Adapts a named entry in remote resource storage to IStreamSource, opening a new read stream on
 * each OpenStream call; it holds no stream itself, so Dispose has nothing to release and returned
 * streams belong to the caller.
 */
using System.IO;
using Monosyne.Utils;
using RemoteResources;

namespace Slots.Common.RemoteResource.Assets.Logic
{
    public class StorageStreamSourceRemoteAssets : Monosyne.Disposable, IStreamSource
    {
        private readonly IRemoteResourceStorage _storage;
        private readonly string _name;

        public StorageStreamSourceRemoteAssets(IRemoteResourceStorage storage, string name)
        {
            _storage = storage;
            _name = name;
        }

        public Stream OpenStream()
        {
            return _storage.OpenRead(_name);
        }

        protected override void Dispose(bool disposing)
        {
	        //nothing
        }
    }
}
