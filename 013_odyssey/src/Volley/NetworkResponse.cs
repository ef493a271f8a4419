using System;
using Android.Runtime;
using Java.Interop;

namespace Volley {

	// Binding of com.android.volley.NetworkResponse: the Java class does the work; with no Java VM here its calls return defaults.
	[global::Android.Runtime.Register ("com/android/volley/NetworkResponse", DoNotGenerateAcw=true)]
	public partial class NetworkResponse : global::Java.Lang.Object {

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/android/volley/NetworkResponse", typeof (NetworkResponse));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected NetworkResponse (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
