/*
 * Exposes the Java class com.android.volley.toolbox.ImageRequest to managed code through JNI; its
 * members forward to the Java object or are called from it, and none holds image logic of its own.
 * Each public constructor converts its arguments to JNI values, creates the Java instance, binds
 * it to this peer and then completes construction. DeliverResponse and ParseNetworkResponse invoke
 * the Java methods, while the static n_ methods let Java reach managed overrides through the
 * handler getters named in the Register attributes. The three constants are C# const, so their
 * values are copied into calling code when that code is compiled.
 */
using System;
using System.Linq;
using Android.Runtime;
using Java.Interop;

namespace Volley.Toolbox {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.android.volley.toolbox']/class[@name='ImageRequest']"
	[global::Android.Runtime.Register ("com/android/volley/toolbox/ImageRequest", DoNotGenerateAcw=true)]
	public class ImageRequest : global::Volley.Request {
		// The following are fields from: com.android.volley.toolbox.ImageRequest

		// Metadata.xml XPath field reference: path="/api/package[@name='com.android.volley.toolbox']/class[@name='ImageRequest']/field[@name='DEFAULT_IMAGE_BACKOFF_MULT']"
		[Register ("DEFAULT_IMAGE_BACKOFF_MULT")]
		public const float DefaultImageBackoffMult = 2f;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.android.volley.toolbox']/class[@name='ImageRequest']/field[@name='DEFAULT_IMAGE_MAX_RETRIES']"
		[Register ("DEFAULT_IMAGE_MAX_RETRIES")]
		public const int DefaultImageMaxRetries = 2;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.android.volley.toolbox']/class[@name='ImageRequest']/field[@name='DEFAULT_IMAGE_TIMEOUT_MS']"
		[Register ("DEFAULT_IMAGE_TIMEOUT_MS")]
		public const int DefaultImageTimeoutMs = 1000;

		/// <summary>
		/// Shared by every instance and every static member here; it resolves the Java class by its
		/// JNI name and caches the method IDs used by the constructor and Invoke calls below.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/android/volley/toolbox/ImageRequest", typeof (ImageRequest));

		/// <summary>
		/// Hides the base class_ref with the JNI class handle of this Java type, so code in this
		/// assembly can get the ImageRequest class rather than the base Request class.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Lets the runtime and base classes find this type's member cache instead of the cache for
		/// Request.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Gives the runtime this class as the boundary between the bound Java type and managed
		/// subclasses, which it uses to decide how calls are dispatched.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// The managed counterpart of ThresholdClass; both must name the same type level or
		/// dispatch decisions would disagree.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object; transfer says whether this wrapper takes over the given
		/// reference or leaves it with the caller.
		/// </summary>
		protected ImageRequest (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.android.volley.toolbox']/class[@name='ImageRequest']/constructor[@name='ImageRequest' and count(parameter)=6 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.android.volley.Response.Listener&lt;android.graphics.Bitmap&gt;'] and parameter[3][@type='int'] and parameter[4][@type='int'] and parameter[5][@type='android.graphics.Bitmap.Config'] and parameter[6][@type='com.android.volley.Response.ErrorListener']]"
		[Register (".ctor", "(Ljava/lang/String;Lcom/android/volley/Response$Listener;IILandroid/graphics/Bitmap$Config;Lcom/android/volley/Response$ErrorListener;)V", "")]
		[Obsolete (@"deprecated")]
		public unsafe ImageRequest (string url, global::Volley.Response.IListener listener, int maxWidth, int maxHeight, global::Android.Graphics.Bitmap.Config decodeConfig, global::Volley.Response.IErrorListener errorListener) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle is already present when the Java object exists, for example when Java
			// created it and activated this peer, so a second Java object must not be made.
			if (Handle != IntPtr.Zero)
				return;

