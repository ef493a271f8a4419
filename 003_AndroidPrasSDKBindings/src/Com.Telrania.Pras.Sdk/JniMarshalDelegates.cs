using System;

// The JNI marshal delegate of the Pras SDK binding (IPrasSDKInvoker.startPurchase) that the other bindings'
// generated delegates (013_odyssey JniMarshalDelegates.cs) do not have.
internal delegate void _JniMarshal_PPLLLL_V (IntPtr jnienv, IntPtr klass, IntPtr p0, IntPtr p1, IntPtr p2, IntPtr p3);
