/*
 * Wraps a Java exception class so managed code can create, throw and inspect it. Each constructor
 * works only when no Java object is bound yet. It turns its arguments into JNI values, creates the
 * Java object through StartCreateInstance, and takes ownership of the returned reference with
 * SetHandle. FinishCreateInstance then completes construction with the same signature and
 * arguments. ResolutionIntent calls the Java getter through a virtual call.
 * GetGetResolutionIntentHandler and n_GetResolutionIntent route Java-side calls of that getter
 * back to the managed property, so a managed override is honored.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Volley {
	[global::Android.Runtime.Register ("com/android/volley/AuthFailureError", DoNotGenerateAcw=true)]
	public class AuthFailureError : global::Volley.VolleyError {

		/// <summary>
		/// Holds the JNI class data for this Java class, created once and shared by every instance;
		/// class_ref, ThresholdClass and ThresholdType all read from it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/android/volley/AuthFailureError", typeof (global::Volley.AuthFailureError));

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
		/// Used when the runtime wraps a Java object that already exists; transfer says whether
		/// this wrapper takes over the reference.
		/// </summary>
		protected AuthFailureError (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe AuthFailureError () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a Java object is already bound to this instance, no second one is created.
			if (Handle != IntPtr.Zero)
				return;

			// Start and Finish must use the same JNI signature; the local reference from Start is
			// handed to SetHandle with TransferLocalRef, so it is not deleted here.
			var __tr = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (__tr.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		[global::Android.Runtime.Register (".ctor", "(Landroid/content/Intent;)V", "")]
		public unsafe AuthFailureError (global::Android.Content.Intent? intent) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null intent is passed to Java as a null reference; otherwise the wrapper's own
				// handle is passed.
				__args [0] = new JniArgumentValue ((intent == null) ? IntPtr.Zero : ((global::Java.Lang.Object) intent).Handle);
				var __tr = _members.InstanceMethods.StartCreateInstance ("(Landroid/content/Intent;)V", GetType (), __args);
				SetHandle (__tr.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/content/Intent;)V", this, __args);
			} finally {
				// Keeps the managed wrapper reachable until the Java constructor has returned, so
				// its handle stays valid during the call.
				global::System.GC.KeepAlive (intent);
			}
		}

		[global::Android.Runtime.Register (".ctor", "(Lcom/android/volley/NetworkResponse;)V", "")]
		public unsafe AuthFailureError (global::Volley.NetworkResponse? response) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((response == null) ? IntPtr.Zero : response.Handle);
				var __tr = _members.InstanceMethods.StartCreateInstance ("(Lcom/android/volley/NetworkResponse;)V", GetType (), __args);
				SetHandle (__tr.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/android/volley/NetworkResponse;)V", this, __args);
			} finally {
				global::System.GC.KeepAlive (response);
			}
		}

		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;)V", "")]
		public unsafe AuthFailureError (string? message) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// NewString creates a JNI local reference for the message, and the finally block
			// deletes it even if construction throws.
			IntPtr native_message = JNIEnv.NewString (message);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_message);
				var __tr = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;)V", GetType (), __args);
				SetHandle (__tr.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_message);
			}
		}

		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;Ljava/lang/Exception;)V", "")]
		public unsafe AuthFailureError (string? message, global::Java.Lang.Exception? reason) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			IntPtr native_message = JNIEnv.NewString (message);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_message);
				// The reason's handle is taken through Throwable; a null reason becomes a null
				// Java argument.
				__args [1] = new JniArgumentValue ((reason == null) ? IntPtr.Zero : ((global::Java.Lang.Throwable) reason).Handle);
				var __tr = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Ljava/lang/Exception;)V", GetType (), __args);
				SetHandle (__tr.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Ljava/lang/Exception;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_message);
				global::System.GC.KeepAlive (reason);
			}
		}

		public unsafe virtual global::Android.Content.Intent? ResolutionIntent {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.android.volley']/class[@name='AuthFailureError']/method[@name='getResolutionIntent' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getResolutionIntent", "()Landroid/content/Intent;", "GetGetResolutionIntentHandler")]
			get {
				const string __id = "getResolutionIntent.()Landroid/content/Intent;";
				// A virtual call, so an override in a Java subclass runs; the returned local
				// reference is passed on with TransferLocalRef and is owned by the resulting
				// wrapper.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Android.Content.Intent> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// The delegate is created once and kept in a static field so it stays alive for as long as
		/// Java may call it.
		/// </summary>
		static Delegate? cb_getResolutionIntent;
#pragma warning disable 0169
		static Delegate GetGetResolutionIntentHandler ()
		{
			if (cb_getResolutionIntent == null)
				cb_getResolutionIntent = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetResolutionIntent);
			return cb_getResolutionIntent;
		}

		/// <summary>
		/// Entered from Java: it wraps the Java object without taking ownership, reads the managed
		/// property (which a subclass may override), and returns the result as a new local JNI
		/// handle.
		/// </summary>
		static IntPtr n_GetResolutionIntent (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Volley.AuthFailureError> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.ResolutionIntent);
		}
#pragma warning restore 0169
	}
}
