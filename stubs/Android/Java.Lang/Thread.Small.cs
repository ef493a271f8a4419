// Part of the Android stand-in (Java.Lang): the peer constructor of Thread that bindings of Thread subclasses
// (Volley's CacheDispatcher) chain to.
using System;
using Android.Runtime;

namespace Java.Lang
{
    public partial class Thread
    {
        protected Thread(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer) { }
    }
}
