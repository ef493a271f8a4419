/*
 * Connects INetwork.PerformRequest to Java in both directions. The outbound method passes the
 * request handle to the Java performRequest and wraps the returned NetworkResponse. The inbound n_
 * method is reached through the connector named by the interface's Register attribute. It finds
 * the managed implementation, wraps the request and returns the result as a new local reference.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Volley
{
	/// <summary>
	/// Special invoker for <see cref="T:Volley.INetwork"/>.
	/// </summary>
	/// <java-name>
	/// com.android.volley.Network
	/// </java-name>
	[Register("com/android/volley/Network", DoNotGenerateAcw = true)]
	public class INetworkInvoker : Java.Lang.Object, INetwork
	{
		static IntPtr java_class_ref = JNIEnv.FindClass ("com/android/volley/Network");

		IntPtr class_ref {
			get { return java_class_ref; }
		}

		Type type_ref = typeof (INetwork);

		public INetworkInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		internal static INetwork GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return Java.Lang.Object.GetObject<INetwork> (handle, transfer);
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override Type ThresholdType {
			get { return type_ref; }
		}

		public unsafe NetworkResponse PerformRequest (Request request)
		{
			// Method ID is cached per instance after the first call.
			if (id_PerformRequest_Lcom_android_volley_Request_ == IntPtr.Zero)
				id_PerformRequest_Lcom_android_volley_Request_ = JNIEnv.GetMethodID (class_ref, "performRequest", "(Lcom/android/volley/Request;)Lcom/android/volley/NetworkResponse;");
			var __args = stackalloc JValue [1];
			// A null request goes to Java as null; no local reference is created here, so nothing
			// needs deleting afterwards.
			__args [0] = new JValue (request == null ? IntPtr.Zero : ((Java.Lang.Object) request).Handle);
			// TransferLocalRef hands the returned reference to the NetworkResponse wrapper; a Java
			// null yields null.
			return Java.Lang.Object.GetObject<NetworkResponse> (JNIEnv.CallObjectMethod (Handle, id_PerformRequest_Lcom_android_volley_Request_, __args), JniHandleOwnership.TransferLocalRef);
		}

		static Delegate cb_performRequest_Lcom_android_volley_Request_;
#pragma warning disable 0169
		static Delegate GetPerformRequest_Lcom_android_volley_Request_Handler ()
		{
			// Built once and held in a static field; _JniMarshal_PPL_L matches env, this and one
			// reference in, a reference out.
			if (cb_performRequest_Lcom_android_volley_Request_ == null)
				cb_performRequest_Lcom_android_volley_Request_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_PerformRequest_Lcom_android_volley_Request_);
			return cb_performRequest_Lcom_android_volley_Request_;
		}

		static IntPtr n_PerformRequest_Lcom_android_volley_Request_ (IntPtr jnienv, IntPtr native__this, IntPtr native_request)
		{
			INetwork __this = GetObject<INetwork> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The request reference stays with the caller, so it is wrapped with DoNotTransfer.
			Request request = Java.Lang.Object.GetObject<Request> (native_request, JniHandleOwnership.DoNotTransfer);
			NetworkResponse __ret = __this.PerformRequest (request);
			// Returned as a new local reference that Java receives as the result.
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		IntPtr id_PerformRequest_Lcom_android_volley_Request_;
	}
}
