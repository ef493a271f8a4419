/*
 * Binds a static Java factory that builds a request queue from a context and, optionally, an HTTP
 * stack. Each NewRequestQueue overload packs its arguments into a stack-allocated JNI array and
 * calls the static Java method through the shared table _members, using a name-plus-signature key.
 * It then wraps the returned local reference as a RequestQueue. The constructors cover both
 * wrapping an existing Java object and creating a new one.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using Android.Runtime;
using Android.Content;
using Java.Interop;
using Java.Lang;
using Org.Apache.Http;

namespace Volley.Toolbox
{
	[Register ("com/android/volley/toolbox/Volley", DoNotGenerateAcw = true)]
	public class Volley : Java.Lang.Object
	{
		/// <summary>
		/// Lookup table for the Java class and its members, shared by every member below; it holds
		/// the same Java class name as the Register attribute.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/android/volley/toolbox/Volley", typeof (Volley));

		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		public override JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object; transfer says whether this wrapper takes over the
		/// reference or leaves it with the caller.
		/// </summary>
		protected Volley (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[Register (".ctor", "()V", "")]
		public unsafe Volley () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle after the base call means a Java object is already bound to this
			// instance, so creating another is skipped.
			if (Handle != IntPtr.Zero)
				return;

			// Creates the Java object for the runtime type of this instance, which may be a
			// subclass, and binds its local reference to this wrapper. The handle must be set
			// before FinishCreateInstance, which completes construction against this.
			JniObjectReference __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		/* <summary>
		 * <param name = "context">The context used to create the queue.</param>
		 * <returns>A RequestQueue.</returns>
		 * </summary>
		 */
		[Register ("newRequestQueue", "(Landroid/content/Context;)Lcom/android/volley/RequestQueue;", "")]
		public static unsafe RequestQueue NewRequestQueue(Context context)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null context goes to Java as null; otherwise the wrapper's JNI handle is
				// passed.
				__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : ((Java.Lang.Object) context).Handle);
				// The key pairs method name with JNI signature, selecting this overload; GetObject
				// takes over the returned local reference through TransferLocalRef.
				JniObjectReference __rm = _members.StaticMethods.InvokeObjectMethod ("newRequestQueue.(Landroid/content/Context;)Lcom/android/volley/RequestQueue;", __args);
				return Java.Lang.Object.GetObject<RequestQueue> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the context wrapper reachable until the Java call returns, so its handle
				// stays valid meanwhile.
				GC.KeepAlive (context);
			}
		}

		/// <summary>
		/// Like the one-argument form, with a BaseHttpStack as the second Java argument.
		/// </summary>
		[Register ("newRequestQueue", "(Landroid/content/Context;Lcom/android/volley/toolbox/BaseHttpStack;)Lcom/android/volley/RequestQueue;", "")]
		public static unsafe RequestQueue NewRequestQueue (Context context, BaseHttpStack stack)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : ((Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (stack == null ? IntPtr.Zero : stack.Handle);
				JniObjectReference __rm = _members.StaticMethods.InvokeObjectMethod ("newRequestQueue.(Landroid/content/Context;Lcom/android/volley/toolbox/BaseHttpStack;)Lcom/android/volley/RequestQueue;", __args);
				return Java.Lang.Object.GetObject<RequestQueue> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (context);
				GC.KeepAlive (stack);
			}
		}

		/// <summary>
		/// The interface-typed stack is read through an explicit cast to Java.Lang.Object, so a
		/// non-null implementation that is not one throws InvalidCastException.
		/// </summary>
		[Obsolete ("deprecated")]
		[Register ("newRequestQueue", "(Landroid/content/Context;Lcom/android/volley/toolbox/HttpStack;)Lcom/android/volley/RequestQueue;", "")]
		public static unsafe RequestQueue NewRequestQueue (Context context, IHttpStack stack)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (context == null ? IntPtr.Zero : ((Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (stack == null ? IntPtr.Zero : ((Java.Lang.Object) stack).Handle);
				JniObjectReference __rm = _members.StaticMethods.InvokeObjectMethod ("newRequestQueue.(Landroid/content/Context;Lcom/android/volley/toolbox/HttpStack;)Lcom/android/volley/RequestQueue;", __args);
				return Java.Lang.Object.GetObject<RequestQueue> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (context);
				GC.KeepAlive (stack);
			}
		}

	}
}
