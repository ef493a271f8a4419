/*
 * Lets managed code call a Java object that implements com/telrania/pras/sdk/IPrasSDK, and lets
 * Java calls on that interface reach a managed implementation. Outbound, each public method looks
 * up its JNI method ID on first use, turns its arguments into JValue slots, calls CallVoidMethod
 * on the wrapped handle and then frees any local references it created. Inbound, each static
 * Get...Handler method caches a delegate over a matching static n_ method. That n_ method resolves
 * the managed peer for the Java receiver, converts each JNI argument and calls the interface
 * method. The constructor caches a global reference to the object's concrete class, which every
 * method-ID lookup depends on, and Dispose releases it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace Com.Telrania.Pras.Sdk {
	/// <summary>
	/// Binds this managed type to the Java interface name. DoNotGenerateAcw=true stops a Java
	/// callable wrapper from being generated for this invoker, because the Java side already
	/// exists.
	/// </summary>
	[global::Android.Runtime.Register ("com/telrania/pras/sdk/IPrasSDK", DoNotGenerateAcw=true)]
	internal class IPrasSDKInvoker : global::Java.Lang.Object, IPrasSDK {

		/// <summary>
		/// One peer-member table shared by every instance, keyed by the Java interface name. It
		/// supplies both java_class_ref and the managed peer type used by ThresholdType.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/telrania/pras/sdk/IPrasSDK", typeof (IPrasSDKInvoker));

		/// <summary>
		/// Handle of the interface class itself, not of any implementation. Validate uses it for
		/// the instance-of check before a wrapper is built.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Global reference to the concrete runtime class of the wrapped object. The constructor
		/// sets it and Dispose resets it to zero. Every GetMethodID call resolves against it, so no
		/// method can be called before construction completes or after Dispose.
		/// </summary>
		IntPtr class_ref;

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Returns the shared table so the base class resolves members against the IPrasSDK
			// interface.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Per-instance class handle taken from class_ref rather than the static interface
			// class.
			get { return class_ref; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			// The managed peer type registered in _members.
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Returns the managed IPrasSDK for a raw handle. The transfer argument decides whether
		/// ownership of the JNI reference passes to the wrapper or stays with the caller.
		/// </summary>
		public static IPrasSDK GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IPrasSDK> (handle, transfer);
		}

		/// <summary>
		/// Runs inside the base constructor call, so a handle whose object does not implement the
		/// interface throws InvalidCastException before any wrapper state exists. A matching handle
		/// is returned unchanged.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.telrania.pras.sdk.IPrasSDK"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Deletes the reference only when it is set, then zeroes the field. A second Dispose
			// then finds zero and does not delete the same global reference twice.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (class_ref);
			class_ref = IntPtr.Zero;
			// Releases the class reference before the base disposal drops the object handle.
			base.Dispose (disposing);
		}

		/// <summary>
		/// Validate runs first, through the base constructor argument, so by the time this body
		/// runs Handle is known to implement the interface.
		/// </summary>
		public unsafe IPrasSDKInvoker (IntPtr handle, JniHandleOwnership transfer) : base (
				Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference that is valid only in the current JNI
			// frame. It is promoted to a global reference so later calls can use it. The local
			// reference is then deleted so it does not take up a slot in the local reference
			// table.
			IntPtr __cls = JNIEnv.GetObjectClass (Handle);
			class_ref = JNIEnv.NewGlobalRef (__cls);
			JNIEnv.DeleteLocalRef (__cls);
		}


		/// <summary>
		/// The cb_ field is static: one delegate serves all instances. The id_ field is per
		/// instance and stays zero until the first outbound CheckAppUpdate, because its lookup
		/// depends on this object's class_ref.
		/// </summary>
		static Delegate cb_checkAppUpdate_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_;
		IntPtr id_checkAppUpdate_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate only when the cache is null, so later requests return the same
		/// object. The delegate's shape matches n_CheckAppUpdate: two pointers for the JNI
		/// environment and receiver, one object argument and a void return.
		/// </summary>
		static Delegate GetCheckAppUpdate_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_Handler ()
		{
			if (cb_checkAppUpdate_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_ == null)
				cb_checkAppUpdate_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_CheckAppUpdate_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_);
			return cb_checkAppUpdate_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_;
		}

		/// <summary>
		/// Entry point for a Java call. DoNotTransfer is used because the receiver and argument
		/// references belong to the calling JNI frame, not to the managed wrappers. The call goes
		/// through the IPrasSDK interface, so whatever managed object backs the receiver handles
		/// it.
		/// </summary>
		static void n_CheckAppUpdate_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			IPrasSDK __this = global::Java.Lang.Object.GetObject<IPrasSDK> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Telrania.Pras.Sdk.PrasSDK.IResponseHandler p0 = global::Java.Lang.Object.GetObject<global::Com.Telrania.Pras.Sdk.PrasSDK.IResponseHandler> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.CheckAppUpdate (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Same scheme as checkAppUpdate, for the two-argument consumePurchase signature (a string
		/// then a handler).
		/// </summary>
		static Delegate cb_consumePurchase_Ljava_lang_String_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_;
		IntPtr id_consumePurchase_Ljava_lang_String_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_;
#pragma warning disable 0169
		/// <summary>
		/// The delegate's shape has two object slots after the two pointers, matching the string
		/// and handler parameters of n_ConsumePurchase.
		/// </summary>
		static Delegate GetConsumePurchase_Ljava_lang_String_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_Handler ()
		{
			if (cb_consumePurchase_Ljava_lang_String_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_ == null)
				cb_consumePurchase_Ljava_lang_String_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_ConsumePurchase_Ljava_lang_String_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_);
			return cb_consumePurchase_Ljava_lang_String_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_;
		}

		static void n_ConsumePurchase_Ljava_lang_String_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			IPrasSDK __this = global::Java.Lang.Object.GetObject<IPrasSDK> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Java string is copied into a managed string. The caller's reference is left in
			// place because ownership is not transferred.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Telrania.Pras.Sdk.PrasSDK.IResponseHandler p1 = global::Java.Lang.Object.GetObject<global::Com.Telrania.Pras.Sdk.PrasSDK.IResponseHandler> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.ConsumePurchase (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// First of two getApprovedUnacknowledgedTransactions overloads. Each JNI signature needs
		/// its own cached delegate and method ID.
		/// </summary>
		static Delegate cb_getApprovedUnacknowledgedTransactions_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_;
		IntPtr id_getApprovedUnacknowledgedTransactions_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_;
#pragma warning disable 0169
		static Delegate GetGetApprovedUnacknowledgedTransactions_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_Handler ()
		{
			if (cb_getApprovedUnacknowledgedTransactions_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_ == null)
				cb_getApprovedUnacknowledgedTransactions_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_GetApprovedUnacknowledgedTransactions_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_);
			return cb_getApprovedUnacknowledgedTransactions_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_;
		}

		/// <summary>
		/// Handles the handler-only overload. The handler argument is converted without taking
		/// ownership of its reference.
		/// </summary>
		static void n_GetApprovedUnacknowledgedTransactions_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			IPrasSDK __this = global::Java.Lang.Object.GetObject<IPrasSDK> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Telrania.Pras.Sdk.PrasSDK.IResponseHandler p0 = global::Java.Lang.Object.GetObject<global::Com.Telrania.Pras.Sdk.PrasSDK.IResponseHandler> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.GetApprovedUnacknowledgedTransactions (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Second overload: a handler followed by a string. It is kept apart from the one-argument
		/// entry because the JNI signatures differ.
		/// </summary>
		static Delegate cb_getApprovedUnacknowledgedTransactions_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_Ljava_lang_String_;
		IntPtr id_getApprovedUnacknowledgedTransactions_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetGetApprovedUnacknowledgedTransactions_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_Ljava_lang_String_Handler ()
		{
			if (cb_getApprovedUnacknowledgedTransactions_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_Ljava_lang_String_ == null)
				cb_getApprovedUnacknowledgedTransactions_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_GetApprovedUnacknowledgedTransactions_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_Ljava_lang_String_);
			return cb_getApprovedUnacknowledgedTransactions_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_Ljava_lang_String_;
		}

		/// <summary>
		/// Argument order follows the Java signature: the handler in the first slot, the string in
		/// the second.
		/// </summary>
		static void n_GetApprovedUnacknowledgedTransactions_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			IPrasSDK __this = global::Java.Lang.Object.GetObject<IPrasSDK> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Telrania.Pras.Sdk.PrasSDK.IResponseHandler p0 = global::Java.Lang.Object.GetObject<global::Com.Telrania.Pras.Sdk.PrasSDK.IResponseHandler> (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.GetApprovedUnacknowledgedTransactions (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// getProductDetails takes a java.util.ArrayList as its first parameter. Its two overloads
		/// differ only by a trailing string.
		/// </summary>
		static Delegate cb_getProductDetails_Ljava_util_ArrayList_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_;
		IntPtr id_getProductDetails_Ljava_util_ArrayList_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_;
#pragma warning disable 0169
		static Delegate GetGetProductDetails_Ljava_util_ArrayList_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_Handler ()
		{
			if (cb_getProductDetails_Ljava_util_ArrayList_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_ == null)
				cb_getProductDetails_Ljava_util_ArrayList_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_GetProductDetails_Ljava_util_ArrayList_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_);
			return cb_getProductDetails_Ljava_util_ArrayList_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_;
		}

		static void n_GetProductDetails_Ljava_util_ArrayList_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			IPrasSDK __this = global::Java.Lang.Object.GetObject<IPrasSDK> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// FromJniHandle gives an IList<string> view over the Java list instead of a separate
			// managed copy. With DoNotTransfer, the list's reference stays owned by the Java
			// caller.
			System.Collections.Generic.IList<string> p0 = (System.Collections.Generic.IList<string>) global::Android.Runtime.JavaList<string>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Telrania.Pras.Sdk.PrasSDK.IResponseHandler p1 = global::Java.Lang.Object.GetObject<global::Com.Telrania.Pras.Sdk.PrasSDK.IResponseHandler> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.GetProductDetails (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// Three-argument getProductDetails overload. Its delegate shape carries three object
		/// slots.
		/// </summary>
		static Delegate cb_getProductDetails_Ljava_util_ArrayList_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_Ljava_lang_String_;
		IntPtr id_getProductDetails_Ljava_util_ArrayList_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetGetProductDetails_Ljava_util_ArrayList_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_Ljava_lang_String_Handler ()
		{
			if (cb_getProductDetails_Ljava_util_ArrayList_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_Ljava_lang_String_ == null)
				cb_getProductDetails_Ljava_util_ArrayList_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_V) n_GetProductDetails_Ljava_util_ArrayList_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_Ljava_lang_String_);
			return cb_getProductDetails_Ljava_util_ArrayList_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_Ljava_lang_String_;
		}

		/// <summary>
		/// Converts the list, handler and string in Java parameter order before calling the
		/// three-argument interface method.
		/// </summary>
		static void n_GetProductDetails_Ljava_util_ArrayList_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			IPrasSDK __this = global::Java.Lang.Object.GetObject<IPrasSDK> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			System.Collections.Generic.IList<string> p0 = (System.Collections.Generic.IList<string>) global::Android.Runtime.JavaList<string>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Telrania.Pras.Sdk.PrasSDK.IResponseHandler p1 = global::Java.Lang.Object.GetObject<global::Com.Telrania.Pras.Sdk.PrasSDK.IResponseHandler> (native_p1, JniHandleOwnership.DoNotTransfer);
			string p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
			__this.GetProductDetails (p0, p1, p2);
		}
#pragma warning restore 0169

		/// <summary>
		/// openPaymentSettings comes in a handler-only form and a handler-plus-string form, each
		/// with its own cache pair.
		/// </summary>
		static Delegate cb_openPaymentSettings_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_;
		IntPtr id_openPaymentSettings_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_;
#pragma warning disable 0169
		static Delegate GetOpenPaymentSettings_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_Handler ()
		{
			if (cb_openPaymentSettings_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_ == null)
				cb_openPaymentSettings_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OpenPaymentSettings_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_);
			return cb_openPaymentSettings_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_;
		}

		static void n_OpenPaymentSettings_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			IPrasSDK __this = global::Java.Lang.Object.GetObject<IPrasSDK> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Telrania.Pras.Sdk.PrasSDK.IResponseHandler p0 = global::Java.Lang.Object.GetObject<global::Com.Telrania.Pras.Sdk.PrasSDK.IResponseHandler> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OpenPaymentSettings (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cache pair for the handler-plus-string openPaymentSettings signature.
		/// </summary>
		static Delegate cb_openPaymentSettings_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_Ljava_lang_String_;
		IntPtr id_openPaymentSettings_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetOpenPaymentSettings_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_Ljava_lang_String_Handler ()
		{
			if (cb_openPaymentSettings_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_Ljava_lang_String_ == null)
				cb_openPaymentSettings_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_OpenPaymentSettings_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_Ljava_lang_String_);
			return cb_openPaymentSettings_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_Ljava_lang_String_;
		}

		static void n_OpenPaymentSettings_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			IPrasSDK __this = global::Java.Lang.Object.GetObject<IPrasSDK> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Telrania.Pras.Sdk.PrasSDK.IResponseHandler p0 = global::Java.Lang.Object.GetObject<global::Com.Telrania.Pras.Sdk.PrasSDK.IResponseHandler> (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.OpenPaymentSettings (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// performUpdate has a handler-only form and a handler-plus-boolean form; Z is the JNI
		/// letter for boolean.
		/// </summary>
		static Delegate cb_performUpdate_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_;
		IntPtr id_performUpdate_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_;
#pragma warning disable 0169
		static Delegate GetPerformUpdate_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_Handler ()
		{
			if (cb_performUpdate_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_ == null)
				cb_performUpdate_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_PerformUpdate_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_);
			return cb_performUpdate_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_;
		}

		static void n_PerformUpdate_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			IPrasSDK __this = global::Java.Lang.Object.GetObject<IPrasSDK> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Telrania.Pras.Sdk.PrasSDK.IResponseHandler p0 = global::Java.Lang.Object.GetObject<global::Com.Telrania.Pras.Sdk.PrasSDK.IResponseHandler> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.PerformUpdate (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cache pair for performUpdate(handler, boolean). Its delegate shape ends in a Z slot
		/// instead of an object slot.
		/// </summary>
		static Delegate cb_performUpdate_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_Z;
		IntPtr id_performUpdate_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_Z;
#pragma warning disable 0169
		static Delegate GetPerformUpdate_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_ZHandler ()
		{
			if (cb_performUpdate_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_Z == null)
				cb_performUpdate_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLZ_V) n_PerformUpdate_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_Z);
			return cb_performUpdate_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_Z;
		}

		/// <summary>
		/// The boolean arrives as a plain value and is passed on directly. Only the handler needs
		/// peer resolution.
		/// </summary>
		static void n_PerformUpdate_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1)
		{
			IPrasSDK __this = global::Java.Lang.Object.GetObject<IPrasSDK> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Telrania.Pras.Sdk.PrasSDK.IResponseHandler p0 = global::Java.Lang.Object.GetObject<global::Com.Telrania.Pras.Sdk.PrasSDK.IResponseHandler> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.PerformUpdate (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// preloadUpdate has a single handler-only signature, so only one cache pair exists for it.
		/// </summary>
		static Delegate cb_preloadUpdate_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_;
		IntPtr id_preloadUpdate_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_;
#pragma warning disable 0169
		static Delegate GetPreloadUpdate_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_Handler ()
		{
			if (cb_preloadUpdate_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_ == null)
				cb_preloadUpdate_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_PreloadUpdate_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_);
			return cb_preloadUpdate_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_;
		}

		static void n_PreloadUpdate_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			IPrasSDK __this = global::Java.Lang.Object.GetObject<IPrasSDK> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Telrania.Pras.Sdk.PrasSDK.IResponseHandler p0 = global::Java.Lang.Object.GetObject<global::Com.Telrania.Pras.Sdk.PrasSDK.IResponseHandler> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.PreloadUpdate (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// startPurchase is the widest signature here: two strings, an android.os.Bundle and a
		/// handler.
		/// </summary>
		static Delegate cb_startPurchase_Ljava_lang_String_Ljava_lang_String_Landroid_os_Bundle_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_;
		IntPtr id_startPurchase_Ljava_lang_String_Ljava_lang_String_Landroid_os_Bundle_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_;
#pragma warning disable 0169
		static Delegate GetStartPurchase_Ljava_lang_String_Ljava_lang_String_Landroid_os_Bundle_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_Handler ()
		{
			if (cb_startPurchase_Ljava_lang_String_Ljava_lang_String_Landroid_os_Bundle_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_ == null)
				cb_startPurchase_Ljava_lang_String_Ljava_lang_String_Landroid_os_Bundle_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLLL_V) n_StartPurchase_Ljava_lang_String_Ljava_lang_String_Landroid_os_Bundle_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_);
			return cb_startPurchase_Ljava_lang_String_Ljava_lang_String_Landroid_os_Bundle_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_;
		}

		static void n_StartPurchase_Ljava_lang_String_Ljava_lang_String_Landroid_os_Bundle_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, IntPtr native_p3)
		{
			IPrasSDK __this = global::Java.Lang.Object.GetObject<IPrasSDK> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			// The Bundle is resolved to its managed peer like any other Java object. The strings
			// are copied instead.
			global::Android.OS.Bundle p2 = global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (native_p2, JniHandleOwnership.DoNotTransfer);
			global::Com.Telrania.Pras.Sdk.PrasSDK.IResponseHandler p3 = global::Java.Lang.Object.GetObject<global::Com.Telrania.Pras.Sdk.PrasSDK.IResponseHandler> (native_p3, JniHandleOwnership.DoNotTransfer);
			__this.StartPurchase (p0, p1, p2, p3);
		}
#pragma warning restore 0169

		/// <summary>
		/// The method ID is looked up once per instance against class_ref and reused afterwards.
		/// The signature string must match the Java declaration exactly, or GetMethodID fails.
		/// </summary>
		public unsafe void CheckAppUpdate (global::Com.Telrania.Pras.Sdk.PrasSDK.IResponseHandler p0)
		{
			if (id_checkAppUpdate_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_ == IntPtr.Zero)
				id_checkAppUpdate_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_ = JNIEnv.GetMethodID (class_ref, "checkAppUpdate", "(Lcom/telrania/pras/sdk/PrasSDK$ResponseHandler;)V");
			// The argument array lives on the stack and is valid only for the duration of this
			// call.
			JValue* __args = stackalloc JValue [1];
			// A null handler is passed as a Java null. A non-null handler must derive from
			// Java.Lang.Object, because the cast to read its Handle fails for any other
			// IResponseHandler implementation.
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			JNIEnv.CallVoidMethod (Handle, id_checkAppUpdate_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_, __args);
		}

		/// <summary>
		/// Unlike the handler, the string must be marshalled into a new Java string before the
		/// call.
		/// </summary>
		public unsafe void ConsumePurchase (string p0, global::Com.Telrania.Pras.Sdk.PrasSDK.IResponseHandler p1)
		{
			if (id_consumePurchase_Ljava_lang_String_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_ == IntPtr.Zero)
				id_consumePurchase_Ljava_lang_String_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_ = JNIEnv.GetMethodID (class_ref, "consumePurchase", "(Ljava/lang/String;Lcom/telrania/pras/sdk/PrasSDK$ResponseHandler;)V");
			// NewString creates a local reference that this method owns. It is freed only after
			// CallVoidMethod returns.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			JNIEnv.CallVoidMethod (Handle, id_consumePurchase_Ljava_lang_String_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_, __args);
			// The Java string is released only after the call; releasing it earlier would pass a
			// freed reference. For example, ConsumePurchase("a", h) fills slot 0 with the new
			// string reference and slot 1 with h.Handle, calls the method, then frees slot 0's
			// reference.
			JNIEnv.DeleteLocalRef (native_p0);
		}

		public unsafe void GetApprovedUnacknowledgedTransactions (global::Com.Telrania.Pras.Sdk.PrasSDK.IResponseHandler p0)
		{
			if (id_getApprovedUnacknowledgedTransactions_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_ == IntPtr.Zero)
				id_getApprovedUnacknowledgedTransactions_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_ = JNIEnv.GetMethodID (class_ref, "getApprovedUnacknowledgedTransactions", "(Lcom/telrania/pras/sdk/PrasSDK$ResponseHandler;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			JNIEnv.CallVoidMethod (Handle, id_getApprovedUnacknowledgedTransactions_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_, __args);
		}

		/// <summary>
		/// Selected by the extra string argument. It keeps its own method ID field because its JNI
		/// signature differs from the one-argument overload.
		/// </summary>
		public unsafe void GetApprovedUnacknowledgedTransactions (global::Com.Telrania.Pras.Sdk.PrasSDK.IResponseHandler p0, string p1)
		{
			if (id_getApprovedUnacknowledgedTransactions_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_Ljava_lang_String_ == IntPtr.Zero)
				id_getApprovedUnacknowledgedTransactions_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getApprovedUnacknowledgedTransactions", "(Lcom/telrania/pras/sdk/PrasSDK$ResponseHandler;Ljava/lang/String;)V");
			// Local reference for the string, released after the call. The handler's handle is not
			// released, because the handler's wrapper still owns it.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JValue (native_p1);
			JNIEnv.CallVoidMethod (Handle, id_getApprovedUnacknowledgedTransactions_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_Ljava_lang_String_, __args);
			JNIEnv.DeleteLocalRef (native_p1);
		}

		/// <summary>
		/// The Java method is declared to take java.util.ArrayList, so the managed list is
		/// converted to a Java list handle rather than passed as an interface.
		/// </summary>
		public unsafe void GetProductDetails (global::System.Collections.Generic.IList<string> p0, global::Com.Telrania.Pras.Sdk.PrasSDK.IResponseHandler p1)
		{
			if (id_getProductDetails_Ljava_util_ArrayList_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_ == IntPtr.Zero)
				id_getProductDetails_Ljava_util_ArrayList_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_ = JNIEnv.GetMethodID (class_ref, "getProductDetails", "(Ljava/util/ArrayList;Lcom/telrania/pras/sdk/PrasSDK$ResponseHandler;)V");
			// ToLocalJniHandle returns a local reference that this method must delete, which it
			// does once the call returns.
			IntPtr native_p0 = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (p0);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			JNIEnv.CallVoidMethod (Handle, id_getProductDetails_Ljava_util_ArrayList_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_, __args);
			JNIEnv.DeleteLocalRef (native_p0);
		}

		/// <summary>
		/// Argument order is list, handler, string, matching the JNI signature. Reordering the
		/// slots would no longer match what the method ID expects.
		/// </summary>
		public unsafe void GetProductDetails (global::System.Collections.Generic.IList<string> p0, global::Com.Telrania.Pras.Sdk.PrasSDK.IResponseHandler p1, string p2)
		{
			if (id_getProductDetails_Ljava_util_ArrayList_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_Ljava_lang_String_ == IntPtr.Zero)
				id_getProductDetails_Ljava_util_ArrayList_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getProductDetails", "(Ljava/util/ArrayList;Lcom/telrania/pras/sdk/PrasSDK$ResponseHandler;Ljava/lang/String;)V");
			// Two local references are created here, the list and the string. Both are deleted
			// after the call, in the same order they were created.
			IntPtr native_p0 = global::Android.Runtime.JavaList<string>.ToLocalJniHandle (p0);
			IntPtr native_p2 = JNIEnv.NewString (p2);
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			__args [2] = new JValue (native_p2);
			JNIEnv.CallVoidMethod (Handle, id_getProductDetails_Ljava_util_ArrayList_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_Ljava_lang_String_, __args);
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p2);
		}

		/// <summary>
		/// Handler-only form. No locals are created, so nothing needs releasing afterwards.
		/// </summary>
		public unsafe void OpenPaymentSettings (global::Com.Telrania.Pras.Sdk.PrasSDK.IResponseHandler p0)
		{
			if (id_openPaymentSettings_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_ == IntPtr.Zero)
				id_openPaymentSettings_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_ = JNIEnv.GetMethodID (class_ref, "openPaymentSettings", "(Lcom/telrania/pras/sdk/PrasSDK$ResponseHandler;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			JNIEnv.CallVoidMethod (Handle, id_openPaymentSettings_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_, __args);
		}

		/// <summary>
		/// Handler-plus-string form. Only the string becomes a new local reference.
		/// </summary>
		public unsafe void OpenPaymentSettings (global::Com.Telrania.Pras.Sdk.PrasSDK.IResponseHandler p0, string p1)
		{
			if (id_openPaymentSettings_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_Ljava_lang_String_ == IntPtr.Zero)
				id_openPaymentSettings_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "openPaymentSettings", "(Lcom/telrania/pras/sdk/PrasSDK$ResponseHandler;Ljava/lang/String;)V");
			IntPtr native_p1 = JNIEnv.NewString (p1);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JValue (native_p1);
			JNIEnv.CallVoidMethod (Handle, id_openPaymentSettings_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_Ljava_lang_String_, __args);
			JNIEnv.DeleteLocalRef (native_p1);
		}

		/// <summary>
		/// Handler-only performUpdate. Its method ID is separate from the boolean overload's.
		/// </summary>
		public unsafe void PerformUpdate (global::Com.Telrania.Pras.Sdk.PrasSDK.IResponseHandler p0)
		{
			if (id_performUpdate_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_ == IntPtr.Zero)
				id_performUpdate_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_ = JNIEnv.GetMethodID (class_ref, "performUpdate", "(Lcom/telrania/pras/sdk/PrasSDK$ResponseHandler;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			JNIEnv.CallVoidMethod (Handle, id_performUpdate_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_, __args);
		}

		/// <summary>
		/// The overload is chosen by the trailing bool, which maps to the Z in the JNI signature.
		/// </summary>
		public unsafe void PerformUpdate (global::Com.Telrania.Pras.Sdk.PrasSDK.IResponseHandler p0, bool p1)
		{
			if (id_performUpdate_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_Z == IntPtr.Zero)
				id_performUpdate_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_Z = JNIEnv.GetMethodID (class_ref, "performUpdate", "(Lcom/telrania/pras/sdk/PrasSDK$ResponseHandler;Z)V");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// JValue carries the managed bool as a Java boolean. No reference is created, so there
			// is nothing to free.
			__args [1] = new JValue (p1);
			JNIEnv.CallVoidMethod (Handle, id_performUpdate_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_Z, __args);
		}

		/// <summary>
		/// Single-signature call that passes only the handler handle, or null.
		/// </summary>
		public unsafe void PreloadUpdate (global::Com.Telrania.Pras.Sdk.PrasSDK.IResponseHandler p0)
		{
			if (id_preloadUpdate_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_ == IntPtr.Zero)
				id_preloadUpdate_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_ = JNIEnv.GetMethodID (class_ref, "preloadUpdate", "(Lcom/telrania/pras/sdk/PrasSDK$ResponseHandler;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			JNIEnv.CallVoidMethod (Handle, id_preloadUpdate_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_, __args);
		}

		/// <summary>
		/// Builds four slots: two new string references, then the existing Bundle and handler
		/// handles. A null Bundle or handler becomes a Java null.
		/// </summary>
		public unsafe void StartPurchase (string p0, string p1, global::Android.OS.Bundle p2, global::Com.Telrania.Pras.Sdk.PrasSDK.IResponseHandler p3)
		{
			if (id_startPurchase_Ljava_lang_String_Ljava_lang_String_Landroid_os_Bundle_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_ == IntPtr.Zero)
				id_startPurchase_Ljava_lang_String_Ljava_lang_String_Landroid_os_Bundle_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_ = JNIEnv.GetMethodID (class_ref, "startPurchase", "(Ljava/lang/String;Ljava/lang/String;Landroid/os/Bundle;Lcom/telrania/pras/sdk/PrasSDK$ResponseHandler;)V");
			// Both strings are converted before the slot array is filled, so both references exist
			// for the whole call.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			JValue* __args = stackalloc JValue [4];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (native_p1);
			__args [2] = new JValue (p2 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
			__args [3] = new JValue (p3 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p3).Handle);
			JNIEnv.CallVoidMethod (Handle, id_startPurchase_Ljava_lang_String_Ljava_lang_String_Landroid_os_Bundle_Lcom_telrania_pras_sdk_PrasSDK_ResponseHandler_, __args);
			// Only the two string references created in this method are deleted. The Bundle and
			// handler handles belong to their managed wrappers and stay valid.
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
		}

	}
}
