/*
 * Implements IResponseDelivery over a Java delivery object and supplies native callbacks for
 * managed implementations. Outbound, postError and both postResponse overloads look up their
 * method IDs once per instance. They pass every argument by handle, with null sent as Java null,
 * and create no local references, so nothing is released afterwards. Inbound, each Get…Handler
 * caches a delegate over a static n_ method. That method resolves the managed peer and wraps each
 * argument without taking ownership before forwarding.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Volley
{
	/// <summary>
	/// Special invoker for <see cref="T:Volley.IResponseDelivery"/>.
	/// </summary>
	/// <java-name>
	/// com.android.volley.ResponseDelivery
	/// </java-name>
	[Register("com/android/volley/ResponseDelivery", DoNotGenerateAcw = true)]
	public class IResponseDeliveryInvoker : Java.Lang.Object, IResponseDelivery
	{
		/// <summary>
		/// Class reference found once by the static initializer and shared by all instances; all
		/// method IDs below come from it.
		/// </summary>
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/android/volley/ResponseDelivery");

		IntPtr class_ref {
			get { return java_class_ref; }
		}

		Type type_ref = typeof (IResponseDelivery);

		public IResponseDeliveryInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		/// <summary>
		/// Returns the managed object for the handle, with transfer deciding whether that object
		/// takes over the reference.
		/// </summary>
		internal static IResponseDelivery GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return Java.Lang.Object.GetObject<IResponseDelivery> (handle, transfer);
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override Type ThresholdType {
			get { return type_ref; }
		}

		public unsafe void PostError (Request p0, VolleyError p1)
		{
			// Looked up only on this instance's first PostError, then reused from the field.
			if (id_PostError_Lcom_android_volley_Request_Lcom_android_volley_VolleyError_ == IntPtr.Zero)
				id_PostError_Lcom_android_volley_Request_Lcom_android_volley_VolleyError_ = JNIEnv.GetMethodID (class_ref, "postError", "(Lcom/android/volley/Request;Lcom/android/volley/VolleyError;)V");
			var __args = stackalloc JValue [2];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((Java.Lang.Object) p0).Handle);
			// VolleyError is a Java.Lang.Throwable, so its handle is read through that base; null
			// goes to Java as null.
			__args [1] = new JValue (p1 == null ? IntPtr.Zero : ((Java.Lang.Throwable) p1).Handle);
			JNIEnv.CallVoidMethod (Handle, id_PostError_Lcom_android_volley_Request_Lcom_android_volley_VolleyError_, __args);
		}

		public unsafe void PostResponse (Request p0, Response p1)
		{
			// The two-argument postResponse has its own ID slot, since a JNI method ID is bound to
			// one signature.
			if (id_PostResponse_Lcom_android_volley_Request_Lcom_android_volley_Response_ == IntPtr.Zero)
				id_PostResponse_Lcom_android_volley_Request_Lcom_android_volley_Response_ = JNIEnv.GetMethodID (class_ref, "postResponse", "(Lcom/android/volley/Request;Lcom/android/volley/Response;)V");
			var __args = stackalloc JValue [2];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((Java.Lang.Object) p0).Handle);
			__args [1] = new JValue (p1 == null ? IntPtr.Zero : ((Java.Lang.Object) p1).Handle);
			JNIEnv.CallVoidMethod (Handle, id_PostResponse_Lcom_android_volley_Request_Lcom_android_volley_Response_, __args);
		}

		public unsafe void PostResponse (Request p0, Response p1, Java.Lang.IRunnable p2)
		{
			if (id_PostResponse_Lcom_android_volley_Request_Lcom_android_volley_Response_Ljava_lang_Runnable_ == IntPtr.Zero)
				id_PostResponse_Lcom_android_volley_Request_Lcom_android_volley_Response_Ljava_lang_Runnable_ = JNIEnv.GetMethodID (class_ref, "postResponse", "(Lcom/android/volley/Request;Lcom/android/volley/Response;Ljava/lang/Runnable;)V");
			var __args = stackalloc JValue [3];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((Java.Lang.Object) p0).Handle);
			__args [1] = new JValue (p1 == null ? IntPtr.Zero : ((Java.Lang.Object) p1).Handle);
			// The runnable arrives as an interface and is cast to Java.Lang.Object both to test
			// for null and to read its handle. A non-null runnable that is not a Java.Lang.Object
			// therefore makes the cast throw.
			__args [2] = new JValue (((Java.Lang.Object) p2) == null ? IntPtr.Zero : ((Java.Lang.Object) ((Java.Lang.IRunnable) p2)).Handle);
			JNIEnv.CallVoidMethod (Handle, id_PostResponse_Lcom_android_volley_Request_Lcom_android_volley_Response_Ljava_lang_Runnable_, __args);
		}

		static Delegate cb_postError_Lcom_android_volley_Request_Lcom_android_volley_VolleyError_;
#pragma warning disable 0169
		static Delegate GetPostError_Lcom_android_volley_Request_Lcom_android_volley_VolleyError_Handler ()
		{
			// _JniMarshal_PPLL_V: env, this, request and error in, nothing returned.
			if (cb_postError_Lcom_android_volley_Request_Lcom_android_volley_VolleyError_ == null)
				cb_postError_Lcom_android_volley_Request_Lcom_android_volley_VolleyError_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_PostError_Lcom_android_volley_Request_Lcom_android_volley_VolleyError_);
			return cb_postError_Lcom_android_volley_Request_Lcom_android_volley_VolleyError_;
		}

		static void n_PostError_Lcom_android_volley_Request_Lcom_android_volley_VolleyError_ (IntPtr jnienv, IntPtr native__this, IntPtr native_request, IntPtr native_error)
		{
			// The Java this belongs to the JNI frame, so the peer lookup uses DoNotTransfer.
			IResponseDelivery __this = GetObject<IResponseDelivery> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Request request = Java.Lang.Object.GetObject<Request> (native_request, JniHandleOwnership.DoNotTransfer);
			// Wraps the error as a VolleyError without taking its reference.
			VolleyError error = Java.Lang.Object.GetObject<VolleyError> (native_error, JniHandleOwnership.DoNotTransfer);
			__this.PostError (request, error);
		}
#pragma warning restore 0169

		static Delegate cb_postResponse_Lcom_android_volley_Request_Lcom_android_volley_Response_;
#pragma warning disable 0169
		static Delegate GetPostResponse_Lcom_android_volley_Request_Lcom_android_volley_Response_Handler ()
		{
			// Same _JniMarshal_PPLL_V shape as postError, but cached in its own field, so each
			// Java method gets its own delegate.
			if (cb_postResponse_Lcom_android_volley_Request_Lcom_android_volley_Response_ == null)
				cb_postResponse_Lcom_android_volley_Request_Lcom_android_volley_Response_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_PostResponse_Lcom_android_volley_Request_Lcom_android_volley_Response_);
			return cb_postResponse_Lcom_android_volley_Request_Lcom_android_volley_Response_;
		}

		static void n_PostResponse_Lcom_android_volley_Request_Lcom_android_volley_Response_ (IntPtr jnienv, IntPtr native__this, IntPtr native_request, IntPtr native_response)
		{
			IResponseDelivery __this = GetObject<IResponseDelivery> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Request request = Java.Lang.Object.GetObject<Request> (native_request, JniHandleOwnership.DoNotTransfer);
			Response response = Java.Lang.Object.GetObject<Response> (native_response, JniHandleOwnership.DoNotTransfer);
			__this.PostResponse (request, response);
		}
#pragma warning restore 0169

		static Delegate cb_postResponse_Lcom_android_volley_Request_Lcom_android_volley_Response_Ljava_lang_Runnable_;
#pragma warning disable 0169
		static Delegate GetPostResponse_Lcom_android_volley_Request_Lcom_android_volley_Response_Ljava_lang_Runnable_Handler ()
		{
			// Three reference arguments, hence _JniMarshal_PPLLL_V.
			if (cb_postResponse_Lcom_android_volley_Request_Lcom_android_volley_Response_Ljava_lang_Runnable_ == null)
				cb_postResponse_Lcom_android_volley_Request_Lcom_android_volley_Response_Ljava_lang_Runnable_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_V) n_PostResponse_Lcom_android_volley_Request_Lcom_android_volley_Response_Ljava_lang_Runnable_);
			return cb_postResponse_Lcom_android_volley_Request_Lcom_android_volley_Response_Ljava_lang_Runnable_;
		}

		static void n_PostResponse_Lcom_android_volley_Request_Lcom_android_volley_Response_Ljava_lang_Runnable_ (IntPtr jnienv, IntPtr native__this, IntPtr native_request, IntPtr native_response, IntPtr native_runnable)
		{
			IResponseDelivery __this = GetObject<IResponseDelivery> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Request request = Java.Lang.Object.GetObject<Request> (native_request, JniHandleOwnership.DoNotTransfer);
			Response response = Java.Lang.Object.GetObject<Response> (native_response, JniHandleOwnership.DoNotTransfer);
			// Resolved through GetObject for the IRunnable interface, giving a managed object that
			// implements it; the reference stays with the caller.
			Java.Lang.IRunnable runnable = Java.Lang.Object.GetObject<Java.Lang.IRunnable> (native_runnable, JniHandleOwnership.DoNotTransfer);
			__this.PostResponse (request, response, runnable);
		}
#pragma warning restore 0169

		/// <summary>
		/// One cached method ID per outbound method, zero until first use; the two postResponse
		/// overloads need separate slots because their signatures differ.
		/// </summary>
		IntPtr id_PostError_Lcom_android_volley_Request_Lcom_android_volley_VolleyError_;
		IntPtr id_PostResponse_Lcom_android_volley_Request_Lcom_android_volley_Response_;
		IntPtr id_PostResponse_Lcom_android_volley_Request_Lcom_android_volley_Response_Ljava_lang_Runnable_;
	}
}
