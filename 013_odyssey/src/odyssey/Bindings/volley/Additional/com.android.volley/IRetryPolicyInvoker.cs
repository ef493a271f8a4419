/*
 * Implements IRetryPolicy over a Java retry policy and supplies native callbacks for managed
 * policies. The two int getters call the Java getters directly and return the int unchanged. Retry
 * passes the error's Throwable handle to the Java retry method. Inbound, the connectors build
 * cached delegates over n_ methods, which find the managed policy and forward the call, returning
 * ints as plain values.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Volley
{
	/// <summary>
	/// Special invoker for <see cref="T:Volley.IRetryPolicy"/>.
	/// </summary>
	/// <java-name>
	/// com.android.volley.RetryPolicy
	/// </java-name>
	[Register("com/android/volley/RetryPolicy", DoNotGenerateAcw = true)]
	public class IRetryPolicyInvoker : Java.Lang.Object, IRetryPolicy
	{
		/// <summary>
		/// Class reference resolved once by the static initializer and shared by all instances.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/android/volley/RetryPolicy");

		IntPtr class_ref {
			get { return java_class_ref; }
		}

		Type type_ref = typeof (IRetryPolicy);

		public IRetryPolicyInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		/// <summary>
		/// Returns the managed object for the handle, with transfer deciding whether that object
		/// takes over the reference.
		/// </summary>
		internal static IRetryPolicy GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return Java.Lang.Object.GetObject<IRetryPolicy> (handle, transfer);
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override Type ThresholdType {
			get { return type_ref; }
		}

		public int CurrentRetryCount {
			get {
				// Resolves the ID on every read rather than caching it; the int result carries no
				// reference to release.
				var __id = JNIEnv.GetMethodID (class_ref, "getCurrentRetryCount", "()I");
				return JNIEnv.CallIntMethod (Handle, __id);
			}
		}

		public int CurrentTimeout {
			get {
				// Same as CurrentRetryCount: ID looked up each time, int returned directly.
				var __id = JNIEnv.GetMethodID (class_ref, "getCurrentTimeout", "()I");
				return JNIEnv.CallIntMethod (Handle, __id);
			}
		}

		public unsafe void Retry (VolleyError p0)
		{
			// Unlike the getters, retry caches its ID per instance after the first call.
			if (id_Retry_Lcom_android_volley_VolleyError_ == IntPtr.Zero)
				id_Retry_Lcom_android_volley_VolleyError_ = JNIEnv.GetMethodID (class_ref, "retry", "(Lcom/android/volley/VolleyError;)V");
			var __args = stackalloc JValue [1];
			// The error's handle is read through Java.Lang.Throwable; null goes to Java as null.
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((Java.Lang.Throwable) p0).Handle);
			JNIEnv.CallVoidMethod (Handle, id_Retry_Lcom_android_volley_VolleyError_, __args);
		}

		static Delegate cb_getCurrentRetryCount;
#pragma warning disable 0169
		static Delegate GetGetCurrentRetryCountHandler ()
		{
			// _JniMarshal_PP_I: env and this in, an int out, matching n_GetCurrentRetryCount.
			if (cb_getCurrentRetryCount == null)
				cb_getCurrentRetryCount = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetCurrentRetryCount);
			return cb_getCurrentRetryCount;
		}

		static int n_GetCurrentRetryCount (IntPtr jnienv, IntPtr native__this)
		{
			IRetryPolicy __this = GetObject<IRetryPolicy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The property value goes back to Java as a plain int, with no reference conversion.
			return __this.CurrentRetryCount;
		}
#pragma warning restore 0169

		static Delegate cb_getCurrentTimeout;
#pragma warning disable 0169
		static Delegate GetGetCurrentTimeoutHandler ()
		{
			// Same int-returning shape as the retry-count handler, cached in its own field.
			if (cb_getCurrentTimeout == null)
				cb_getCurrentTimeout = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetCurrentTimeout);
			return cb_getCurrentTimeout;
		}

		static int n_GetCurrentTimeout (IntPtr jnienv, IntPtr native__this)
		{
			IRetryPolicy __this = GetObject<IRetryPolicy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.CurrentTimeout;
		}
#pragma warning restore 0169

		static Delegate cb_retry_Lcom_android_volley_VolleyError_;
#pragma warning disable 0169
		static Delegate GetRetry_Lcom_android_volley_VolleyError_Handler ()
		{
			// _JniMarshal_PPL_V: env, this and the error reference in, nothing returned.
			if (cb_retry_Lcom_android_volley_VolleyError_ == null)
				cb_retry_Lcom_android_volley_VolleyError_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_Retry_Lcom_android_volley_VolleyError_);
			return cb_retry_Lcom_android_volley_VolleyError_;
		}

		static void n_Retry_Lcom_android_volley_VolleyError_ (IntPtr jnienv, IntPtr native__this, IntPtr native_error)
		{
			IRetryPolicy __this = GetObject<IRetryPolicy> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the error without taking ownership; the reference stays with the caller.
			VolleyError error = Java.Lang.Object.GetObject<VolleyError> (native_error, JniHandleOwnership.DoNotTransfer);
			__this.Retry (error);
		}
#pragma warning restore 0169

		/// <summary>
		/// Only retry has a cached ID; the two getters resolve theirs on each call.
		/// </summary>
		IntPtr id_Retry_Lcom_android_volley_VolleyError_;
	}
}
