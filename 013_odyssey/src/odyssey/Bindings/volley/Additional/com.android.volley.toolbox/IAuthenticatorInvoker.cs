/*
 * Bridges IAuthenticator over JNI in both directions. Managed calls on an invoker look up the Java
 * method and call it on the wrapped Java object, converting strings to and from Java strings. Java
 * calls into a managed implementation arrive through the static n_ methods. The runtime gets their
 * delegates from the Get…Handler connectors named in the interface's Register attributes, and each
 * n_ method finds the managed peer for the Java this and forwards the call.
 */
using System;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace Volley.Toolbox
{
	/// <summary>
	/// Special invoker for <see cref="T:Volley.Toolbox.IAuthenticator"/>.
	/// </summary>
	/// <java-name>
	/// com.android.volley.toolbox.Authenticator
	/// </java-name>
	[global::Android.Runtime.Register ("com/android/volley/toolbox/Authenticator", DoNotGenerateAcw=true)]
	public class IAuthenticatorInvoker : Java.Lang.Object, IAuthenticator {
		/// <summary>
		/// Class reference resolved once by the static initializer and shared by all instances;
		/// method IDs below are looked up against it.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/android/volley/toolbox/Authenticator");

		IntPtr class_ref {
			get { return java_class_ref; }
		}

		Type type_ref = typeof (IAuthenticator);

		public IAuthenticatorInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}
		
		internal static IAuthenticator GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IAuthenticator>(handle, transfer);
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override Type ThresholdType {
			get { return type_ref; }
		}
			
		public string AuthToken {
			get {
				// Resolves the method ID on every read rather than caching it; the returned Java
				// string is a local reference that GetString converts and then releases.
				var __id = JNIEnv.GetMethodID (class_ref, "getAuthToken", "()Ljava/lang/String;");
				return JNIEnv.GetString (JNIEnv.CallObjectMethod  (Handle, __id), JniHandleOwnership.TransferLocalRef);
			}
		}

		public unsafe void InvalidateAuthToken (string p0)
		{
			// Method ID is cached per instance, so only the first call on this instance looks it
			// up.
			if (id_InvalidateAuthToken_Ljava_lang_String_ == IntPtr.Zero)
				id_InvalidateAuthToken_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "invalidateAuthToken", "(Ljava/lang/String;)V");
			// The Java copy of the argument is a local reference, deleted in finally so it is
			// released even if the Java call throws.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				JNIEnv.CallVoidMethod (Handle, id_InvalidateAuthToken_Ljava_lang_String_, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate cb_getAuthToken;
#pragma warning disable 0169
		static Delegate GetGetAuthTokenHandler ()
		{
			// Built on first request and kept in a static field, so later requests reuse one
			// delegate and it stays reachable.
			if (cb_getAuthToken == null)
				cb_getAuthToken = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetAuthToken);
			return cb_getAuthToken;
		}
		
		static IntPtr n_GetAuthToken (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer: the this reference belongs to the JNI call frame, so the peer lookup
			// must not release it.
			IAuthenticator __this = global::Java.Lang.Object.GetObject<IAuthenticator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string __ret = __this.AuthToken;
			// A new local reference that Java receives as the method's return value.
			return JNIEnv.NewString (__ret);
		}
#pragma warning restore 0169

		static Delegate cb_invalidateAuthToken_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetInvalidateAuthToken_Ljava_lang_String_Handler ()
		{
			if (cb_invalidateAuthToken_Ljava_lang_String_ == null)
				cb_invalidateAuthToken_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_InvalidateAuthToken_Ljava_lang_String_);
			return cb_invalidateAuthToken_Ljava_lang_String_;
		}

		static void n_InvalidateAuthToken_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_authTokenToInvalidate)
		{
			IAuthenticator __this = global::Java.Lang.Object.GetObject<IAuthenticator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Converted without taking ownership, since the caller still owns the argument
			// reference.
			string authTokenToInvalidate = JNIEnv.GetString (native_authTokenToInvalidate, JniHandleOwnership.DoNotTransfer);
			__this.InvalidateAuthToken (authTokenToInvalidate);
		}
#pragma warning restore 0169

		IntPtr id_InvalidateAuthToken_Ljava_lang_String_;
}
}
