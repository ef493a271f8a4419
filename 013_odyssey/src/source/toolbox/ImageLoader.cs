/*
 * Exposes a Java image-loading class and its nested listener, cache and container types to C#
 * through JNI. Calls from C# go out to Java: each wrapper method turns strings into temporary Java
 * strings, packs the arguments into a stack array, calls the Java method by name and JNI
 * descriptor, and wraps any returned reference as a managed peer. Calls from Java come back into
 * C#: each Register attribute names a static handler that lazily builds a delegate to an n_
 * method, which rebuilds managed objects from raw handles and calls the overridable C# member. The
 * two invoker classes wrap Java objects that implement the listener or cache interface but have no
 * C# implementation, and call them through method IDs looked up on each object's own class.
 */
using System;
using System.Text;
using Android.Runtime;
using Java.Interop;
using Android.Graphics;
using Android.Widget;
using Java.Lang;

namespace Volley.Toolbox {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.android.volley.toolbox']/class[@name='ImageLoader']"
	[global::Android.Runtime.Register ("com/android/volley/toolbox/ImageLoader", DoNotGenerateAcw=true)]
	public class ImageLoader : global::Java.Lang.Object {
		
		/// <summary>
		/// Binds this overload to Java get(String, ImageListener). In the descriptor, L…; marks an
		/// object type, so the call takes a String and an ImageListener and returns an
		/// ImageContainer. The third argument names the handler that Java uses to reach a C#
		/// override.
		/// </summary>
		[global::Android.Runtime.Register ("get", "(Ljava/lang/String;Lcom/android/volley/toolbox/ImageLoader$ImageListener;)Lcom/android/volley/toolbox/ImageLoader$ImageContainer;", "GetGet_Ljava_lang_String_Lcom_android_volley_toolbox_ImageLoader_ImageListener_Handler")]
		public virtual unsafe global::Volley.Toolbox.ImageLoader.ImageContainer Get (string requestUrl, global::Volley.Toolbox.ImageLoader.IImageListener listener)
		{
			// NewString creates the Java copy of the URL as a local reference, and a null URL
			// becomes a null reference. Local references stay alive in the current JNI frame until
			// freed, so the finally block must delete it.
			IntPtr native_requestUrl = JNIEnv.NewString (requestUrl);
			try {
				// Slots follow the order of the Java descriptor. A null listener is sent as
				// IntPtr.Zero, which Java sees as null, instead of throwing in C#.
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_requestUrl);
				__args [1] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
				// The key joins the method name and descriptor, and _members resolves it against
				// the Java class. When the object is exactly ImageLoader the call dispatches
				// virtually. When a C# subclass overrides Get, it calls the Java class's own
				// implementation instead, so base.Get inside an override does not loop back into
				// the override.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("get.(Ljava/lang/String;Lcom/android/volley/toolbox/ImageLoader$ImageListener;)Lcom/android/volley/toolbox/ImageLoader$ImageContainer;", this, __args);
				// TransferLocalRef hands the returned local reference to the wrapper, which then
				// owns and releases it. A null result from Java comes back as null.
				return global::Java.Lang.Object.GetObject<global::Volley.Toolbox.ImageLoader.ImageContainer> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Runs whether the call returns or throws, so the temporary URL string is always
				// released.
				JNIEnv.DeleteLocalRef (native_requestUrl);
				// Keeps the listener's managed peer reachable until the Java call has finished, so
				// its handle cannot be finalized while Java still reads it.
				GC.KeepAlive (listener);
			}
		}
		/// <summary>
		/// Same as the two-argument Get, with a maximum width and height added. II in the
		/// descriptor marks two Java ints.
		/// </summary>
		[global::Android.Runtime.Register ("get", "(Ljava/lang/String;Lcom/android/volley/toolbox/ImageLoader$ImageListener;II)Lcom/android/volley/toolbox/ImageLoader$ImageContainer;", "GetGet_Ljava_lang_String_Lcom_android_volley_toolbox_ImageLoader_ImageListener_IIHandler")]
		public virtual unsafe global::Volley.Toolbox.ImageLoader.ImageContainer Get (string requestUrl, global::Volley.Toolbox.ImageLoader.IImageListener imageListener, int maxWidth, int maxHeight)
		{
			IntPtr native_requestUrl = JNIEnv.NewString (requestUrl);
			try {
				// Four slots: URL, listener, width and height. The ints are passed by value and
				// need no release.
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [4];
				__args [0] = new JniArgumentValue (native_requestUrl);
				__args [1] = new JniArgumentValue ((imageListener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) imageListener).Handle);
				__args [2] = new JniArgumentValue (maxWidth);
				__args [3] = new JniArgumentValue (maxHeight);
				// The full descriptor is what tells this overload apart from the two- and
				// five-argument forms, because all three share the Java name get.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("get.(Ljava/lang/String;Lcom/android/volley/toolbox/ImageLoader$ImageListener;II)Lcom/android/volley/toolbox/ImageLoader$ImageContainer;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Volley.Toolbox.ImageLoader.ImageContainer> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_requestUrl);
				GC.KeepAlive (imageListener);
			}
		}
		/// <summary>
		/// Adds the ImageView scale type as a fifth argument that is an object.
		/// </summary>
		[global::Android.Runtime.Register ("get", "(Ljava/lang/String;Lcom/android/volley/toolbox/ImageLoader$ImageListener;IILandroid/widget/ImageView$ScaleType;)Lcom/android/volley/toolbox/ImageLoader$ImageContainer;", "GetGet_Ljava_lang_String_Lcom_android_volley_toolbox_ImageLoader_ImageListener_IILandroid_widget_ImageView_ScaleType_Handler")]
		public virtual unsafe global::Volley.Toolbox.ImageLoader.ImageContainer Get (string requestUrl, global::Volley.Toolbox.ImageLoader.IImageListener imageListener, int maxWidth, int maxHeight, global::Android.Widget.ImageView.ScaleType scaleType)
		{
			IntPtr native_requestUrl = JNIEnv.NewString (requestUrl);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [5];
				__args [0] = new JniArgumentValue (native_requestUrl);
				__args [1] = new JniArgumentValue ((imageListener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) imageListener).Handle);
				__args [2] = new JniArgumentValue (maxWidth);
				__args [3] = new JniArgumentValue (maxHeight);
				// The scale type is a Java enum object, so it is sent as a handle like the
				// listener, and it gets its own KeepAlive below.
				__args [4] = new JniArgumentValue ((scaleType == null) ? IntPtr.Zero : ((global::Java.Lang.Object) scaleType).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("get.(Ljava/lang/String;Lcom/android/volley/toolbox/ImageLoader$ImageListener;IILandroid/widget/ImageView$ScaleType;)Lcom/android/volley/toolbox/ImageLoader$ImageContainer;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Volley.Toolbox.ImageLoader.ImageContainer> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_requestUrl);
				GC.KeepAlive (imageListener);
				GC.KeepAlive (scaleType);
			}
		}

		/// <summary>
		/// Static, with an empty connector name, so no handler exists for Java to call back into C#
		/// through this method.
		/// </summary>
		[global::Android.Runtime.Register ("getImageListener", "(Landroid/widget/ImageView;II)Lcom/android/volley/toolbox/ImageLoader$ImageListener;", "")]
		public static unsafe global::Volley.Toolbox.ImageLoader.IImageListener GetImageListener (global::Android.Widget.ImageView view, int defaultImageResId, int errorImageResId)
		{
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [3];
				// The view is the only reference argument. The two resource IDs are plain ints
				// passed by value.
				__args [0] = new JniArgumentValue ((view == null) ? IntPtr.Zero : ((global::Java.Lang.Object) view).Handle);
				__args [1] = new JniArgumentValue (defaultImageResId);
				__args [2] = new JniArgumentValue (errorImageResId);
				// StaticMethods calls on the Java class itself, so no instance goes with the
				// arguments.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("getImageListener.(Landroid/widget/ImageView;II)Lcom/android/volley/toolbox/ImageLoader$ImageListener;", __args);
				// The returned Java listener is wrapped as IImageListener. If no C# object backs
				// that handle, the interface's Register attribute points the runtime to
				// IImageListenerInvoker.
				return global::Java.Lang.Object.GetObject<global::Volley.Toolbox.ImageLoader.IImageListener> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// No Java string is created here, so the view's KeepAlive is the only cleanup.
				GC.KeepAlive (view);
			}
		}

		/// <summary>
		/// The descriptor ends in Z, a Java boolean, which comes back directly as a C# bool with no
		/// reference to release.
		/// </summary>
		[global::Android.Runtime.Register ("isCached", "(Ljava/lang/String;II)Z", "GetIsCached_Ljava_lang_String_IIHandler")]
		public virtual unsafe bool IsCached (string requestUrl, int maxWidth, int maxHeight)
		{
			IntPtr native_requestUrl = JNIEnv.NewString (requestUrl);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_requestUrl);
				__args [1] = new JniArgumentValue (maxWidth);
				__args [2] = new JniArgumentValue (maxHeight);
				// The result is returned from inside try, and the finally block still frees the
				// URL string before the method exits.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("isCached.(Ljava/lang/String;II)Z", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_requestUrl);
			}
		}

		/// <summary>
		/// Same cache check with the scale type added, sent as an object handle.
		/// </summary>
		[global::Android.Runtime.Register ("isCached", "(Ljava/lang/String;IILandroid/widget/ImageView$ScaleType;)Z", "GetIsCached_Ljava_lang_String_IILandroid_widget_ImageView_ScaleType_Handler")]
		public virtual unsafe bool IsCached (string requestUrl, int maxWidth, int maxHeight, global::Android.Widget.ImageView.ScaleType scaleType)
		{
			IntPtr native_requestUrl = JNIEnv.NewString (requestUrl);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [4];
				__args [0] = new JniArgumentValue (native_requestUrl);
				__args [1] = new JniArgumentValue (maxWidth);
				__args [2] = new JniArgumentValue (maxHeight);
				__args [3] = new JniArgumentValue ((scaleType == null) ? IntPtr.Zero : ((global::Java.Lang.Object) scaleType).Handle);
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("isCached.(Ljava/lang/String;IILandroid/widget/ImageView$ScaleType;)Z", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_requestUrl);
				GC.KeepAlive (scaleType);
			}
		}
		/// <summary>
		/// Protected and overridable. When Java calls makeImageRequest on an instance of a C#
		/// subclass, the handler named here routes the call to the override.
		/// </summary>
		[global::Android.Runtime.Register ("makeImageRequest", "(Ljava/lang/String;IILandroid/widget/ImageView$ScaleType;Ljava/lang/String;)Lcom/android/volley/Request;", "GetMakeImageRequest_Ljava_lang_String_IILandroid_widget_ImageView_ScaleType_Ljava_lang_String_Handler")]
		protected virtual unsafe global::Volley.Request MakeImageRequest (string requestUrl, int maxWidth, int maxHeight, global::Android.Widget.ImageView.ScaleType scaleType, string cacheKey)
		{
			// Two Java strings are created before try, and both are freed in finally. A null URL
			// or cache key reaches Java as a null string.
			IntPtr native_requestUrl = JNIEnv.NewString (requestUrl);
			IntPtr native_cacheKey = JNIEnv.NewString (cacheKey);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [5];
				__args [0] = new JniArgumentValue (native_requestUrl);
				__args [1] = new JniArgumentValue (maxWidth);
				__args [2] = new JniArgumentValue (maxHeight);
				__args [3] = new JniArgumentValue ((scaleType == null) ? IntPtr.Zero : ((global::Java.Lang.Object) scaleType).Handle);
				__args [4] = new JniArgumentValue (native_cacheKey);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("makeImageRequest.(Ljava/lang/String;IILandroid/widget/ImageView$ScaleType;Ljava/lang/String;)Lcom/android/volley/Request;", this, __args);
				// The returned Java request is wrapped as the managed Request type, and that
				// wrapper owns the reference.
				return global::Java.Lang.Object.GetObject<global::Volley.Request> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_requestUrl);
				JNIEnv.DeleteLocalRef (native_cacheKey);
				GC.KeepAlive (scaleType);
			}
		}
		
		/// <summary>
		/// Sends the cache key and error to the Java onGetImageError. The error is cast to
		/// Java.Lang.Throwable to get its handle, because VolleyError is a Java exception type.
		/// </summary>
		[global::Android.Runtime.Register ("onGetImageError", "(Ljava/lang/String;Lcom/android/volley/VolleyError;)V", "GetOnGetImageError_Ljava_lang_String_Lcom_android_volley_VolleyError_Handler")]
		protected virtual unsafe void OnGetImageError (string cacheKey, global::Volley.VolleyError error)
		{
			IntPtr native_cacheKey = JNIEnv.NewString (cacheKey);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_cacheKey);
				__args [1] = new JniArgumentValue ((error == null) ? IntPtr.Zero : ((global::Java.Lang.Throwable) error).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("onGetImageError.(Ljava/lang/String;Lcom/android/volley/VolleyError;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_cacheKey);
				GC.KeepAlive (error);
			}
		}

		/// <summary>
		/// Sends the key and bitmap to the Java onGetImageSuccess. A null bitmap becomes a null
		/// reference.
		/// </summary>
		[global::Android.Runtime.Register ("onGetImageSuccess", "(Ljava/lang/String;Landroid/graphics/Bitmap;)V", "GetOnGetImageSuccess_Ljava_lang_String_Landroid_graphics_Bitmap_Handler")]
		protected virtual unsafe void OnGetImageSuccess (string cacheKey, global::Android.Graphics.Bitmap response)
		{
			IntPtr native_cacheKey = JNIEnv.NewString (cacheKey);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_cacheKey);
				__args [1] = new JniArgumentValue ((response == null) ? IntPtr.Zero : ((global::Java.Lang.Object) response).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("onGetImageSuccess.(Ljava/lang/String;Landroid/graphics/Bitmap;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_cacheKey);
				GC.KeepAlive (response);
			}
		}

		/// <summary>
		/// Only an int goes across, so there are no local references, no KeepAlive and no
		/// try/finally.
		/// </summary>
		[global::Android.Runtime.Register ("setBatchedResponseDelay", "(I)V", "GetSetBatchedResponseDelay_IHandler")]
		public virtual unsafe void SetBatchedResponseDelay (int newBatchedResponseDelayMs)
		{
			global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
			__args [0] = new JniArgumentValue (newBatchedResponseDelayMs);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("setBatchedResponseDelay.(I)V", this, __args);
		}

		/// <summary>
		/// Creates the Java ImageLoader from a request queue and an image cache. Either may be a C#
		/// object, but only its Java handle crosses. The connector is empty because a constructor
		/// has no callback.
		/// </summary>
		[global::Android.Runtime.Register (".ctor", "(Lcom/android/volley/RequestQueue;Lcom/android/volley/toolbox/ImageLoader$ImageCache;)V", "")]
		public unsafe ImageLoader (global::Volley.RequestQueue queue, global::Volley.Toolbox.ImageLoader.IImageCache imageCache) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle that is already set means the Java object exists and this peer is being
			// attached to it, so a second Java object must not be created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((queue == null) ? IntPtr.Zero : ((global::Java.Lang.Object) queue).Handle);
				__args [1] = new JniArgumentValue ((imageCache == null) ? IntPtr.Zero : ((global::Java.Lang.Object) imageCache).Handle);
				// StartCreateInstance creates the Java object for GetType(), so a C# subclass gets
				// its own Java class instead of the plain base class.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/android/volley/RequestQueue;Lcom/android/volley/toolbox/ImageLoader$ImageCache;)V", GetType (), __args);
				// Attaches the new handle to this peer, taking over the local reference, before
				// construction is finished. Keep these three steps in this order.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/android/volley/RequestQueue;Lcom/android/volley/toolbox/ImageLoader$ImageCache;)V", this, __args);
			} finally {
				GC.KeepAlive (queue);
				GC.KeepAlive (imageCache);
			}
		}
		
		/// <summary>
		/// Handle of the Java ImageLoader class, taken from the shared peer members rather than
		/// looked up on each call.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Pairs the JNI class name with the managed type. Every InstanceMethods and StaticMethods
		/// call in ImageLoader resolves its method IDs through this object.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/android/volley/toolbox/ImageLoader", typeof (ImageLoader));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType mark the Java class and C# type of this binding level.
		/// The runtime compares against them to tell an exact ImageLoader from a C# subclass when
		/// it chooses between virtual and non-virtual calls.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java ImageLoader, for example when GetObject in the n_ handlers below
		/// meets a handle with no wrapper yet. transfer says whether the wrapper takes over the
		/// reference passed in.
		/// </summary>
		protected ImageLoader (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
		
		/// <summary>
		/// Delegate caches, one for each overridable method. Each one is filled the first time its
		/// Get…Handler is called and reused afterwards, and the static field keeps the delegate
		/// reachable while the type is loaded.
		/// </summary>
		static Delegate cb_get_Ljava_lang_String_Lcom_android_volley_toolbox_ImageLoader_ImageListener_;
		static Delegate cb_get_Ljava_lang_String_Lcom_android_volley_toolbox_ImageLoader_ImageListener_II;
		static Delegate cb_get_Ljava_lang_String_Lcom_android_volley_toolbox_ImageLoader_ImageListener_IILandroid_widget_ImageView_ScaleType_;
		static Delegate cb_isCached_Ljava_lang_String_II;
		static Delegate cb_isCached_Ljava_lang_String_IILandroid_widget_ImageView_ScaleType_;
		static Delegate cb_makeImageRequest_Ljava_lang_String_IILandroid_widget_ImageView_ScaleType_Ljava_lang_String_;
		static Delegate cb_onGetImageError_Ljava_lang_String_Lcom_android_volley_VolleyError_;
		static Delegate cb_onGetImageSuccess_Ljava_lang_String_Landroid_graphics_Bitmap_;
		static Delegate cb_setBatchedResponseDelay_I;

		/// <summary>
		/// Connector named in the Register attribute on the two-argument Get. The runtime calls it
		/// to get the native callback when a C# subclass overrides that method.
		/// </summary>
		static Delegate GetGet_Ljava_lang_String_Lcom_android_volley_toolbox_ImageLoader_ImageListener_Handler ()
		{
			if (cb_get_Ljava_lang_String_Lcom_android_volley_toolbox_ImageLoader_ImageListener_ == null)
				cb_get_Ljava_lang_String_Lcom_android_volley_toolbox_ImageLoader_ImageListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_Get_Ljava_lang_String_Lcom_android_volley_toolbox_ImageLoader_ImageListener_);
			return cb_get_Ljava_lang_String_Lcom_android_volley_toolbox_ImageLoader_ImageListener_;
		}

		/// <summary>
		/// Entry point from Java. All incoming handles are borrowed (DoNotTransfer) because Java
		/// still owns them. The URL is copied into a C# string.
		/// </summary>
		static IntPtr n_Get_Ljava_lang_String_Lcom_android_volley_toolbox_ImageLoader_ImageListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_requestUrl, IntPtr native_listener)
		{
			global::Volley.Toolbox.ImageLoader __this = global::Java.Lang.Object.GetObject<global::Volley.Toolbox.ImageLoader> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string requestUrl = Android.Runtime.JNIEnv.GetString (native_requestUrl, JniHandleOwnership.DoNotTransfer);
			global::Volley.Toolbox.ImageLoader.IImageListener listener = global::Java.Lang.Object.GetObject<global::Volley.Toolbox.ImageLoader.IImageListener> (native_listener, JniHandleOwnership.DoNotTransfer);
			// Calls the virtual C# Get, so an override in a subclass runs here.
			var __ret = __this.Get (requestUrl, listener);
			// Converts the managed result into a new local reference that Java takes over. A null
			// container becomes a null handle.
			return JNIEnv.ToLocalJniHandle (__ret);
		}
		
		/// <summary>
		/// Same lazy delegate pattern for the width and height overload, whose native shape adds
		/// two ints.
		/// </summary>
		static Delegate GetGet_Ljava_lang_String_Lcom_android_volley_toolbox_ImageLoader_ImageListener_IIHandler ()
		{
			if (cb_get_Ljava_lang_String_Lcom_android_volley_toolbox_ImageLoader_ImageListener_II == null)
				cb_get_Ljava_lang_String_Lcom_android_volley_toolbox_ImageLoader_ImageListener_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLII_L) n_Get_Ljava_lang_String_Lcom_android_volley_toolbox_ImageLoader_ImageListener_II);
			return cb_get_Ljava_lang_String_Lcom_android_volley_toolbox_ImageLoader_ImageListener_II;
		}

		/// <summary>
		/// Width and height arrive as plain ints and are passed straight through.
		/// </summary>
		static IntPtr n_Get_Ljava_lang_String_Lcom_android_volley_toolbox_ImageLoader_ImageListener_II (IntPtr jnienv, IntPtr native__this, IntPtr native_requestUrl, IntPtr native_imageListener, int maxWidth, int maxHeight)
		{
			global::Volley.Toolbox.ImageLoader __this = global::Java.Lang.Object.GetObject<global::Volley.Toolbox.ImageLoader> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string requestUrl = Android.Runtime.JNIEnv.GetString (native_requestUrl, JniHandleOwnership.DoNotTransfer);
			global::Volley.Toolbox.ImageLoader.IImageListener imageListener = global::Java.Lang.Object.GetObject<global::Volley.Toolbox.ImageLoader.IImageListener> (native_imageListener, JniHandleOwnership.DoNotTransfer);
			var __ret = __this.Get (requestUrl, imageListener, maxWidth, maxHeight);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
		
		static Delegate GetGet_Ljava_lang_String_Lcom_android_volley_toolbox_ImageLoader_ImageListener_IILandroid_widget_ImageView_ScaleType_Handler ()
		{
			if (cb_get_Ljava_lang_String_Lcom_android_volley_toolbox_ImageLoader_ImageListener_IILandroid_widget_ImageView_ScaleType_ == null)
				cb_get_Ljava_lang_String_Lcom_android_volley_toolbox_ImageLoader_ImageListener_IILandroid_widget_ImageView_ScaleType_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLIIL_L) n_Get_Ljava_lang_String_Lcom_android_volley_toolbox_ImageLoader_ImageListener_IILandroid_widget_ImageView_ScaleType_);
			return cb_get_Ljava_lang_String_Lcom_android_volley_toolbox_ImageLoader_ImageListener_IILandroid_widget_ImageView_ScaleType_;
		}

		/// <summary>
		/// The scale type arrives as a handle and is rewrapped as the managed enum object before
		/// the five-argument Get is called.
		/// </summary>
		static IntPtr n_Get_Ljava_lang_String_Lcom_android_volley_toolbox_ImageLoader_ImageListener_IILandroid_widget_ImageView_ScaleType_ (IntPtr jnienv, IntPtr native__this, IntPtr native_requestUrl, IntPtr native_imageListener, int maxWidth, int maxHeight, IntPtr native_scaleType)
		{
			global::Volley.Toolbox.ImageLoader __this = global::Java.Lang.Object.GetObject<global::Volley.Toolbox.ImageLoader> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string requestUrl = Android.Runtime.JNIEnv.GetString (native_requestUrl, JniHandleOwnership.DoNotTransfer);
			global::Volley.Toolbox.ImageLoader.IImageListener imageListener = global::Java.Lang.Object.GetObject<global::Volley.Toolbox.ImageLoader.IImageListener> (native_imageListener, JniHandleOwnership.DoNotTransfer);
			global::Android.Widget.ImageView.ScaleType scaleType = global::Java.Lang.Object.GetObject<global::Android.Widget.ImageView.ScaleType> (native_scaleType, JniHandleOwnership.DoNotTransfer);
			var __ret = __this.Get (requestUrl, imageListener, maxWidth, maxHeight, scaleType);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
		
		static Delegate GetIsCached_Ljava_lang_String_IIHandler ()
		{
			if (cb_isCached_Ljava_lang_String_II == null)
				cb_isCached_Ljava_lang_String_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLII_Z) n_IsCached_Ljava_lang_String_II);
			return cb_isCached_Ljava_lang_String_II;
		}

		/// <summary>
		/// Returns the bool directly, because a JNI boolean needs no handle conversion.
		/// </summary>
		static bool n_IsCached_Ljava_lang_String_II (IntPtr jnienv, IntPtr native__this, IntPtr native_requestUrl, int maxWidth, int maxHeight)
		{
			global::Volley.Toolbox.ImageLoader __this = global::Java.Lang.Object.GetObject<global::Volley.Toolbox.ImageLoader> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string requestUrl = Android.Runtime.JNIEnv.GetString (native_requestUrl, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.IsCached (requestUrl, maxWidth, maxHeight);
			return __ret;
		}
		
		static Delegate GetIsCached_Ljava_lang_String_IILandroid_widget_ImageView_ScaleType_Handler ()
		{
			if (cb_isCached_Ljava_lang_String_IILandroid_widget_ImageView_ScaleType_ == null)
				cb_isCached_Ljava_lang_String_IILandroid_widget_ImageView_ScaleType_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIIL_Z) n_IsCached_Ljava_lang_String_IILandroid_widget_ImageView_ScaleType_);
			return cb_isCached_Ljava_lang_String_IILandroid_widget_ImageView_ScaleType_;
		}

		/// <summary>
		/// Same as the three-argument cache check, with the scale type rewrapped from its borrowed
		/// handle.
		/// </summary>
		static bool n_IsCached_Ljava_lang_String_IILandroid_widget_ImageView_ScaleType_ (IntPtr jnienv, IntPtr native__this, IntPtr native_requestUrl, int maxWidth, int maxHeight, IntPtr native_scaleType)
		{
			global::Volley.Toolbox.ImageLoader __this = global::Java.Lang.Object.GetObject<global::Volley.Toolbox.ImageLoader> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string requestUrl = Android.Runtime.JNIEnv.GetString (native_requestUrl, JniHandleOwnership.DoNotTransfer);
			global::Android.Widget.ImageView.ScaleType scaleType = global::Java.Lang.Object.GetObject<global::Android.Widget.ImageView.ScaleType> (native_scaleType, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.IsCached (requestUrl, maxWidth, maxHeight, scaleType);
			return __ret;
		}
		
		static Delegate GetMakeImageRequest_Ljava_lang_String_IILandroid_widget_ImageView_ScaleType_Ljava_lang_String_Handler ()
		{
			if (cb_makeImageRequest_Ljava_lang_String_IILandroid_widget_ImageView_ScaleType_Ljava_lang_String_ == null)
				cb_makeImageRequest_Ljava_lang_String_IILandroid_widget_ImageView_ScaleType_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLIILL_L) n_MakeImageRequest_Ljava_lang_String_IILandroid_widget_ImageView_ScaleType_Ljava_lang_String_);
			return cb_makeImageRequest_Ljava_lang_String_IILandroid_widget_ImageView_ScaleType_Ljava_lang_String_;
		}

		/// <summary>
		/// Both strings are copied out of Java and the scale type is rewrapped before the C#
		/// MakeImageRequest is called.
		/// </summary>
		static IntPtr n_MakeImageRequest_Ljava_lang_String_IILandroid_widget_ImageView_ScaleType_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_requestUrl, int maxWidth, int maxHeight, IntPtr native_scaleType, IntPtr native_cacheKey)
		{
			global::Volley.Toolbox.ImageLoader __this = global::Java.Lang.Object.GetObject<global::Volley.Toolbox.ImageLoader> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string requestUrl = Android.Runtime.JNIEnv.GetString (native_requestUrl, JniHandleOwnership.DoNotTransfer);
			global::Android.Widget.ImageView.ScaleType scaleType = global::Java.Lang.Object.GetObject<global::Android.Widget.ImageView.ScaleType> (native_scaleType, JniHandleOwnership.DoNotTransfer);
			string cacheKey = Android.Runtime.JNIEnv.GetString (native_cacheKey, JniHandleOwnership.DoNotTransfer);
			var __ret = __this.MakeImageRequest (requestUrl, maxWidth, maxHeight, scaleType, cacheKey);
			// A null Request from an override becomes a null handle for Java.
			return JNIEnv.ToLocalJniHandle (__ret);
		}
		
		static Delegate GetOnGetImageError_Ljava_lang_String_Lcom_android_volley_VolleyError_Handler ()
		{
			if (cb_onGetImageError_Ljava_lang_String_Lcom_android_volley_VolleyError_ == null)
				cb_onGetImageError_Ljava_lang_String_Lcom_android_volley_VolleyError_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_OnGetImageError_Ljava_lang_String_Lcom_android_volley_VolleyError_);
			return cb_onGetImageError_Ljava_lang_String_Lcom_android_volley_VolleyError_;
		}

		/// <summary>
		/// Void callback, so nothing goes back to Java. The error handle is rewrapped as
		/// VolleyError so the override gets a managed peer of the Java exception.
		/// </summary>
		static void n_OnGetImageError_Ljava_lang_String_Lcom_android_volley_VolleyError_ (IntPtr jnienv, IntPtr native__this, IntPtr native_cacheKey, IntPtr native_error)
		{
			global::Volley.Toolbox.ImageLoader __this = global::Java.Lang.Object.GetObject<global::Volley.Toolbox.ImageLoader> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string cacheKey = Android.Runtime.JNIEnv.GetString (native_cacheKey, JniHandleOwnership.DoNotTransfer);
			global::Volley.VolleyError error = global::Java.Lang.Object.GetObject<global::Volley.VolleyError> (native_error, JniHandleOwnership.DoNotTransfer);
			__this.OnGetImageError (cacheKey, error);
		}
		
		static Delegate GetOnGetImageSuccess_Ljava_lang_String_Landroid_graphics_Bitmap_Handler ()
		{
			if (cb_onGetImageSuccess_Ljava_lang_String_Landroid_graphics_Bitmap_ == null)
				cb_onGetImageSuccess_Ljava_lang_String_Landroid_graphics_Bitmap_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_OnGetImageSuccess_Ljava_lang_String_Landroid_graphics_Bitmap_);
			return cb_onGetImageSuccess_Ljava_lang_String_Landroid_graphics_Bitmap_;
		}

		/// <summary>
		/// The bitmap handle is rewrapped as a managed Bitmap that refers to the same Java object
		/// Java passed in.
		/// </summary>
		static void n_OnGetImageSuccess_Ljava_lang_String_Landroid_graphics_Bitmap_ (IntPtr jnienv, IntPtr native__this, IntPtr native_cacheKey, IntPtr native_response)
		{
			global::Volley.Toolbox.ImageLoader __this = global::Java.Lang.Object.GetObject<global::Volley.Toolbox.ImageLoader> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string cacheKey = Android.Runtime.JNIEnv.GetString (native_cacheKey, JniHandleOwnership.DoNotTransfer);
			global::Android.Graphics.Bitmap response = global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (native_response, JniHandleOwnership.DoNotTransfer);
			__this.OnGetImageSuccess (cacheKey, response);
		}
		
		static Delegate GetSetBatchedResponseDelay_IHandler ()
		{
			if (cb_setBatchedResponseDelay_I == null)
				cb_setBatchedResponseDelay_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetBatchedResponseDelay_I);
			return cb_setBatchedResponseDelay_I;
		}

		/// <summary>
		/// Only an int crosses, and the override receives it unchanged.
		/// </summary>
		static void n_SetBatchedResponseDelay_I (IntPtr jnienv, IntPtr native__this, int newBatchedResponseDelayMs)
		{
			global::Volley.Toolbox.ImageLoader __this = global::Java.Lang.Object.GetObject<global::Volley.Toolbox.ImageLoader> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetBatchedResponseDelay (newBatchedResponseDelayMs);
		}
		
		// Metadata.xml XPath interface reference: path="/api/package[@name='com.android.volley.toolbox']/class[@name='ImageLoader']/interface[@name='ImageListener']"
		[Register ("com/android/volley/toolbox/ImageLoader$ImageListener", "", "Volley.Toolbox.ImageLoader/IImageListenerInvoker")]
		public interface IImageListener : IJavaObject, global::Volley.Response.IErrorListener, IJavaPeerable {
			
			// Metadata.xml XPath method reference: path="/api/package[@name='com.android.volley.toolbox']/class[@name='ImageLoader']/interface[@name='ImageListener']/method[@name='onResponse' and count(parameter)=2 and parameter[1][@type='com.android.volley.toolbox.ImageLoader.ImageContainer'] and parameter[2][@type='boolean']]"
			[Register ("onResponse", "(Lcom/android/volley/toolbox/ImageLoader$ImageContainer;Z)V", "GetOnResponse_Lcom_android_volley_toolbox_ImageLoader_ImageContainer_ZHandler:Volley.Toolbox.ImageLoader/IImageListenerInvoker, Android.Volley.Bindings")]
			void OnResponse (global::Volley.Toolbox.ImageLoader.ImageContainer p0, bool p1);
		}
		
		/// <summary>
		/// Wraps a Java ImageListener that has no C# implementation, so C# code can call it through
		/// the interface. The interface's Register attribute names this class.
		/// </summary>
		[global::Android.Runtime.Register ("com/android/volley/toolbox/ImageLoader$ImageListener", DoNotGenerateAcw=true)]
		internal class IImageListenerInvoker : global::Java.Lang.Object, IImageListener {
			
			/// <summary>
			/// Peer members for the interface type. They are used for the instance check in
			/// Validate and for ThresholdType. The actual calls go through the per-object
			/// class_ref.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/android/volley/toolbox/ImageLoader$ImageListener", typeof (IImageListenerInvoker));

			static IntPtr java_class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Returns the wrapped object's own runtime class, not the interface, so the threshold
			/// matches the concrete Java implementation.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Global reference to the wrapped object's Java class, owned by this invoker. The
			/// constructor creates it and Dispose deletes it, and method IDs are looked up on it.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// Wraps a raw handle as IImageListener. The runtime gives back an existing peer for
			/// that handle or builds an invoker.
			/// </summary>
			public static global::Volley.Toolbox.ImageLoader.IImageListener GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<global::Volley.Toolbox.ImageLoader.IImageListener> (handle, transfer);
			}

			/// <summary>
			/// Runs before the base constructor takes the handle. An object that is not an
			/// ImageListener is rejected with an InvalidCastException naming both types, and no
			/// wrapper is built around it.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.android.volley.toolbox.ImageLoader.ImageListener"));
				return handle;
			}
			
			/// <summary>
			/// Deletes the class reference before base disposal and then zeroes it, so a second
			/// Dispose does not delete it twice.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}
			
			/// <summary>
			/// GetObjectClass returns a local reference. It is promoted to a global one, which
			/// outlives the current JNI frame, and the local one is deleted at once.
			/// </summary>
			public IImageListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				var __c = JNIEnv.GetObjectClass (Handle);
				this.class_ref = JNIEnv.NewGlobalRef (__c);
				JNIEnv.DeleteLocalRef (__c);
			}
			
			/// <summary>
			/// The callback delegate is static and shared by all invokers. The method ID beside it
			/// is per instance, because each object's own class resolves it.
			/// </summary>
			static Delegate cb_onResponse_Lcom_android_volley_toolbox_ImageLoader_ImageContainer_Z;
			IntPtr id_onResponse_Lcom_android_volley_toolbox_ImageLoader_ImageContainer_Z;
			static Delegate GetOnResponse_Lcom_android_volley_toolbox_ImageLoader_ImageContainer_ZHandler ()
			{
				if (cb_onResponse_Lcom_android_volley_toolbox_ImageLoader_ImageContainer_Z == null)
					cb_onResponse_Lcom_android_volley_toolbox_ImageLoader_ImageContainer_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLZ_V) n_OnResponse_Lcom_android_volley_toolbox_ImageLoader_ImageContainer_Z);
				return cb_onResponse_Lcom_android_volley_toolbox_ImageLoader_ImageContainer_Z;
			}

			/// <summary>
			/// Used when Java calls onResponse on an object backed by C#. It rebuilds the container
			/// wrapper and passes the boolean flag through unchanged.
			/// </summary>
			static void n_OnResponse_Lcom_android_volley_toolbox_ImageLoader_ImageContainer_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1)
			{
				global::Volley.Toolbox.ImageLoader.IImageListener __this = global::Java.Lang.Object.GetObject<global::Volley.Toolbox.ImageLoader.IImageListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Volley.Toolbox.ImageLoader.ImageContainer p0 = global::Java.Lang.Object.GetObject<global::Volley.Toolbox.ImageLoader.ImageContainer> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnResponse (p0, p1);
			}

			/// <summary>
			/// Calls onResponse on the wrapped Java object. The method ID is resolved on first use
			/// and kept for this invoker, and CallVoidMethod dispatches virtually, so the object's
			/// own Java implementation runs.
			/// </summary>
			public unsafe void OnResponse (global::Volley.Toolbox.ImageLoader.ImageContainer p0, bool p1)
			{
				if (id_onResponse_Lcom_android_volley_toolbox_ImageLoader_ImageContainer_Z == IntPtr.Zero)
					id_onResponse_Lcom_android_volley_toolbox_ImageLoader_ImageContainer_Z = JNIEnv.GetMethodID (class_ref, "onResponse", "(Lcom/android/volley/toolbox/ImageLoader$ImageContainer;Z)V");
				// Uses JValue and raw JNIEnv calls instead of the peer-members path. The order
				// matches the descriptor: container, then boolean.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JValue (p1);
				JNIEnv.CallVoidMethod  (Handle, id_onResponse_Lcom_android_volley_toolbox_ImageLoader_ImageContainer_Z, __args);
			}
			
			/// <summary>
			/// onErrorResponse comes from the inherited Response.IErrorListener interface, so the
			/// invoker has to implement it as well.
			/// </summary>
			static Delegate cb_onErrorResponse_Lcom_android_volley_VolleyError_;
			IntPtr id_onErrorResponse_Lcom_android_volley_VolleyError_;
			static Delegate GetOnErrorResponse_Lcom_android_volley_VolleyError_Handler ()
			{
				if (cb_onErrorResponse_Lcom_android_volley_VolleyError_ == null)
					cb_onErrorResponse_Lcom_android_volley_VolleyError_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnErrorResponse_Lcom_android_volley_VolleyError_);
				return cb_onErrorResponse_Lcom_android_volley_VolleyError_;
			}

			static void n_OnErrorResponse_Lcom_android_volley_VolleyError_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Volley.Toolbox.ImageLoader.IImageListener __this = global::Java.Lang.Object.GetObject<global::Volley.Toolbox.ImageLoader.IImageListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Volley.VolleyError p0 = global::Java.Lang.Object.GetObject<global::Volley.VolleyError> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnErrorResponse (p0);
			}

			/// <summary>
			/// Same lookup-then-call scheme as OnResponse. The error is sent as a Throwable handle.
			/// </summary>
			public unsafe void OnErrorResponse (global::Volley.VolleyError p0)
			{
				if (id_onErrorResponse_Lcom_android_volley_VolleyError_ == IntPtr.Zero)
					id_onErrorResponse_Lcom_android_volley_VolleyError_ = JNIEnv.GetMethodID (class_ref, "onErrorResponse", "(Lcom/android/volley/VolleyError;)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Throwable) p0).Handle);
				JNIEnv.CallVoidMethod  (Handle, id_onErrorResponse_Lcom_android_volley_VolleyError_, __args);
			}
			
		}

		
		// Metadata.xml XPath interface reference: path="/api/package[@name='com.android.volley.toolbox']/class[@name='ImageLoader']/interface[@name='ImageCache']"
		[Register ("com/android/volley/toolbox/ImageLoader$ImageCache", "", "Volley.Toolbox.ImageLoader/IImageCacheInvoker")]
		public interface IImageCache : IJavaObject, IJavaPeerable {
			
			// Metadata.xml XPath method reference: path="/api/package[@name='com.android.volley.toolbox']/class[@name='ImageLoader']/interface[@name='ImageCache']/method[@name='putBitmap' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='android.graphics.Bitmap']]"
			[Register ("putBitmap", "(Ljava/lang/String;Landroid/graphics/Bitmap;)V", "GetPutBitmap_Ljava_lang_String_Landroid_graphics_Bitmap_Handler:Volley.Toolbox.ImageLoader/IImageCacheInvoker, Android.Volley.Bindings")]
			void PutBitmap (string p0, global::Android.Graphics.Bitmap p1);

			// Metadata.xml XPath method reference: path="/api/package[@name='com.android.volley.toolbox']/class[@name='ImageLoader']/interface[@name='ImageCache']/method[@name='getBitmap' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("getBitmap", "(Ljava/lang/String;)Landroid/graphics/Bitmap;", "GetGetBitmap_Ljava_lang_String_Handler:Volley.Toolbox.ImageLoader/IImageCacheInvoker, Android.Volley.Bindings")]
			global::Android.Graphics.Bitmap GetBitmap (string p0);
		}
		
		/// <summary>
		/// Invoker for Java ImageCache objects that have no C# implementation. It handles its class
		/// reference the same way as the listener invoker.
		/// </summary>
		[global::Android.Runtime.Register ("com/android/volley/toolbox/ImageLoader$ImageCache", DoNotGenerateAcw=true)]
		internal class IImageCacheInvoker : global::Java.Lang.Object, IImageCache {
			
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/android/volley/toolbox/ImageLoader$ImageCache", typeof (IImageCacheInvoker));

			static IntPtr java_class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Global class reference owned by this invoker. The constructor creates it, Dispose
			/// deletes it, and the putBitmap and getBitmap IDs are resolved on it.
			/// </summary>
			IntPtr class_ref;

			public static global::Volley.Toolbox.ImageLoader.IImageCache GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<global::Volley.Toolbox.ImageLoader.IImageCache> (handle, transfer);
			}

			/// <summary>
			/// Same instance check as the listener invoker, with ImageCache named as the target
			/// type.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.android.volley.toolbox.ImageLoader.ImageCache"));
				return handle;
			}
			
			/// <summary>
			/// Deletes and zeroes the owned global class reference before base disposal.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}
			
			/// <summary>
			/// Validate runs before the base takes the handle, and the object's class is then held
			/// as a global reference.
			/// </summary>
			public IImageCacheInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				var __c = JNIEnv.GetObjectClass (Handle);
				this.class_ref = JNIEnv.NewGlobalRef (__c);
				JNIEnv.DeleteLocalRef (__c);
			}
			
			/// <summary>
			/// Method ID for putBitmap, resolved on the first call and kept for this invoker.
			/// </summary>
			IntPtr id_putBitmap_Ljava_lang_String_Landroid_graphics_Bitmap_;
			static Delegate cb_putBitmap_Ljava_lang_String_Landroid_graphics_Bitmap_;
			static Delegate GetPutBitmap_Ljava_lang_String_Landroid_graphics_Bitmap_Handler ()
			{
				if (cb_putBitmap_Ljava_lang_String_Landroid_graphics_Bitmap_ == null)
					cb_putBitmap_Ljava_lang_String_Landroid_graphics_Bitmap_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_PutBitmap_Ljava_lang_String_Landroid_graphics_Bitmap_);
				return cb_putBitmap_Ljava_lang_String_Landroid_graphics_Bitmap_;
			}

			/// <summary>
			/// Entry from Java into a C# ImageCache implementation. The key is copied into a C#
			/// string, the bitmap is rewrapped, and both handles stay owned by Java.
			/// </summary>
			static void n_PutBitmap_Ljava_lang_String_Landroid_graphics_Bitmap_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
			{
				global::Volley.Toolbox.ImageLoader.IImageCache __this = global::Java.Lang.Object.GetObject<global::Volley.Toolbox.ImageLoader.IImageCache> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string p0 = Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				global::Android.Graphics.Bitmap p1 = global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (native_p1, JniHandleOwnership.DoNotTransfer);
				__this.PutBitmap (p0, p1);
			}

			/// <summary>
			/// Resolves the ID if needed, then creates the key string. The key is deleted right
			/// after the call, because the local reference is only needed while the call runs.
			/// </summary>
			public unsafe void PutBitmap (string p0, global::Android.Graphics.Bitmap p1)
			{
				if (id_putBitmap_Ljava_lang_String_Landroid_graphics_Bitmap_ == IntPtr.Zero)
					id_putBitmap_Ljava_lang_String_Landroid_graphics_Bitmap_ = JNIEnv.GetMethodID (class_ref, "putBitmap", "(Ljava/lang/String;Landroid/graphics/Bitmap;)V");
				IntPtr native_p0 = JNIEnv.NewString (p0);
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				JNIEnv.CallVoidMethod  (Handle, id_putBitmap_Ljava_lang_String_Landroid_graphics_Bitmap_, __args);
				JNIEnv.DeleteLocalRef (native_p0);
			}
			
			IntPtr id_getBitmap_Ljava_lang_String_;
			static Delegate cb_getBitmap_Ljava_lang_String_;
			static Delegate GetGetBitmap_Ljava_lang_String_Handler ()
			{
				if (cb_getBitmap_Ljava_lang_String_ == null)
					cb_getBitmap_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GetBitmap_Ljava_lang_String_);
				return cb_getBitmap_Ljava_lang_String_;
			}

			/// <summary>
			/// Returns the C# cache's bitmap to Java as a new local reference. A miss that returns
			/// null becomes a null handle.
			/// </summary>
			static IntPtr n_GetBitmap_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Volley.Toolbox.ImageLoader.IImageCache __this = global::Java.Lang.Object.GetObject<global::Volley.Toolbox.ImageLoader.IImageCache> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string p0 = Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				var __ret = __this.GetBitmap (p0);
				return JNIEnv.ToLocalJniHandle (__ret);
			}

			/// <summary>
			/// Calls getBitmap on the wrapped Java cache. The returned local reference goes to the
			/// Bitmap wrapper, and the key string is deleted only after the call has returned.
			/// </summary>
			public unsafe global::Android.Graphics.Bitmap GetBitmap (string p0)
			{
				if (id_getBitmap_Ljava_lang_String_ == IntPtr.Zero)
					id_getBitmap_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getBitmap", "(Ljava/lang/String;)Landroid/graphics/Bitmap;");
				IntPtr native_p0 = JNIEnv.NewString (p0);
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				global::Android.Graphics.Bitmap __ret = global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (JNIEnv.CallObjectMethod  (Handle, id_getBitmap_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
				JNIEnv.DeleteLocalRef (native_p0);
				return __ret;
			}
			
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.android.volley.toolbox']/class[@name='ImageLoader']/class[@name='ImageContainer']"
		[global::Android.Runtime.Register ("com/android/volley/toolbox/ImageLoader$ImageContainer", DoNotGenerateAcw=true)]
		public class ImageContainer : global::Java.Lang.Object {
			
			/// <summary>
			/// Java class of the nested container type, visible to the rest of this assembly.
			/// </summary>
			internal static IntPtr class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Wraps an existing Java container. GetObject in the Get methods reaches this
			/// constructor when a returned handle has no wrapper yet.
			/// </summary>
			protected ImageContainer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}
			
			static Delegate cb_getBitmap;
			static Delegate GetGetBitmapHandler ()
			{
				if (cb_getBitmap == null)
					cb_getBitmap = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetBitmap);
				return cb_getBitmap;
			}

			/// <summary>
			/// Lets Java read the Bitmap property of a C# subclass. The value is returned as a new
			/// local reference, and null stays null.
			/// </summary>
			static IntPtr n_GetBitmap (IntPtr jnienv, IntPtr native__this)
			{
				global::Volley.Toolbox.ImageLoader.ImageContainer __this = global::Java.Lang.Object.GetObject<global::Volley.Toolbox.ImageLoader.ImageContainer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Android.Graphics.Bitmap __ret = __this.Bitmap;
				return JNIEnv.ToLocalJniHandle (__ret);
			}
			
			/// <summary>
			/// Each read crosses JNI to the Java getBitmap, so a caller using the bitmap repeatedly
			/// may want to keep the value.
			/// </summary>
			public virtual unsafe global::Android.Graphics.Bitmap Bitmap {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.android.volley.toolbox']/class[@name='ImageLoader']/class[@name='ImageContainer']/method[@name='getBitmap' and count(parameter)=0]"
				[Register ("getBitmap", "()Landroid/graphics/Bitmap;", "GetGetBitmapHandler")]
				get {
					const string __id = "getBitmap.()Landroid/graphics/Bitmap;";
			
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Android.Graphics.Bitmap> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}
			
			static Delegate cb_getRequestUrl;
			static Delegate GetGetRequestUrlHandler ()
			{
				if (cb_getRequestUrl == null)
					cb_getRequestUrl = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetRequestUrl);
				return cb_getRequestUrl;
			}

			/// <summary>
			/// Returns the URL to Java as a new string made by NewString. A null URL becomes a null
			/// reference.
			/// </summary>
			static IntPtr n_GetRequestUrl (IntPtr jnienv, IntPtr native__this)
			{
				global::Volley.Toolbox.ImageLoader.ImageContainer __this = global::Java.Lang.Object.GetObject<global::Volley.Toolbox.ImageLoader.ImageContainer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string __ret = __this.RequestUrl;
				return JNIEnv.NewString (__ret);
			}
			
			/// <summary>
			/// Each read copies the Java string into a new C# string, and TransferLocalRef releases
			/// the Java one afterwards.
			/// </summary>
			public virtual unsafe string RequestUrl {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.android.volley.toolbox']/class[@name='ImageLoader']/class[@name='ImageContainer']/method[@name='getRequestUrl' and count(parameter)=0]"
				[Register ("getRequestUrl", "()Ljava/lang/String;", "GetGetRequestUrlHandler")]
				get {
					const string __id = "getRequestUrl.()Ljava/lang/String;";
			
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					return Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}
			
			static Delegate cb_cancelRequest;
			#pragma warning disable 0169
			static Delegate GetCancelRequestHandler ()
			{
				if (cb_cancelRequest == null)
					cb_cancelRequest = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_CancelRequest);
				return cb_cancelRequest;
			}

			/// <summary>
			/// Routes a Java call to cancelRequest into a C# override.
			/// </summary>
			static void n_CancelRequest (IntPtr jnienv, IntPtr native__this)
			{
				global::Volley.Toolbox.ImageLoader.ImageContainer __this = global::Java.Lang.Object.GetObject<global::Volley.Toolbox.ImageLoader.ImageContainer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.CancelRequest ();
			}
			#pragma warning restore 0169
			
			// Metadata.xml XPath method reference: path="/api/package[@name='com.android.volley.toolbox']/class[@name='ImageLoader']/class[@name='ImageContainer']/method[@name='cancelRequest' and count(parameter)=0]"
			[Register ("cancelRequest", "()V", "GetCancelRequestHandler")]
			public virtual unsafe void CancelRequest ()
			{
				// There are no arguments, so null is passed instead of an argument array.
				const string __id = "cancelRequest.()V";
			
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			}
			
			/// <summary>
			/// Declared after the members that use it. Static field initializers run before any
			/// static field of the type is read, so its position in the file does not matter.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/android/volley/toolbox/ImageLoader$ImageContainer", typeof (ImageContainer));
			// Metadata.xml XPath constructor reference: path="/api/package[@name='com.android.volley.toolbox']/class[@name='ImageLoader']/class[@name='ImageContainer']/constructor[@name='ImageLoader.ImageContainer' and count(parameter)=5 and parameter[1][@type='android.graphics.Bitmap'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='com.android.volley.toolbox.ImageLoader.ImageListener']]"
			[Register (".ctor", "(Lcom/android/volley/toolbox/ImageLoader;Landroid/graphics/Bitmap;Ljava/lang/String;Ljava/lang/String;Lcom/android/volley/toolbox/ImageLoader$ImageListener;)V", "")]
			public unsafe ImageContainer (global::Volley.Toolbox.ImageLoader __self, global::Android.Graphics.Bitmap bitmap, string requestUrl, string cacheKey, global::Volley.Toolbox.ImageLoader.IImageListener listener) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// The descriptor is built at run time because a Java inner-class constructor takes
				// the outer instance as a hidden first parameter. For ImageContainer,
				// DeclaringType is ImageLoader, so the descriptor starts
				// (Lcom/android/volley/toolbox/ImageLoader; followed by the four listed types.
				string __id = "(L" + global::Android.Runtime.JNIEnv.GetJniName (GetType ().DeclaringType) + ";Landroid/graphics/Bitmap;Ljava/lang/String;Ljava/lang/String;Lcom/android/volley/toolbox/ImageLoader$ImageListener;)V";
				// Same early exit as the ImageLoader constructor when a handle is already
				// attached.
				if (Handle != IntPtr.Zero)
					return;
			
				// Both strings are freed in finally, along with KeepAlive for the three managed
				// references sent as handles.
				IntPtr native_requestUrl = JNIEnv.NewString (requestUrl);
				IntPtr native_cacheKey = JNIEnv.NewString (cacheKey);
				try {
					global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [5];
					// The outer ImageLoader goes first to match the descriptor, followed by the
					// bitmap, URL, cache key and listener.
					__args [0] = new JniArgumentValue ((__self == null) ? IntPtr.Zero : ((global::Java.Lang.Object) __self).Handle);
					__args [1] = new JniArgumentValue ((bitmap == null) ? IntPtr.Zero : ((global::Java.Lang.Object) bitmap).Handle);
					__args [2] = new JniArgumentValue (native_requestUrl);
					__args [3] = new JniArgumentValue (native_cacheKey);
					__args [4] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
					// The Java object is created for the runtime type, so a C# subclass of
					// ImageContainer gets its own Java class. SetHandle then attaches the object
					// before FinishCreateInstance runs.
					var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_requestUrl);
					JNIEnv.DeleteLocalRef (native_cacheKey);
					GC.KeepAlive (__self);
					GC.KeepAlive (bitmap);
					GC.KeepAlive (listener);
				}
			}
			
		}
	}
}
