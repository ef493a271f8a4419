/*
 * Exposes a Java SDK class and its three nested callback interfaces to .NET through JNI. Each
 * public method packs its arguments into a stack buffer of JniArgumentValue and calls the Java
 * method named by a "name.signature" string through the shared static _members table. Strings and
 * lists become JNI local references before the call and are freed in finally blocks, while
 * GC.KeepAlive keeps the managed wrappers reachable until Java returns. Each callback interface
 * has an invoker class: Java-to-managed calls enter through static n_ methods, and managed-to-Java
 * calls use method IDs cached per invoker instance. Apart from _getSdkVersionCode every call
 * returns void, so handler arguments are the only way shown for data to come back.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Telrania.Pras.Sdk
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.telrania.pras.sdk']/class[@name='PrasSDK']"
	[global::Android.Runtime.Register ("com/telrania/pras/sdk/PrasSDK", DoNotGenerateAcw=true)]
	public class PrasSDK : global::Java.Lang.Object, global::Com.Telrania.Pras.Sdk.IPrasSDK {

		/// <summary>
		/// Hides the base member of the same name and returns the JNI class handle held by
		/// _members, so it is only valid once the static _members field has been initialised.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the base Java.Lang.Object the same member table this class uses, so lookups made
		/// by the base class and by this class resolve against one Java class.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports the Java class handle from _members; unlike the invokers below, this class uses
		/// the class it was registered with rather than a per-instance runtime class.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Pairs with ThresholdClass by naming the managed type that _members was created for,
		/// which is PrasSDK itself.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The runtime uses this constructor to wrap an existing Java instance; transfer says
		/// whether the wrapper takes over the given reference or leaves it with the caller.
		/// </summary>
		protected PrasSDK (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Caches the delegate built by Get_getSdkVersionCodeHandler so it is created once and then
		/// reused for every registration.
		/// </summary>
		static Delegate cb__getSdkVersionCode;
		/// <summary>
		/// Built from the JNI class name and the managed type; every method lookup in this class
		/// goes through it using "name.signature" keys such as "_getSdkVersionCode.()I".
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/telrania/pras/sdk/PrasSDK", typeof (PrasSDK));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.telrania.pras.sdk']/class[@name='PrasSDK']/constructor[@name='PrasSDK' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe PrasSDK () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle means a Java instance is already attached to this peer, so
			// creating another one would leave two Java objects behind one managed wrapper.
			if (Handle != IntPtr.Zero)
				return;

			// Passing GetType() rather than typeof(PrasSDK) lets a managed subclass get an
			// instance of its own Java class instead of the base one.
			var __o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			// The handle has to be stored before FinishCreateInstance runs, because that call
			// receives this and works on its Handle; TransferLocalRef hands the local reference
			// over to the wrapper.
			SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
			// Runs the Java no-argument constructor, matching the "()V" signature used to start
			// creation.
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		/// <summary>
		/// Named in the Register attribute of _getSdkVersionCode, so the runtime can fetch the
		/// native callback when a managed subclass overrides that method.
		/// </summary>
		static Delegate Get_getSdkVersionCodeHandler ()
		{
			if (cb__getSdkVersionCode == null)
				cb__getSdkVersionCode = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n__getSdkVersionCode);
			return cb__getSdkVersionCode;
		}

		/// <summary>
		/// Entry point for Java calls: it finds the managed peer of __this without taking ownership
		/// of the handle and calls the virtual method, so a managed override runs instead of the
		/// Java one.
		/// </summary>
		static int n__getSdkVersionCode (IntPtr jnienv, IntPtr __this)
		{
			return global::Java.Lang.Object.GetObject<PrasSDK> (jnienv, __this, JniHandleOwnership.DoNotTransfer)._getSdkVersionCode ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.telrania.pras.sdk']/class[@name='PrasSDK']/method[@name='_getSdkVersionCode' and count(parameter)=0]"
		[Register ("_getSdkVersionCode", "()I", "Get_getSdkVersionCodeHandler")]
		public virtual unsafe int _getSdkVersionCode ()
		{
			// Uses a virtual invocation returning a 32-bit int for the "()I" signature; this is
			// the only member here whose result is returned directly rather than through a
			// handler.
			return _members.InstanceMethods.InvokeVirtualInt32Method ("_getSdkVersionCode.()I", this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.telrania.pras.sdk']/class[@name='PrasSDK']/method[@name='a' and count(parameter)=6 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.os.Bundle'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='java.lang.String'] and parameter[6][@type='com.telrania.pras.sdk.PrasSDK.CreateHandlerV2']]"
		[Register ("a", "(Landroid/content/Context;Landroid/os/Bundle;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lcom/telrania/pras/sdk/PrasSDK$CreateHandlerV2;)V", "")]
		public static unsafe void A (global::Android.Content.Context p0, global::Android.OS.Bundle p1, string p2, string p3, string p4, global::Com.Telrania.Pras.Sdk.PrasSDK.ICreateHandlerV2 p5)
		{
			// Forwards to the static Java method "a", whose parameter list matches the
			// CreateHandlerV2 overload of Create; the three strings are turned into JNI local
			// references first.
			var native_p2 = JNIEnv.NewString (p2);
			var native_p3 = JNIEnv.NewString (p3);
			var native_p4 = JNIEnv.NewString (p4);
			// The finally block frees the three string references and keeps the wrappers alive
			// even if the Java call throws.
			try {
				// Six slots, filled in the order of the Java signature; putting a value in the
				// wrong slot would hand Java an object of the wrong type.
				JniArgumentValue* __args = stackalloc JniArgumentValue [6];
				// A null managed argument becomes a zero handle, which Java receives as null.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				__args [2] = new JniArgumentValue (native_p2);
				__args [3] = new JniArgumentValue (native_p3);
				__args [4] = new JniArgumentValue (native_p4);
				// The handler is cast to Java.Lang.Object to read its Handle, so any
				// implementation passed in must be a Java-backed object.
				__args [5] = new JniArgumentValue (p5 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p5).Handle);
				// Called as a static method with no instance, so no PrasSDK object is needed.
				_members.StaticMethods.InvokeVoidMethod ("a.(Landroid/content/Context;Landroid/os/Bundle;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lcom/telrania/pras/sdk/PrasSDK$CreateHandlerV2;)V", __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p2);
				JNIEnv.DeleteLocalRef (native_p3);
				JNIEnv.DeleteLocalRef (native_p4);
				// Keeps the Context, Bundle and handler wrappers from being collected while Java
				// still holds their raw handles during the call.
				GC.KeepAlive (p0);
				GC.KeepAlive (p1);
				GC.KeepAlive (p5);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.telrania.pras.sdk']/class[@name='PrasSDK']/method[@name='checkAppUpdate' and count(parameter)=1 and parameter[1][@type='com.telrania.pras.sdk.PrasSDK.ResponseHandler']]"
		[Register ("checkAppUpdate", "(Lcom/telrania/pras/sdk/PrasSDK$ResponseHandler;)V", "")]
		public unsafe void CheckAppUpdate (global::Com.Telrania.Pras.Sdk.PrasSDK.IResponseHandler p0)
		{
			// Only the handler is passed, so there is no string reference to release and the
			// finally block only keeps p0 alive.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// A non-virtual call runs the Java implementation declared on this class directly,
				// even when this is a managed subclass.
				_members.InstanceMethods.InvokeNonvirtualVoidMethod ("checkAppUpdate.(Lcom/telrania/pras/sdk/PrasSDK$ResponseHandler;)V", this, __args);
			} finally {
				GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.telrania.pras.sdk']/class[@name='PrasSDK']/method[@name='consumePurchase' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.telrania.pras.sdk.PrasSDK.ResponseHandler']]"
		[Register ("consumePurchase", "(Ljava/lang/String;Lcom/telrania/pras/sdk/PrasSDK$ResponseHandler;)V", "")]
		public unsafe void ConsumePurchase (string p0, global::Com.Telrania.Pras.Sdk.PrasSDK.IResponseHandler p1)
		{
			// The purchase string is copied into a Java string; this local reference must be
			// freed, which the finally block does.
			var native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod ("consumePurchase.(Ljava/lang/String;Lcom/telrania/pras/sdk/PrasSDK$ResponseHandler;)V", this, __args);
			} finally {
				// Local references pile up until the current JNI frame ends, so each one is
				// deleted as soon as the call returns.
				JNIEnv.DeleteLocalRef (native_p0);
				GC.KeepAlive (p1);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.telrania.pras.sdk']/class[@name='PrasSDK']/method[@name='create' and count(parameter)=6 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.os.Bundle'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='java.lang.String'] and parameter[6][@type='com.telrania.pras.sdk.PrasSDK.CreateHandler']]"
		[global::System.Obsolete ("deprecated")]
		[Register ("create", "(Landroid/content/Context;Landroid/os/Bundle;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lcom/telrania/pras/sdk/PrasSDK$CreateHandler;)V", "")]
		public static unsafe void Create (global::Android.Content.Context p0, global::Android.OS.Bundle p1, string p2, string p3, string p4, global::Com.Telrania.Pras.Sdk.PrasSDK.ICreateHandler p5)
		{
			// Marked obsolete; this overload takes the older ICreateHandler and otherwise follows
			// the same steps as A and the other Create.
			var native_p2 = JNIEnv.NewString (p2);
			var native_p3 = JNIEnv.NewString (p3);
			var native_p4 = JNIEnv.NewString (p4);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [6];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				__args [2] = new JniArgumentValue (native_p2);
				__args [3] = new JniArgumentValue (native_p3);
				__args [4] = new JniArgumentValue (native_p4);
				__args [5] = new JniArgumentValue (p5 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p5).Handle);
				// Both Create overloads call Java "create"; only the last parameter type in the
				// signature string, $CreateHandler versus $CreateHandlerV2, picks which Java
				// method runs.
				_members.StaticMethods.InvokeVoidMethod ("create.(Landroid/content/Context;Landroid/os/Bundle;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lcom/telrania/pras/sdk/PrasSDK$CreateHandler;)V", __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p2);
				JNIEnv.DeleteLocalRef (native_p3);
				JNIEnv.DeleteLocalRef (native_p4);
				GC.KeepAlive (p0);
				GC.KeepAlive (p1);
				GC.KeepAlive (p5);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.telrania.pras.sdk']/class[@name='PrasSDK']/method[@name='create' and count(parameter)=6 and parameter[1][@type='android.content.Context'] and parameter[2][@type='android.os.Bundle'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='java.lang.String'] and parameter[6][@type='com.telrania.pras.sdk.PrasSDK.CreateHandlerV2']]"
		[Register ("create", "(Landroid/content/Context;Landroid/os/Bundle;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lcom/telrania/pras/sdk/PrasSDK$CreateHandlerV2;)V", "")]
		public static unsafe void Create (global::Android.Content.Context p0, global::Android.OS.Bundle p1, string p2, string p3, string p4, global::Com.Telrania.Pras.Sdk.PrasSDK.ICreateHandlerV2 p5)
		{
			// Same layout as the obsolete Create, but the callback is an ICreateHandlerV2, whose
			// OnCreate receives only the IPrasSDK object and no Error.
			var native_p2 = JNIEnv.NewString (p2);
			var native_p3 = JNIEnv.NewString (p3);
			var native_p4 = JNIEnv.NewString (p4);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [6];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				__args [2] = new JniArgumentValue (native_p2);
				__args [3] = new JniArgumentValue (native_p3);
				__args [4] = new JniArgumentValue (native_p4);
				__args [5] = new JniArgumentValue (p5 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p5).Handle);
				// Static call, so the IPrasSDK instance can only reach the caller through the
				// handler's OnCreate.
				_members.StaticMethods.InvokeVoidMethod ("create.(Landroid/content/Context;Landroid/os/Bundle;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lcom/telrania/pras/sdk/PrasSDK$CreateHandlerV2;)V", __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p2);
				JNIEnv.DeleteLocalRef (native_p3);
				JNIEnv.DeleteLocalRef (native_p4);
				GC.KeepAlive (p0);
				GC.KeepAlive (p1);
				GC.KeepAlive (p5);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.telrania.pras.sdk']/class[@name='PrasSDK']/method[@name='getApprovedUnacknowledgedTransactions' and count(parameter)=1 and parameter[1][@type='com.telrania.pras.sdk.PrasSDK.ResponseHandler']]"
		[Register ("getApprovedUnacknowledgedTransactions", "(Lcom/telrania/pras/sdk/PrasSDK$ResponseHandler;)V", "")]
		public unsafe void GetApprovedUnacknowledgedTransactions (global::Com.Telrania.Pras.Sdk.PrasSDK.IResponseHandler p0)
		{
			// Overload without the extra string; it maps to the one-argument Java signature.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod ("getApprovedUnacknowledgedTransactions.(Lcom/telrania/pras/sdk/PrasSDK$ResponseHandler;)V", this, __args);
			} finally {
				GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.telrania.pras.sdk']/class[@name='PrasSDK']/method[@name='getApprovedUnacknowledgedTransactions' and count(parameter)=2 and parameter[1][@type='com.telrania.pras.sdk.PrasSDK.ResponseHandler'] and parameter[2][@type='java.lang.String']]"
		[Register ("getApprovedUnacknowledgedTransactions", "(Lcom/telrania/pras/sdk/PrasSDK$ResponseHandler;Ljava/lang/String;)V", "")]
		public unsafe void GetApprovedUnacknowledgedTransactions (global::Com.Telrania.Pras.Sdk.PrasSDK.IResponseHandler p0, string p1)
		{
			// The extra string is the second Java parameter, after the handler, so it goes into
			// slot 1.
			var native_p1 = JNIEnv.NewString (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue (native_p1);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod ("getApprovedUnacknowledgedTransactions.(Lcom/telrania/pras/sdk/PrasSDK$ResponseHandler;Ljava/lang/String;)V", this, __args);
			} finally {
				// Only the string reference is freed here; the handler's handle belongs to its
				// wrapper and is only kept alive.
				JNIEnv.DeleteLocalRef (native_p1);
				GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.telrania.pras.sdk']/class[@name='PrasSDK']/method[@name='getProductDetails' and count(parameter)=2 and parameter[1][@type='java.util.ArrayList'] and parameter[2][@type='com.telrania.pras.sdk.PrasSDK.ResponseHandler']]"
		[Register ("getProductDetails", "(Ljava/util/ArrayList;Lcom/telrania/pras/sdk/PrasSDK$ResponseHandler;)V", "")]
		public unsafe void GetProductDetails (global::System.Collections.Generic.IList<string> p0, global::Com.Telrania.Pras.Sdk.PrasSDK.IResponseHandler p1)
		{
			// Turns the managed list into a JNI local reference to a Java list so it can match the
			// java.util.ArrayList parameter; the reference is freed in finally.
			var native_p0 = JavaList<string>.ToLocalJniHandle (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod ("getProductDetails.(Ljava/util/ArrayList;Lcom/telrania/pras/sdk/PrasSDK$ResponseHandler;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				// p0 is kept alive as well, since its contents were used to build the Java list
				// handle passed to the call.
				GC.KeepAlive (p0);
				GC.KeepAlive (p1);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.telrania.pras.sdk']/class[@name='PrasSDK']/method[@name='getProductDetails' and count(parameter)=3 and parameter[1][@type='java.util.ArrayList'] and parameter[2][@type='com.telrania.pras.sdk.PrasSDK.ResponseHandler'] and parameter[3][@type='java.lang.String']]"
		[Register ("getProductDetails", "(Ljava/util/ArrayList;Lcom/telrania/pras/sdk/PrasSDK$ResponseHandler;Ljava/lang/String;)V", "")]
		public unsafe void GetProductDetails (global::System.Collections.Generic.IList<string> p0, global::Com.Telrania.Pras.Sdk.PrasSDK.IResponseHandler p1, string p2)
		{
			// Two local references are created, the list and the string, and both are deleted in
			// finally, in the same order.
			var native_p0 = JavaList<string>.ToLocalJniHandle (p0);
			var native_p2 = JNIEnv.NewString (p2);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				// The trailing string parameter goes into slot 2, after the handler, following the
				// three-parameter Java signature.
				__args [2] = new JniArgumentValue (native_p2);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod ("getProductDetails.(Ljava/util/ArrayList;Lcom/telrania/pras/sdk/PrasSDK$ResponseHandler;Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p2);
				GC.KeepAlive (p0);
				GC.KeepAlive (p1);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.telrania.pras.sdk']/class[@name='PrasSDK']/method[@name='openPaymentSettings' and count(parameter)=1 and parameter[1][@type='com.telrania.pras.sdk.PrasSDK.ResponseHandler']]"
		[Register ("openPaymentSettings", "(Lcom/telrania/pras/sdk/PrasSDK$ResponseHandler;)V", "")]
		public unsafe void OpenPaymentSettings (global::Com.Telrania.Pras.Sdk.PrasSDK.IResponseHandler p0)
		{
			// Single-argument overload; only the handler crosses to Java.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod ("openPaymentSettings.(Lcom/telrania/pras/sdk/PrasSDK$ResponseHandler;)V", this, __args);
			} finally {
				GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.telrania.pras.sdk']/class[@name='PrasSDK']/method[@name='openPaymentSettings' and count(parameter)=2 and parameter[1][@type='com.telrania.pras.sdk.PrasSDK.ResponseHandler'] and parameter[2][@type='java.lang.String']]"
		[Register ("openPaymentSettings", "(Lcom/telrania/pras/sdk/PrasSDK$ResponseHandler;Ljava/lang/String;)V", "")]
		public unsafe void OpenPaymentSettings (global::Com.Telrania.Pras.Sdk.PrasSDK.IResponseHandler p0, string p1)
		{
			// The string is the second Java parameter, so it is converted here and released after
			// the call.
			var native_p1 = JNIEnv.NewString (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue (native_p1);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod ("openPaymentSettings.(Lcom/telrania/pras/sdk/PrasSDK$ResponseHandler;Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p1);
				GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.telrania.pras.sdk']/class[@name='PrasSDK']/method[@name='performUpdate' and count(parameter)=1 and parameter[1][@type='com.telrania.pras.sdk.PrasSDK.ResponseHandler']]"
		[Register ("performUpdate", "(Lcom/telrania/pras/sdk/PrasSDK$ResponseHandler;)V", "")]
		public unsafe void PerformUpdate (global::Com.Telrania.Pras.Sdk.PrasSDK.IResponseHandler p0)
		{
			// Calls the one-argument "performUpdate"; the overload below adds a boolean.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod ("performUpdate.(Lcom/telrania/pras/sdk/PrasSDK$ResponseHandler;)V", this, __args);
			} finally {
				GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.telrania.pras.sdk']/class[@name='PrasSDK']/method[@name='performUpdate' and count(parameter)=2 and parameter[1][@type='com.telrania.pras.sdk.PrasSDK.ResponseHandler'] and parameter[2][@type='boolean']]"
		[Register ("performUpdate", "(Lcom/telrania/pras/sdk/PrasSDK$ResponseHandler;Z)V", "")]
		public unsafe void PerformUpdate (global::Com.Telrania.Pras.Sdk.PrasSDK.IResponseHandler p0, bool p1)
		{
			// Same call with an extra boolean; bool values need no JNI reference, so nothing
			// besides the handler has to be kept alive.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// The bool is passed by value and matches the "Z" entry in the signature string.
				__args [1] = new JniArgumentValue (p1);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod ("performUpdate.(Lcom/telrania/pras/sdk/PrasSDK$ResponseHandler;Z)V", this, __args);
			} finally {
				GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.telrania.pras.sdk']/class[@name='PrasSDK']/method[@name='preloadUpdate' and count(parameter)=1 and parameter[1][@type='com.telrania.pras.sdk.PrasSDK.ResponseHandler']]"
		[Register ("preloadUpdate", "(Lcom/telrania/pras/sdk/PrasSDK$ResponseHandler;)V", "")]
		public unsafe void PreloadUpdate (global::Com.Telrania.Pras.Sdk.PrasSDK.IResponseHandler p0)
		{
			// One-argument call like CheckAppUpdate; no JNI references to release.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod ("preloadUpdate.(Lcom/telrania/pras/sdk/PrasSDK$ResponseHandler;)V", this, __args);
			} finally {
				GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.telrania.pras.sdk']/class[@name='PrasSDK']/method[@name='startPurchase' and count(parameter)=4 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='android.os.Bundle'] and parameter[4][@type='com.telrania.pras.sdk.PrasSDK.ResponseHandler']]"
		[Register ("startPurchase", "(Ljava/lang/String;Ljava/lang/String;Landroid/os/Bundle;Lcom/telrania/pras/sdk/PrasSDK$ResponseHandler;)V", "")]
		public unsafe void StartPurchase (string p0, string p1, global::Android.OS.Bundle p2, global::Com.Telrania.Pras.Sdk.PrasSDK.IResponseHandler p3)
		{
			// Both purchase strings become local references; the Bundle and handler are passed by
			// their existing handles.
			var native_p0 = JNIEnv.NewString (p0);
			var native_p1 = JNIEnv.NewString (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (native_p1);
				__args [2] = new JniArgumentValue ((p2 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
				// Slot order is string, string, Bundle, handler, matching the four-parameter Java
				// signature.
				__args [3] = new JniArgumentValue (p3 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p3).Handle);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod ("startPurchase.(Ljava/lang/String;Ljava/lang/String;Landroid/os/Bundle;Lcom/telrania/pras/sdk/PrasSDK$ResponseHandler;)V", this, __args);
			} finally {
				// Only the two string references are deleted; the Bundle and handler handles
				// belong to their wrappers, which are kept alive instead.
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
				GC.KeepAlive (p2);
				GC.KeepAlive (p3);
			}
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.telrania.pras.sdk']/class[@name='PrasSDK']/interface[@name='PrasSDK.CreateHandler']"
		[global::System.Obsolete ("This class is obsoleted in this android platform")]
		[Register ("com/telrania/pras/sdk/PrasSDK$CreateHandler", "", "Com.Telrania.Pras.Sdk.PrasSDK/ICreateHandlerInvoker")]
		public interface ICreateHandler : IJavaObject {

			// Metadata.xml XPath method reference: path="/api/package[@name='com.telrania.pras.sdk']/class[@name='PrasSDK']/interface[@name='PrasSDK.CreateHandler']/method[@name='onCreate' and count(parameter)=2 and parameter[1][@type='java.lang.Error'] and parameter[2][@type='com.telrania.pras.sdk.IPrasSDK']]"
			[Register ("onCreate", "(Ljava/lang/Error;Lcom/telrania/pras/sdk/IPrasSDK;)V", "GetOnCreate_Ljava_lang_Error_Lcom_telrania_pras_sdk_IPrasSDK_Handler:Com.Telrania.Pras.Sdk.PrasSDK/ICreateHandlerInvoker, Android.PrasSDK.Bindings")]
			void OnCreate (global::Java.Lang.Error p0, global::Com.Telrania.Pras.Sdk.IPrasSDK p1);

		}

		/// <summary>
		/// Wraps a Java object that implements CreateHandler so managed code can call it through
		/// ICreateHandler; DoNotGenerateAcw stops a Java class being generated for this wrapper.
		/// </summary>
		[Register ("com/telrania/pras/sdk/PrasSDK$CreateHandler", DoNotGenerateAcw=true)]
		internal class ICreateHandlerInvoker : global::Java.Lang.Object, ICreateHandler {

			/// <summary>
			/// A global reference to the runtime class of the wrapped object, not the interface
			/// class; OnCreate looks up its method ID on it, and Dispose releases it.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// The interface's own class handle from _members, used by Validate to check that a
			/// handle implements CreateHandler.
			/// </summary>
			static IntPtr java_class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override IntPtr ThresholdClass {
				// Returns the per-instance runtime class rather than the interface class, unlike
				// PrasSDK.ThresholdClass.
				get { return class_ref; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Wraps a raw handle as ICreateHandler, returning the existing managed peer if there
			/// is one; transfer decides who owns the handle.
			/// </summary>
			public static global::Com.Telrania.Pras.Sdk.PrasSDK.ICreateHandler GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<global::Com.Telrania.Pras.Sdk.PrasSDK.ICreateHandler> (handle, transfer);
			}

			/// <summary>
			/// Runs inside the base constructor call, before the handle is stored, so an object of
			/// the wrong type is rejected with an InvalidCastException naming its Java class.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.telrania.pras.sdk.PrasSDK.CreateHandler"));
				return handle;
			}

			/// <summary>
			/// Deletes the global class reference once; setting it to zero afterwards makes a
			/// second Dispose skip the delete, and the base dispose runs last.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// The class reference from GetObjectClass is only local, so it is promoted to a global
			/// reference that stays valid after this JNI frame, and the local one is then deleted.
			/// </summary>
			public ICreateHandlerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Cached delegate for Java-to-managed OnCreate calls, built on first request and then
			/// reused.
			/// </summary>
			static Delegate cb_onCreate_Ljava_lang_Error_Lcom_telrania_pras_sdk_IPrasSDK_;
			/// <summary>
			/// The runtime finds this method through the handler name in the Register attribute on
			/// ICreateHandler.OnCreate when a managed class implements the interface.
			/// </summary>
			static Delegate GetOnCreate_Ljava_lang_Error_Lcom_telrania_pras_sdk_IPrasSDK_Handler ()
			{
				if (cb_onCreate_Ljava_lang_Error_Lcom_telrania_pras_sdk_IPrasSDK_ == null)
					cb_onCreate_Ljava_lang_Error_Lcom_telrania_pras_sdk_IPrasSDK_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_OnCreate_Ljava_lang_Error_Lcom_telrania_pras_sdk_IPrasSDK_);
				return cb_onCreate_Ljava_lang_Error_Lcom_telrania_pras_sdk_IPrasSDK_;
			}

			/// <summary>
			/// Called from Java with raw handles: it wraps this, the Error and the IPrasSDK without
			/// taking ownership, then calls the managed implementation.
			/// </summary>
			static void n_OnCreate_Ljava_lang_Error_Lcom_telrania_pras_sdk_IPrasSDK_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
			{
				global::Com.Telrania.Pras.Sdk.PrasSDK.ICreateHandler __this = global::Java.Lang.Object.GetObject<global::Com.Telrania.Pras.Sdk.PrasSDK.ICreateHandler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Java.Lang.Error p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Error> (native_p0, JniHandleOwnership.DoNotTransfer);
				global::Com.Telrania.Pras.Sdk.IPrasSDK p1 = global::Java.Lang.Object.GetObject<global::Com.Telrania.Pras.Sdk.IPrasSDK> (native_p1, JniHandleOwnership.DoNotTransfer);
				__this.OnCreate (p0, p1);
			}

			/// <summary>
			/// Method ID cached on first use; it is per instance because it is looked up on that
			/// instance's class_ref.
			/// </summary>
			IntPtr id_onCreate_Ljava_lang_Error_Lcom_telrania_pras_sdk_IPrasSDK_;
			/// <summary>
			/// Managed-to-Java direction: calls onCreate on the wrapped Java object.
			/// </summary>
			public unsafe void OnCreate (global::Java.Lang.Error p0, global::Com.Telrania.Pras.Sdk.IPrasSDK p1)
			{
				if (id_onCreate_Ljava_lang_Error_Lcom_telrania_pras_sdk_IPrasSDK_ == IntPtr.Zero)
					id_onCreate_Ljava_lang_Error_Lcom_telrania_pras_sdk_IPrasSDK_ = JNIEnv.GetMethodID (class_ref, "onCreate", "(Ljava/lang/Error;Lcom/telrania/pras/sdk/IPrasSDK;)V");
				JValue* __args = stackalloc JValue [2];
				// The Error is cast to Java.Lang.Throwable to read its Handle, since
				// Java.Lang.Error derives from it; a null Error is sent as a zero handle.
				__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Throwable) p0).Handle);
				__args [1] = new JValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				// Calls through the wrapped object's handle with the cached ID, so the Java
				// object's own implementation handles the call.
				JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onCreate_Ljava_lang_Error_Lcom_telrania_pras_sdk_IPrasSDK_, __args);
			}

			/// <summary>
			/// Keyed to the interface's JNI name, so java_class_ref and Validate check against
			/// CreateHandler.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/telrania/pras/sdk/PrasSDK$CreateHandler", typeof (ICreateHandlerInvoker));

		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.telrania.pras.sdk']/class[@name='PrasSDK']/interface[@name='PrasSDK.CreateHandlerV2']"
		[Register ("com/telrania/pras/sdk/PrasSDK$CreateHandlerV2", "", "Com.Telrania.Pras.Sdk.PrasSDK/ICreateHandlerV2Invoker")]
		public interface ICreateHandlerV2 : IJavaObject {

			// Metadata.xml XPath method reference: path="/api/package[@name='com.telrania.pras.sdk']/class[@name='PrasSDK']/interface[@name='PrasSDK.CreateHandlerV2']/method[@name='onCreate' and count(parameter)=1 and parameter[1][@type='com.telrania.pras.sdk.IPrasSDK']]"
			[Register ("onCreate", "(Lcom/telrania/pras/sdk/IPrasSDK;)V", "GetOnCreate_Lcom_telrania_pras_sdk_IPrasSDK_Handler:Com.Telrania.Pras.Sdk.PrasSDK/ICreateHandlerV2Invoker, Android.PrasSDK.Bindings")]
			void OnCreate (global::Com.Telrania.Pras.Sdk.IPrasSDK p0);

		}

		/// <summary>
		/// Same wrapper pattern for CreateHandlerV2, whose onCreate takes only the IPrasSDK
		/// argument.
		/// </summary>
		[Register ("com/telrania/pras/sdk/PrasSDK$CreateHandlerV2", DoNotGenerateAcw=true)]
		internal class ICreateHandlerV2Invoker : global::Java.Lang.Object, ICreateHandlerV2 {

			/// <summary>
			/// Global reference to the wrapped object's runtime class, created in the constructor
			/// and released in Dispose.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// Interface class handle used only by Validate.
			/// </summary>
			static IntPtr java_class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override IntPtr ThresholdClass {
				// Per-instance class, as in ICreateHandlerInvoker.
				get { return class_ref; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Returns the existing peer for the handle if there is one, otherwise wraps it as
			/// ICreateHandlerV2.
			/// </summary>
			public static global::Com.Telrania.Pras.Sdk.PrasSDK.ICreateHandlerV2 GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<global::Com.Telrania.Pras.Sdk.PrasSDK.ICreateHandlerV2> (handle, transfer);
			}

			/// <summary>
			/// Rejects handles whose Java object does not implement CreateHandlerV2 before the base
			/// constructor keeps them.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.telrania.pras.sdk.PrasSDK.CreateHandlerV2"));
				return handle;
			}

			/// <summary>
			/// Releases the class reference once and zeroes it so repeated Dispose calls skip the
			/// delete.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// Promotes the local class reference to a global one, then frees the local reference,
			/// as in the other invokers.
			/// </summary>
			public ICreateHandlerV2Invoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Delegate cache for the one-argument onCreate callback.
			/// </summary>
			static Delegate cb_onCreate_Lcom_telrania_pras_sdk_IPrasSDK_;
			/// <summary>
			/// Looked up by the name given in the Register attribute on ICreateHandlerV2.OnCreate.
			/// </summary>
			static Delegate GetOnCreate_Lcom_telrania_pras_sdk_IPrasSDK_Handler ()
			{
				if (cb_onCreate_Lcom_telrania_pras_sdk_IPrasSDK_ == null)
					cb_onCreate_Lcom_telrania_pras_sdk_IPrasSDK_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnCreate_Lcom_telrania_pras_sdk_IPrasSDK_);
				return cb_onCreate_Lcom_telrania_pras_sdk_IPrasSDK_;
			}

			/// <summary>
			/// Wraps this and the IPrasSDK handle without taking ownership and forwards to the
			/// managed implementation.
			/// </summary>
			static void n_OnCreate_Lcom_telrania_pras_sdk_IPrasSDK_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Telrania.Pras.Sdk.PrasSDK.ICreateHandlerV2 __this = global::Java.Lang.Object.GetObject<global::Com.Telrania.Pras.Sdk.PrasSDK.ICreateHandlerV2> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Telrania.Pras.Sdk.IPrasSDK p0 = global::Java.Lang.Object.GetObject<global::Com.Telrania.Pras.Sdk.IPrasSDK> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnCreate (p0);
			}

			/// <summary>
			/// Cached per instance because it comes from this instance's class_ref.
			/// </summary>
			IntPtr id_onCreate_Lcom_telrania_pras_sdk_IPrasSDK_;
			public unsafe void OnCreate (global::Com.Telrania.Pras.Sdk.IPrasSDK p0)
			{
				// The lookup uses the one-parameter signature; the Error-taking signature would
				// not be found on a CreateHandlerV2.
				if (id_onCreate_Lcom_telrania_pras_sdk_IPrasSDK_ == IntPtr.Zero)
					id_onCreate_Lcom_telrania_pras_sdk_IPrasSDK_ = JNIEnv.GetMethodID (class_ref, "onCreate", "(Lcom/telrania/pras/sdk/IPrasSDK;)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Virtual call on the wrapped Java object with one argument.
				JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onCreate_Lcom_telrania_pras_sdk_IPrasSDK_, __args);
			}

			/// <summary>
			/// Keyed to the CreateHandlerV2 JNI name used by Validate.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/telrania/pras/sdk/PrasSDK$CreateHandlerV2", typeof (ICreateHandlerV2Invoker));

		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.telrania.pras.sdk']/class[@name='PrasSDK']/interface[@name='PrasSDK.ResponseHandler']"
		[Register ("com/telrania/pras/sdk/PrasSDK$ResponseHandler", "", "Com.Telrania.Pras.Sdk.PrasSDK/IResponseHandlerInvoker")]
		public interface IResponseHandler : IJavaObject {

			// Metadata.xml XPath method reference: path="/api/package[@name='com.telrania.pras.sdk']/class[@name='PrasSDK']/interface[@name='PrasSDK.ResponseHandler']/method[@name='onResponse' and count(parameter)=1 and parameter[1][@type='android.os.Bundle']]"
			[Register ("onResponse", "(Landroid/os/Bundle;)V", "GetOnResponse_Landroid_os_Bundle_Handler:Com.Telrania.Pras.Sdk.PrasSDK/IResponseHandlerInvoker, Android.PrasSDK.Bindings")]
			void OnResponse (global::Android.OS.Bundle p0);

		}

		/// <summary>
		/// Wraps a Java ResponseHandler; every PrasSDK instance method takes this interface, and
		/// onResponse carries a Bundle.
		/// </summary>
		[Register ("com/telrania/pras/sdk/PrasSDK$ResponseHandler", DoNotGenerateAcw=true)]
		internal class IResponseHandlerInvoker : global::Java.Lang.Object, IResponseHandler {

			/// <summary>
			/// Runtime class of the wrapped handler, held as a global reference until Dispose.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// ResponseHandler interface class, used to validate handles.
			/// </summary>
			static IntPtr java_class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override IntPtr ThresholdClass {
				// Per-instance runtime class, not the interface class.
				get { return class_ref; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Wraps a handle as IResponseHandler, reusing an existing peer where there is one.
			/// </summary>
			public static global::Com.Telrania.Pras.Sdk.PrasSDK.IResponseHandler GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<global::Com.Telrania.Pras.Sdk.PrasSDK.IResponseHandler> (handle, transfer);
			}

			/// <summary>
			/// Throws InvalidCastException naming the actual Java class when the handle does not
			/// implement ResponseHandler.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.telrania.pras.sdk.PrasSDK.ResponseHandler"));
				return handle;
			}

			/// <summary>
			/// One-time release of the class reference; the zero check guards against deleting it
			/// twice.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// Base constructor receives the validated handle; the class reference is then promoted
			/// from local to global.
			/// </summary>
			public IResponseHandlerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Delegate cache for Java-to-managed onResponse calls.
			/// </summary>
			static Delegate cb_onResponse_Landroid_os_Bundle_;
			/// <summary>
			/// Handler name referenced by the Register attribute on IResponseHandler.OnResponse.
			/// </summary>
			static Delegate GetOnResponse_Landroid_os_Bundle_Handler ()
			{
				if (cb_onResponse_Landroid_os_Bundle_ == null)
					cb_onResponse_Landroid_os_Bundle_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnResponse_Landroid_os_Bundle_);
				return cb_onResponse_Landroid_os_Bundle_;
			}

			/// <summary>
			/// Wraps the handler and the Bundle without taking ownership, then calls the managed
			/// OnResponse.
			/// </summary>
			static void n_OnResponse_Landroid_os_Bundle_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Telrania.Pras.Sdk.PrasSDK.IResponseHandler __this = global::Java.Lang.Object.GetObject<global::Com.Telrania.Pras.Sdk.PrasSDK.IResponseHandler> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Android.OS.Bundle p0 = global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.OnResponse (p0);
			}

			/// <summary>
			/// Method ID for "(Landroid/os/Bundle;)V", looked up once per invoker instance.
			/// </summary>
			IntPtr id_onResponse_Landroid_os_Bundle_;
			public unsafe void OnResponse (global::Android.OS.Bundle p0)
			{
				// The lookup is made on the runtime class held in class_ref, not on the interface
				// class.
				if (id_onResponse_Landroid_os_Bundle_ == IntPtr.Zero)
					id_onResponse_Landroid_os_Bundle_ = JNIEnv.GetMethodID (class_ref, "onResponse", "(Landroid/os/Bundle;)V");
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Passes the Bundle handle, or zero for null, to the wrapped Java handler.
				JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onResponse_Landroid_os_Bundle_, __args);
			}

			/// <summary>
			/// Keyed to the ResponseHandler JNI name for type checks in Validate.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/telrania/pras/sdk/PrasSDK$ResponseHandler", typeof (IResponseHandlerInvoker));

		}

	}
}
