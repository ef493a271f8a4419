/*
 * Returns the album configuration it was constructed with, the same instance on every call,
 * without copying or changing it.
 */
namespace TelmeRia.Slot.Slot.Slot379.Features.Album.Configuration
{
    public class Slot379AlbumReelConfigurationProvider
    {
        private readonly Slot379AlbumConfiguration _albumConfiguration;
        
        public Slot379AlbumReelConfigurationProvider(Slot379AlbumConfiguration albumConfiguration)
        {
            _albumConfiguration = albumConfiguration;
        }

        public Slot379AlbumConfiguration GetConfiguration() =>
            _albumConfiguration;
    }
}
