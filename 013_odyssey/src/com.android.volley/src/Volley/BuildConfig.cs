/*
 * Wraps a Java build-information class and copies its static fields as C# constants, so reading
 * them needs no JNI call. The parameterless constructor creates a Java instance with the same
 * start, bind and finish steps the other wrappers use.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Volley {
	[global::Android.Runtime.Register ("com/android/volley/BuildConfig", DoNotGenerateAcw=true)]
	public sealed class BuildConfig : global::Java.Lang.Object {

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/android/volley/BuildConfig", typeof (global::Volley.BuildConfig));

		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
		}

		protected override IntPtr ThresholdClass {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		protected override global::System.Type ThresholdType {
			get {
				return _members.ManagedPeerType;
			}
		}

		/// <summary>
		/// Internal, so only the runtime and this assembly can wrap an existing Java reference as
		/// this type.
		/// </summary>
		internal BuildConfig (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe BuildConfig () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips Java object creation when this instance is already bound to one.
			if (Handle != IntPtr.Zero)
				return;

			var __tr = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (__tr.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		// The following are fields from: Volley.BuildConfig
		[global::Android.Runtime.Register ("APPLICATION_ID")]
		public const global::System.String? ApplicationId = (global::System.String?) @"com.android.volley";

		/// <summary>
		/// Each constant names its Java field in Register. Being const, its value is copied into
		/// calling code when that code is compiled, so a changed value needs those callers rebuilt.
		/// </summary>
		[global::Android.Runtime.Register ("BUILD_TYPE")]
		public const global::System.String? BuildType = (global::System.String?) @"release";

		/// <summary>
		/// The expression 0 != 0 evaluates to false.
		/// </summary>
		[global::Android.Runtime.Register ("DEBUG")]
		public const bool Debug = (bool) (0 != 0);

		[global::Android.Runtime.Register ("FLAVOR")]
		public const global::System.String? Flavor = (global::System.String?) @"";

		[global::Android.Runtime.Register ("VERSION_CODE")]
		public const int VersionCode = (int) 1;

		[global::Android.Runtime.Register ("VERSION_NAME")]
		public const global::System.String? VersionName = (global::System.String?) @"1.0";
	}
}
