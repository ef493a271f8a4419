// Stand-in for Android.Media.AudioManager: the device's stream volumes, kept as set (music starts at half).
using System.Collections.Generic;

namespace Android.Media
{
    public enum Stream { VoiceCall = 0, System = 1, Ring = 2, Music = 3, Alarm = 4, Notification = 5 }

    public partial class AudioManager : Java.Lang.Object
    {
        private const int MaxVolume = 15;
        private readonly Dictionary<Stream, int> _volumes = new Dictionary<Stream, int> { [Stream.Music] = MaxVolume / 2 };

        /// <summary>
        /// Every stream reports a maximum of 15 here; Android's maximum varies by stream and
        /// device.
        /// </summary>
        public int GetStreamMaxVolume(Stream stream) => MaxVolume;
        public int GetStreamVolume(Stream stream) { lock (_volumes) return _volumes.TryGetValue(stream, out var v) ? v : MaxVolume / 2; }
        public void SetStreamVolume(Stream stream, int index, int flags) { lock (_volumes) _volumes[stream] = System.Math.Max(0, System.Math.Min(MaxVolume, index)); }
    }
}
