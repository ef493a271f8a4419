/*
 * Binds the Java class com.android.volley.toolbox.JsonArrayRequest to managed code, following the
 * same JNI pattern as ImageRequest but deriving from JsonRequest. Two constructors create the Java
 * object, one with a method code and a JSONArray request body and one with only a URL and the
 * listeners. Only parseNetworkResponse is bound here, both as a managed call into Java and as a
 * callback Java uses to reach a managed override.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Volley.Toolbox {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.android.volley.toolbox']/class[@name='JsonArrayRequest']"
	[global::Android.Runtime.Register ("com/android/volley/toolbox/JsonArrayRequest", DoNotGenerateAcw=true)]
	public class JsonArrayRequest : global::Volley.Toolbox.JsonRequest {
		/// <summary>
		/// Per-class member cache; it must name this Java class, or the constructors and method
		/// calls below would look up IDs on the wrong type.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/android/volley/toolbox/JsonArrayRequest", typeof (JsonArrayRequest));

		/// <summary>
		/// Hides the inherited class_ref so code in this assembly gets the JsonArrayRequest class
		/// handle, not the JsonRequest one.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returns this type's cache so the runtime does not use the one inherited from
		/// JsonRequest.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Marks this class as the point where bound Java code ends and managed subclasses begin.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used when a Java reference already exists and only a managed wrapper is needed.
		/// </summary>
		protected JsonArrayRequest (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.android.volley.toolbox']/class[@name='JsonArrayRequest']/constructor[@name='JsonArrayRequest' and count(parameter)=5 and parameter[1][@type='int'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='org.json.JSONArray'] and parameter[4][@type='com.android.volley.Response.Listener&lt;org.json.JSONArray&gt;'] and parameter[5][@type='com.android.volley.Response.ErrorListener']]"
		[Register (".ctor", "(ILjava/lang/String;Lorg/json/JSONArray;Lcom/android/volley/Response$Listener;Lcom/android/volley/Response$ErrorListener;)V", "")]
		public unsafe JsonArrayRequest (int method, string url, global::Org.Json.JSONArray jsonRequest, global::Volley.Response.IListener listener, global::Volley.Response.IErrorListener errorListener) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Returns at once if a peer handle is already set, such as when Java activated this
			// object, so no second Java instance is created.
			if (Handle != IntPtr.Zero)
				return;

			IntPtr native_url = JNIEnv.NewString (url);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [5];
				// The int method comes first in the JNI signature, so the URL moves to slot 1 and
				// the slot order differs from the shorter constructor.
				__args [0] = new JniArgumentValue (method);
				__args [1] = new JniArgumentValue (native_url);
				// A null jsonRequest is passed as a Java null; the cast requires a Java-backed
				// object.
				__args [2] = new JniArgumentValue ((jsonRequest == null) ? IntPtr.Zero : ((global::Java.Lang.Object) jsonRequest).Handle);
				__args [3] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
				__args [4] = new JniArgumentValue ((errorListener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) errorListener).Handle);
				// The runtime type is used, so a managed subclass is created as its own Java type.
				var __r = _members.InstanceMethods.StartCreateInstance ("(ILjava/lang/String;Lorg/json/JSONArray;Lcom/android/volley/Response$Listener;Lcom/android/volley/Response$ErrorListener;)V", GetType (), __args);
				// This peer takes over the returned local reference before construction is
				// finished.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(ILjava/lang/String;Lorg/json/JSONArray;Lcom/android/volley/Response$Listener;Lcom/android/volley/Response$ErrorListener;)V", this, __args);
			} finally {
				// Frees the URL's local reference on every path, including when the Java
				// constructor throws.
				JNIEnv.DeleteLocalRef (native_url);
				// Keeps the body and listeners alive until the JNI call is over, so their handles
				// stay valid.
				global::System.GC.KeepAlive (jsonRequest);
				global::System.GC.KeepAlive (listener);
				global::System.GC.KeepAlive (errorListener);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.android.volley.toolbox']/class[@name='JsonArrayRequest']/constructor[@name='JsonArrayRequest' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.android.volley.Response.Listener&lt;org.json.JSONArray&gt;'] and parameter[3][@type='com.android.volley.Response.ErrorListener']]"
		[Register (".ctor", "(Ljava/lang/String;Lcom/android/volley/Response$Listener;Lcom/android/volley/Response$ErrorListener;)V", "")]
		public unsafe JsonArrayRequest (string url, global::Volley.Response.IListener listener, global::Volley.Response.IErrorListener errorListener) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			IntPtr native_url = JNIEnv.NewString (url);
			try {
				// Three slots in signature order: String, Listener, ErrorListener; this form
				// passes no method code and no request body.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_url);
				__args [1] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
				__args [2] = new JniArgumentValue ((errorListener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) errorListener).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Lcom/android/volley/Response$Listener;Lcom/android/volley/Response$ErrorListener;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Lcom/android/volley/Response$Listener;Lcom/android/volley/Response$ErrorListener;)V", this, __args);
			} finally {
				// Only the URL string was created here, so it is the only reference freed; there
				// is no body to keep alive.
				JNIEnv.DeleteLocalRef (native_url);
				global::System.GC.KeepAlive (listener);
				global::System.GC.KeepAlive (errorListener);
			}
		}

		/// <summary>
		/// Kept in a static field so the delegate Java calls cannot be collected, and reused once
		/// created.
		/// </summary>
		static Delegate cb_parseNetworkResponse_Lcom_android_volley_NetworkResponse_;
		static Delegate GetParseNetworkResponse_Lcom_android_volley_NetworkResponse_Handler ()
		{
			if (cb_parseNetworkResponse_Lcom_android_volley_NetworkResponse_ == null)
				cb_parseNetworkResponse_Lcom_android_volley_NetworkResponse_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_ParseNetworkResponse_Lcom_android_volley_NetworkResponse_);
			return cb_parseNetworkResponse_Lcom_android_volley_NetworkResponse_;
		}

		/// <summary>
		/// Java's entry point for parseNetworkResponse; it wraps the handles without owning them
		/// and calls the virtual method so a managed override runs.
		/// </summary>
		static IntPtr n_ParseNetworkResponse_Lcom_android_volley_NetworkResponse_ (IntPtr jnienv, IntPtr native__this, IntPtr native_response)
		{
			global::Volley.Toolbox.JsonArrayRequest __this = global::Java.Lang.Object.GetObject<global::Volley.Toolbox.JsonArrayRequest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Volley.NetworkResponse __response = global::Java.Lang.Object.GetObject<global::Volley.NetworkResponse> (native_response, JniHandleOwnership.DoNotTransfer);
			// Returns a fresh local reference to the managed result, or zero for null, for Java to
			// own.
			return JNIEnv.ToLocalJniHandle (__this.ParseNetworkResponse (__response));
		}

		/// <summary>
		/// The handler name in this attribute links the Java method to the callback getter above.
		/// </summary>
		[Register ("parseNetworkResponse", "(Lcom/android/volley/NetworkResponse;)Lcom/android/volley/Response;", "GetParseNetworkResponse_Lcom_android_volley_NetworkResponse_Handler")]
		protected override unsafe global::Volley.Response ParseNetworkResponse (global::Volley.NetworkResponse response)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((response == null) ? IntPtr.Zero : response.Handle);
				// A virtual Java call, so a Java-side override is used when one exists.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("parseNetworkResponse.(Lcom/android/volley/NetworkResponse;)Lcom/android/volley/Response;", this, __args);
				// Takes ownership of the returned local reference and frees it after wrapping;
				// zero becomes null.
				return global::Java.Lang.Object.GetObject<global::Volley.Response> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (response);
			}
		}

	}
}
