// Stand-in for the Monosyne engine's audio: the game's audio support, the platform's audio device with its
// mastering voice, sound resources, the Ogg Vorbis decoder, and the players (SoundPlayer for a loaded sound,
// StreamingPlayer for a decoded stream). Plain: nothing is heard; the players keep their state, and a play
// finishes at once (a looping one keeps playing until stopped).
using System;
using System.IO;

namespace Monosyne.Audio
{
    /// <summary>The engine's audio support that the players are created on.</summary>
    public class AudioSupport
    {
    }

    /// <summary>A voice with a volume (the mastering voice scales all sounds).</summary>
    public class Voice
    {
        public float Volume { get; set; } = 1f;
    }

    /// <summary>The platform's audio device.</summary>
    public class AudioDevice
    {
        public Voice MasteringVoice { get; } = new Voice();
    }

    /// <summary>A sound loaded in full.</summary>
    public class SoundResource : IDisposable
    {
        public SoundResource(string name) { Name = name; }
        public string Name { get; }
        public bool IsDisposed { get; private set; }
        public void Dispose() { IsDisposed = true; }
    }

    /// <summary>Decodes a sound stream.</summary>
    public interface IAudioDecoder : IDisposable
    {
    }
}

namespace Monosyne.Audio.Ogg
{
    /// <summary>Decodes an Ogg Vorbis stream (keeps the stream; disposing closes it).</summary>
    public class OggVorbisDecoder : Monosyne.Audio.IAudioDecoder
    {
        private OggVorbisDecoder(Stream stream, int bufferSize) { Stream = stream; BufferSize = bufferSize; }
        public Stream Stream { get; }
        public int BufferSize { get; }

        public static OggVorbisDecoder CreateOggVorbisDecoder(Stream stream, int bufferSize)
            => stream == null ? null : new OggVorbisDecoder(stream, bufferSize);

        public void Dispose() { Stream?.Dispose(); }
    }
}

namespace Monosyne.AudioPlayers
{
    using Monosyne.Audio;
    using Monosyne.Threading;

    public enum PlayerState { Stopped, Playing, Paused, SchedulingStart }

    /// <summary>What both players share: the state, looping; a play that does not loop finishes at once.</summary>
    public abstract class AudioPlayer : IDisposable
    {
        protected AudioPlayer(AudioSupport audioSupport, IThreadEnvironment threadEnvironment)
        {
            AudioSupport = audioSupport;
            ThreadEnvironment = threadEnvironment;
        }

        public AudioSupport AudioSupport { get; }
        public IThreadEnvironment ThreadEnvironment { get; }
        public bool Looping { get; set; }
        public PlayerState State { get; private set; }
        public bool IsDisposed { get; private set; }
        public event Action Finished;

        public void Play()
        {
            State = PlayerState.Playing;
            if (!Looping) Finish();
        }

        public void Pause() { if (State == PlayerState.Playing) State = PlayerState.Paused; }
        public void Resume() { if (State == PlayerState.Paused) State = PlayerState.Playing; }
        public void Stop() { State = PlayerState.Stopped; }

        private void Finish()
        {
            State = PlayerState.Stopped;
            Finished?.Invoke();
        }

        public virtual void Dispose() { State = PlayerState.Stopped; IsDisposed = true; }
    }

    /// <summary>Plays a loaded sound.</summary>
    public class SoundPlayer : AudioPlayer
    {
        public SoundPlayer(AudioSupport audioSupport, IThreadEnvironment threadEnvironment) : base(audioSupport, threadEnvironment) { }
        public SoundResource SoundResource { get; set; }
    }

    /// <summary>Plays a sound as its decoder decodes it, through a ring of buffers.</summary>
    public class StreamingPlayer : AudioPlayer
    {
        public StreamingPlayer(AudioSupport audioSupport, IThreadEnvironment threadEnvironment, int buffersCount, int bufferSize)
            : base(audioSupport, threadEnvironment)
        {
            BuffersCount = buffersCount;
            BufferSize = bufferSize;
        }

        public int BuffersCount { get; }
        public int BufferSize { get; }
        public IAudioDecoder Decoder { get; set; }
    }
}

namespace Monosyne
{
    public partial class Game
    {
        private Monosyne.Audio.AudioSupport _audioSupport;
        public Monosyne.Audio.AudioSupport AudioSupport => _audioSupport ?? (_audioSupport = new Monosyne.Audio.AudioSupport());
    }
}

namespace Monosyne.Platform
{
    public partial interface IPlatform
    {
        Monosyne.Audio.AudioDevice AudioDevice { get; }
    }

    public partial class Platform
    {
        public Monosyne.Audio.AudioDevice AudioDevice { get; } = new Monosyne.Audio.AudioDevice();
    }
}
