using System;

namespace Monosyne.Utils
{
    /// <summary>
    /// Watches the memory that lives outside the managed heap (the counterpart of AliveObjectsTracker for managed objects).
    /// </summary>
    public class UnmanagedMemoryTracker
    {
        public event Action UnmanagedLeaksFound;

        private static readonly Lazy<UnmanagedMemoryTracker> _instance = new Lazy<UnmanagedMemoryTracker>(() => new UnmanagedMemoryTracker());

        public static UnmanagedMemoryTracker Instance => _instance.Value;

        public bool IsMemoryLeak => !string.IsNullOrEmpty(LeakData);

        public string LeakData { get; private set; } = string.Empty;

        private UnmanagedMemoryTracker() { }
    }
}
