using System;
using Android.Runtime;
using Java.Interop;

namespace Volley {

	// Binding of com.android.volley.Cache$Entry: the Java class does the work; with no Java VM here its calls return defaults.
	[global::Android.Runtime.Register ("com/android/volley/Cache$Entry", DoNotGenerateAcw=true)]
	public partial class CacheEntry : global::Java.Lang.Object {

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/android/volley/Cache$Entry", typeof (CacheEntry));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected CacheEntry (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
