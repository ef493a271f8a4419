// Stand-in for Monosyne types that the code names in "using static" and alias directives but whose members it does
// not call (yet); and Monosyne.Disposable, the engine's base of disposable objects (Dispose calls Dispose(true) once).
using System;

namespace Monosyne
{
    /// <summary>A disposable object: Dispose calls Dispose(true) once.</summary>
    public abstract class Disposable : IDisposable
    {
        public bool IsDisposed { get; private set; }

        public void Dispose()
        {
            if (IsDisposed) return;
            IsDisposed = true;
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing) { }
    }

    public static class StringLocExtension { }
}

namespace Monosyne.Ext
{
    public static class DeprecatedCommonNodeExtensions { }

    public static class ControlNodeExtensions { }
}

namespace Monosyne.Scene
{
    public class UiNode { }
}

namespace Monosyne.Scene.Positioning
{
    public class Rectangle { }
}

namespace Monosyne.Scene.V3
{
    public enum ControlState { }

    public static class ErrorHelper { }

    public class Transform { }
}

namespace Monosyne.Scene.V3.Controls
{
    public class ScrollView { }
}

namespace Monosyne.Scene.V3.Iso
{
    public class GameObject { }
}
