/*
 * Wraps a Java error class that derives from ServerError and adds only constructors: one with no
 * arguments and one taking a NetworkResponse. Each creates the Java object only when none is bound
 * yet, then binds it to this instance with start, bind and finish steps.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Volley {
	[global::Android.Runtime.Register ("com/android/volley/ClientError", DoNotGenerateAcw=true)]
	public class ClientError : global::Volley.ServerError {

		/// <summary>
		/// JNI class data for this class, shared by all instances; the handle and type overrides
		/// below read from it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/android/volley/ClientError", typeof (global::Volley.ClientError));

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
		/// Wraps an existing Java object; transfer says whether this wrapper owns the reference.
		/// </summary>
		protected ClientError (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe ClientError () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// An already bound instance keeps its Java object, and no new one is created.
			if (Handle != IntPtr.Zero)
				return;

			var __tr = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (__tr.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		[global::Android.Runtime.Register (".ctor", "(Lcom/android/volley/NetworkResponse;)V", "")]
		public unsafe ClientError (global::Volley.NetworkResponse? networkResponse) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null response is sent to Java as a null reference.
				__args [0] = new JniArgumentValue ((networkResponse == null) ? IntPtr.Zero : networkResponse.Handle);
				var __tr = _members.InstanceMethods.StartCreateInstance ("(Lcom/android/volley/NetworkResponse;)V", GetType (), __args);
				SetHandle (__tr.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/android/volley/NetworkResponse;)V", this, __args);
			} finally {
				// Keeps the response wrapper alive until the Java constructor finishes, so its
				// handle stays valid.
				global::System.GC.KeepAlive (networkResponse);
			}
		}

	}
}
