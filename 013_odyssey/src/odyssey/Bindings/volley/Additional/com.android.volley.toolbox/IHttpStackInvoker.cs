/*
 * Forwards IHttpStack.PerformRequest across JNI both ways. The managed path turns the header
 * dictionary into a Java map and calls performRequest on the wrapped Java object, then wraps the
 * returned response. The Java path is reached through the connector named in the interface's
 * Register attribute. It rebuilds the request and map as managed views, calls the managed
 * implementation and returns a local reference to its result.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;
using Org.Apache.Http;

namespace Volley.Toolbox
{
	/// <summary>
	/// Special invoker for <see cref="T:Volley.Toolbox.IHttpStack"/>.
	/// </summary>
	/// <java-name>
	/// com.android.volley.toolbox.HttpStack
	/// </java-name>
	[Register("com/android/volley/toolbox/HttpStack", DoNotGenerateAcw = true)]
	public class IHttpStackInvoker : Java.Lang.Object, IHttpStack
	{
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/android/volley/toolbox/HttpStack");

		IntPtr class_ref {
			get { return java_class_ref; }
		}

		Type type_ref = typeof (IHttpStack);

		public IHttpStackInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		internal static IHttpStack GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return Java.Lang.Object.GetObject<IHttpStack> (handle, transfer);
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override Type ThresholdType {
			get { return type_ref; }
		}

		public unsafe IHttpResponse PerformRequest (Request p0, System.Collections.Generic.IDictionary<string, string> p1)
		{
			if (id_PerformRequest_Lcom_android_volley_Request_Ljava_util_Map_ == IntPtr.Zero)
				id_PerformRequest_Lcom_android_volley_Request_Ljava_util_Map_ = JNIEnv.GetMethodID (class_ref, "performRequest", "(Lcom/android/volley/Request;Ljava/util/Map;)Lorg/apache/http/HttpResponse;");
			// Null headers go to Java as null; otherwise the dictionary is converted to a Java map
			// held by a local reference.
			IntPtr native_p1 = p1 == null ? IntPtr.Zero : Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (p1);
			try {
				var __args = stackalloc JValue [2];
				__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((Java.Lang.Object) p0).Handle);
				__args [1] = new JValue (native_p1);
				// The response's local reference is handed to the wrapper through
				// TransferLocalRef.
				IHttpResponse __ret = Java.Lang.Object.GetObject<IHttpResponse> (JNIEnv.CallObjectMethod (Handle, id_PerformRequest_Lcom_android_volley_Request_Ljava_util_Map_, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				// Only a non-null dictionary produced a local reference, so only then is one
				// deleted; this also runs if the Java call throws.
				if (p1 != null)
					JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		static Delegate cb_performRequest_Lcom_android_volley_Request_Ljava_util_Map_;
#pragma warning disable 0169
		static Delegate GetPerformRequest_Lcom_android_volley_Request_Ljava_util_Map_Handler ()
		{
			if (cb_performRequest_Lcom_android_volley_Request_Ljava_util_Map_ == null)
				cb_performRequest_Lcom_android_volley_Request_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_PerformRequest_Lcom_android_volley_Request_Ljava_util_Map_);
			return cb_performRequest_Lcom_android_volley_Request_Ljava_util_Map_;
		}

		static IntPtr n_PerformRequest_Lcom_android_volley_Request_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_request, IntPtr native_additionalHeaders)
		{
			IHttpStack __this = GetObject<IHttpStack> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Request request = Java.Lang.Object.GetObject<Request> (native_request, JniHandleOwnership.DoNotTransfer);
			// Wraps the Java map as a managed dictionary without taking ownership of its
			// reference.
			IDictionary<string, string> additionalHeaders = Android.Runtime.JavaDictionary<string, string>.FromJniHandle (native_additionalHeaders, JniHandleOwnership.DoNotTransfer);
			IHttpResponse __ret = __this.PerformRequest (request, additionalHeaders);
			// Converts the managed response to a fresh local reference, which Java receives as the
			// return value.
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		/// <summary>
		/// Per-instance method ID cache, zero until the first PerformRequest.
		/// </summary>
		IntPtr id_PerformRequest_Lcom_android_volley_Request_Ljava_util_Map_;
	}
}