			// Makes a JNI local reference for the URL string; a null url gives a zero handle,
			// which Java sees as null.
			IntPtr native_url = JNIEnv.NewString (url);
			try {
				// The six slots must follow the order of the JNI signature exactly: String,
				// Listener, int, int, Bitmap.Config, ErrorListener.
				JniArgumentValue* __args = stackalloc JniArgumentValue [6];
				__args [0] = new JniArgumentValue (native_url);
				// A null managed argument is sent as IntPtr.Zero, which Java receives as null; the
				// cast to Java.Lang.Object needs the listener to be a Java-backed object.
				__args [1] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
				__args [2] = new JniArgumentValue (maxWidth);
				__args [3] = new JniArgumentValue (maxHeight);
				__args [4] = new JniArgumentValue (decodeConfig == null ? IntPtr.Zero : ((global::Java.Lang.Object) decodeConfig).Handle);
				__args [5] = new JniArgumentValue ((errorListener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) errorListener).Handle);
				// Passing the runtime type rather than typeof(ImageRequest) lets a managed
				// subclass be created as its own Java type with this same constructor signature.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Lcom/android/volley/Response$Listener;IILandroid/graphics/Bitmap$Config;Lcom/android/volley/Response$ErrorListener;)V", GetType (), __args);
				// The returned local reference is handed over to this peer, so no further
				// DeleteLocalRef is made for it here.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Runs only after SetHandle, so the instance is already bound to this peer when
				// construction completes.
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Lcom/android/volley/Response$Listener;IILandroid/graphics/Bitmap$Config;Lcom/android/volley/Response$ErrorListener;)V", this, __args);
			} finally {
				// The string reference was created here and must be freed here whether
				// construction succeeds or throws, since a thread can hold only a limited number
				// of local references.
				JNIEnv.DeleteLocalRef (native_url);
				// Keeps each managed wrapper reachable until the JNI call has returned, so a
				// finalizer cannot release a handle still in use by Java.
				global::System.GC.KeepAlive (listener);
				global::System.GC.KeepAlive (decodeConfig);
				global::System.GC.KeepAlive (errorListener);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.android.volley.toolbox']/class[@name='ImageRequest']/constructor[@name='ImageRequest' and count(parameter)=7 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.android.volley.Response.Listener&lt;android.graphics.Bitmap&gt;'] and parameter[3][@type='int'] and parameter[4][@type='int'] and parameter[5][@type='android.widget.ImageView.ScaleType'] and parameter[6][@type='android.graphics.Bitmap.Config'] and parameter[7][@type='com.android.volley.Response.ErrorListener']]"
		[Register (".ctor", "(Ljava/lang/String;Lcom/android/volley/Response$Listener;IILandroid/widget/ImageView$ScaleType;Landroid/graphics/Bitmap$Config;Lcom/android/volley/Response$ErrorListener;)V", "")]
		public unsafe ImageRequest (string url, global::Volley.Response.IListener listener, int maxWidth, int maxHeight, global::Android.Widget.ImageView.ScaleType scaleType, global::Android.Graphics.Bitmap.Config decodeConfig, global::Volley.Response.IErrorListener errorListener) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			IntPtr native_url = JNIEnv.NewString (url);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [7];
				__args [0] = new JniArgumentValue (native_url);
				__args [1] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
				__args [2] = new JniArgumentValue (maxWidth);
				__args [3] = new JniArgumentValue (maxHeight);
				// Same steps as the constructor above with one extra slot; scaleType sits between
				// maxHeight and decodeConfig, and a null scaleType reaches Java as null.
				__args [4] = new JniArgumentValue (scaleType == null ? IntPtr.Zero : ((global::Java.Lang.Object) scaleType).Handle);
				__args [5] = new JniArgumentValue (decodeConfig == null ? IntPtr.Zero : ((global::Java.Lang.Object) decodeConfig).Handle);
				__args [6] = new JniArgumentValue ((errorListener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) errorListener).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Lcom/android/volley/Response$Listener;IILandroid/widget/ImageView$ScaleType;Landroid/graphics/Bitmap$Config;Lcom/android/volley/Response$ErrorListener;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Lcom/android/volley/Response$Listener;IILandroid/widget/ImageView$ScaleType;Landroid/graphics/Bitmap$Config;Lcom/android/volley/Response$ErrorListener;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_url);
				global::System.GC.KeepAlive (listener);
				global::System.GC.KeepAlive (scaleType);
				global::System.GC.KeepAlive (decodeConfig);
				global::System.GC.KeepAlive (errorListener);
			}
		}

		/// <summary>
		/// Holds the delegate Java calls for deliverResponse; keeping it in a static field keeps it
		/// alive for as long as native code may call it.
		/// </summary>
		static Delegate cb_deliverResponse_Landroid_graphics_Bitmap_;
		static Delegate GetDeliverResponse_Landroid_graphics_Bitmap_Handler ()
		{
			// Built on first request and reused afterwards, so every registration gets the same
			// delegate.
			if (cb_deliverResponse_Landroid_graphics_Bitmap_ == null)
				cb_deliverResponse_Landroid_graphics_Bitmap_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_DeliverResponse_Landroid_graphics_Bitmap_);
			return cb_deliverResponse_Landroid_graphics_Bitmap_;
		}

		/// <summary>
		/// Java enters here when it calls deliverResponse; the raw handles are wrapped without
		/// taking ownership, because the JNI caller still owns them, and the virtual call then
		/// reaches any managed override.
		/// </summary>
		static void n_DeliverResponse_Landroid_graphics_Bitmap_ (IntPtr jnienv, IntPtr native__this, IntPtr native_response)
		{
			global::Volley.Toolbox.ImageRequest __this = global::Java.Lang.Object.GetObject<global::Volley.Toolbox.ImageRequest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Graphics.Bitmap __response = global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (native_response, JniHandleOwnership.DoNotTransfer);
			__this.DeliverResponse (__response);
		}

		/// <summary>
		/// The third Register argument names the handler getter above, which is how a managed
		/// override gets wired to the Java method.
		/// </summary>
		[Register ("deliverResponse", "(Landroid/graphics/Bitmap;)V", "GetDeliverResponse_Landroid_graphics_Bitmap_Handler")]
		protected override unsafe void DeliverResponse (global::Java.Lang.Object response)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The Java signature expects a Bitmap, so callers must pass a Bitmap or null; null
				// goes over as a Java null.
				__args [0] = new JniArgumentValue ((response == null) ? IntPtr.Zero : response.Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("deliverResponse.(Landroid/graphics/Bitmap;)V", this, __args);
			} finally {
				global::System.GC.KeepAlive (response);
			}
		}

		/// <summary>
		/// Same caching pattern as the deliverResponse delegate, for the object-returning
		/// parseNetworkResponse callback.
		/// </summary>
		static Delegate cb_parseNetworkResponse_Lcom_android_volley_NetworkResponse_;
		static Delegate GetParseNetworkResponse_Lcom_android_volley_NetworkResponse_Handler ()
		{
			if (cb_parseNetworkResponse_Lcom_android_volley_NetworkResponse_ == null)
				cb_parseNetworkResponse_Lcom_android_volley_NetworkResponse_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_ParseNetworkResponse_Lcom_android_volley_NetworkResponse_);
			return cb_parseNetworkResponse_Lcom_android_volley_NetworkResponse_;
		}

		static IntPtr n_ParseNetworkResponse_Lcom_android_volley_NetworkResponse_ (IntPtr jnienv, IntPtr native__this, IntPtr native_response)
		{
			global::Volley.Toolbox.ImageRequest __this = global::Java.Lang.Object.GetObject<global::Volley.Toolbox.ImageRequest> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Volley.NetworkResponse __response = global::Java.Lang.Object.GetObject<global::Volley.NetworkResponse> (native_response, JniHandleOwnership.DoNotTransfer);
			// The managed result is turned into a new local reference for Java to own; a null
			// result gives a zero handle, so Java sees null.
			return JNIEnv.ToLocalJniHandle (__this.ParseNetworkResponse (__response));
		}

		[Register ("parseNetworkResponse", "(Lcom/android/volley/NetworkResponse;)Lcom/android/volley/Response;", "GetParseNetworkResponse_Lcom_android_volley_NetworkResponse_Handler")]
		protected override unsafe global::Volley.Response ParseNetworkResponse (global::Volley.NetworkResponse response)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((response == null) ? IntPtr.Zero : response.Handle);
				// Calls the Java method, which may be a Java override further down the hierarchy.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("parseNetworkResponse.(Lcom/android/volley/NetworkResponse;)Lcom/android/volley/Response;", this, __args);
				// Takes over the returned local reference and frees it after wrapping; a zero
				// handle comes back as null.
				return global::Java.Lang.Object.GetObject<global::Volley.Response> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (response);
			}
		}

	}
}
