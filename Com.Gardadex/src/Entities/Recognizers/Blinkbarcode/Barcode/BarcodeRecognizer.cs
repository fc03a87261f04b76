/*
 * Wraps a Java barcode recognizer as a thin JNI peer, so every property and method forwards to the
 * Java object through the shared _members table and no setting is kept in managed memory. A caller
 * creates a recognizer with the public constructor, which builds the Java object. It then
 * configures it through boolean properties and Set/Should method pairs, one pair per code format.
 * The nested Result type wraps a Java result object and fetches its barcode type, text, raw bytes
 * and uncertainty flag on demand, so each read crosses JNI again. Both types resolve Java members
 * by name-plus-signature strings, which must match the Java class exactly.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Gardadex.Entities.Recognizers.Blinkbarcode.Barcode {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode.barcode']/class[@name='BarcodeRecognizer']"
	[global::Android.Runtime.Register ("com/microblink/entities/recognizers/blinkbarcode/barcode/BarcodeRecognizer", DoNotGenerateAcw=true)]
	public sealed partial class BarcodeRecognizer : global::Com.Gardadex.Entities.Recognizers.Recognizer {
		// Metadata.xml XPath field reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode.barcode']/class[@name='BarcodeRecognizer']/field[@name='CREATOR']"
		[Register ("CREATOR")]
		public static global::Android.OS.IParcelableCreator Creator {
			get {
				// Reads the Java class's static CREATOR field on every access rather than caching
				// it. TransferLocalRef hands the local reference to the returned wrapper, so
				// repeated reads do not pile up JNI local references. Because this wrapper holds
				// nothing but its handle, a parcel round trip through this creator restores
				// exactly what the Java object holds.
				return global::Java.Lang.Object.GetObject<global::Android.OS.IParcelableCreator> (_members.StaticFields.GetObjectValue ("CREATOR.Landroid/os/Parcelable$Creator;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Lookup table shared by every instance: it resolves the Java class from its JNI name and
		/// caches method and field IDs keyed by strings such as "isScanInverse.()Z". Every member
		/// below must pass the exact Java name plus JNI signature, or the lookup fails when that
		/// member is first called rather than at compile time.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/microblink/entities/recognizers/blinkbarcode/barcode/BarcodeRecognizer", typeof (BarcodeRecognizer));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Returning this type's own table makes base-class JNI calls resolve against this Java
			// class instead of the parent Recognizer's.
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			// Together with ThresholdType, tells the base peer which Java class and managed type
			// mark the edge of this binding, so the runtime can tell an instance of exactly this
			// type from a managed subclass. Both come from _members, so the two cannot drift
			// apart.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			// The managed type registered in _members, here BarcodeRecognizer itself.
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Both accessors go straight to the Java object: the getter calls isAutoScaleDetection and
		/// the setter calls setAutoScaleDetection. Nothing is stored on the managed side, so a read
		/// right after a write returns whatever the Java object reports at that moment.
		/// </summary>
		public unsafe bool AutoScaleDetection {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode.barcode']/class[@name='BarcodeRecognizer']/method[@name='isAutoScaleDetection' and count(parameter)=0]"
			[Register ("isAutoScaleDetection", "()Z", "")]
			get {
				const string __id = "isAutoScaleDetection.()Z";
				// A nonvirtual call runs this Java class's own implementation even if the Java
				// object were a subclass. The argument pointer is null because the ()Z signature
				// takes no arguments and returns a JNI boolean.
				var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
				return __rm;
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode.barcode']/class[@name='BarcodeRecognizer']/method[@name='setAutoScaleDetection' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setAutoScaleDetection", "(Z)V", "")]
			set {
				// A one-slot argument buffer on the stack avoids a heap allocation per call. It
				// lives only until this accessor returns, which is enough because the JNI call
				// completes first.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The bool constructor packs the value as a JNI boolean to match the Z in (Z)V. A
				// mismatched argument type here would not be caught at compile time, only when the
				// call reaches Java.
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setAutoScaleDetection.(Z)V", this, __args);
			}
		}

		/// <summary>
		/// Same get/set pairing as above, over isNullQuietZoneAllowed and setNullQuietZoneAllowed.
		/// The id strings here and the signatures in the Register attributes must stay identical.
		/// </summary>
		public unsafe bool NullQuietZoneAllowed {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode.barcode']/class[@name='BarcodeRecognizer']/method[@name='isNullQuietZoneAllowed' and count(parameter)=0]"
			[Register ("isNullQuietZoneAllowed", "()Z", "")]
			get {
				const string __id = "isNullQuietZoneAllowed.()Z";
				// Reads the current flag from the Java object on each access; no value is cached.
				var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
				return __rm;
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode.barcode']/class[@name='BarcodeRecognizer']/method[@name='setNullQuietZoneAllowed' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setNullQuietZoneAllowed", "(Z)V", "")]
			set {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				// The value is passed through unchanged; any validation or side effect happens on
				// the Java side.
				_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setNullQuietZoneAllowed.(Z)V", this, __args);
			}
		}

		/// <summary>
		/// Forwards to isScanInverse and setScanInverse on the Java object.
		/// </summary>
		public unsafe bool ScanInverse {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode.barcode']/class[@name='BarcodeRecognizer']/method[@name='isScanInverse' and count(parameter)=0]"
			[Register ("isScanInverse", "()Z", "")]
			get {
				const string __id = "isScanInverse.()Z";
				var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
				return __rm;
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode.barcode']/class[@name='BarcodeRecognizer']/method[@name='setScanInverse' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setScanInverse", "(Z)V", "")]
			set {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				// Writes the flag through to the Java object; the getter above reads it back from
				// there.
				_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setScanInverse.(Z)V", this, __args);
			}
		}

		/// <summary>
		/// Forwards to isScanUncertain and setScanUncertain. The Result type below exposes a
		/// matching IsUncertain flag read from each Java result.
		/// </summary>
		public unsafe bool ScanUncertain {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode.barcode']/class[@name='BarcodeRecognizer']/method[@name='isScanUncertain' and count(parameter)=0]"
			[Register ("isScanUncertain", "()Z", "")]
			get {
				const string __id = "isScanUncertain.()Z";
				var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
				return __rm;
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode.barcode']/class[@name='BarcodeRecognizer']/method[@name='setScanUncertain' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setScanUncertain", "(Z)V", "")]
			set {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setScanUncertain.(Z)V", this, __args);
			}
		}

		/// <summary>
		/// Forwards to isSlowerThoroughScan and setSlowerThoroughScan, with the same no-arguments
		/// getter and one-boolean setter shape as the other properties.
		/// </summary>
		public unsafe bool SlowerThoroughScan {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode.barcode']/class[@name='BarcodeRecognizer']/method[@name='isSlowerThoroughScan' and count(parameter)=0]"
			[Register ("isSlowerThoroughScan", "()Z", "")]
			get {
				const string __id = "isSlowerThoroughScan.()Z";
				var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
				return __rm;
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode.barcode']/class[@name='BarcodeRecognizer']/method[@name='setSlowerThoroughScan' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setSlowerThoroughScan", "(Z)V", "")]
			set {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setSlowerThoroughScan.(Z)V", this, __args);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode.barcode']/class[@name='BarcodeRecognizer']/constructor[@name='BarcodeRecognizer' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe BarcodeRecognizer () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means a Java instance is already attached to this managed object.
			// Creating a second Java object here would leave this peer pointing at the wrong one,
			// so construction stops early.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// StartCreateInstance obtains the Java object reference for the no-argument ()V
			// constructor, using this object's runtime type to pick the Java class.
			global::Java.Interop.JniObjectReference result = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
			// The handle must be bound to this peer before FinishCreateInstance runs, so that
			// construction completes against an object the runtime already maps to this instance.
			// TransferLocalRef gives the peer ownership of the local reference.
			base.SetHandle (result.Handle, JniHandleOwnership.TransferLocalRef);
			// Completes the Java-side construction with the ()V constructor; no arguments are
			// passed.
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode.barcode']/class[@name='BarcodeRecognizer']/method[@name='setReadCode39AsExtendedData' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setReadCode39AsExtendedData", "(Z)V", "")]
		public unsafe void SetReadCode39AsExtendedData (bool p0)
		{
			// Exposed as a Set/Should method pair rather than a property, so the value written
			// here is read back through ShouldReadCode39AsExtendedData further down. p0 is
			// forwarded unchanged as the single boolean argument of (Z)V.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setReadCode39AsExtendedData.(Z)V", this, __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode.barcode']/class[@name='BarcodeRecognizer']/method[@name='setScanAztecCode' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setScanAztecCode", "(Z)V", "")]
		public unsafe void SetScanAztecCode (bool p0)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			// Paired with ShouldScanAztecCode, which reads the same setting back from the Java
			// object.
			_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setScanAztecCode.(Z)V", this, __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode.barcode']/class[@name='BarcodeRecognizer']/method[@name='setScanCode128' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setScanCode128", "(Z)V", "")]
		public unsafe void SetScanCode128 (bool p0)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			// Paired with ShouldScanCode128.
			_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setScanCode128.(Z)V", this, __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode.barcode']/class[@name='BarcodeRecognizer']/method[@name='setScanCode39' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setScanCode39", "(Z)V", "")]
		public unsafe void SetScanCode39 (bool p0)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			// Paired with ShouldScanCode39. This setting is separate from
			// SetReadCode39AsExtendedData, and each has its own Java method.
			_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setScanCode39.(Z)V", this, __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode.barcode']/class[@name='BarcodeRecognizer']/method[@name='setScanDataMatrix' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setScanDataMatrix", "(Z)V", "")]
		public unsafe void SetScanDataMatrix (bool p0)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			// Paired with ShouldScanDataMatrix.
			_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setScanDataMatrix.(Z)V", this, __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode.barcode']/class[@name='BarcodeRecognizer']/method[@name='setScanEan13' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setScanEan13", "(Z)V", "")]
		public unsafe void SetScanEan13 (bool p0)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			// Paired with ShouldScanEan13. Ean8, Upca and Upce each have their own setters below,
			// so each format is set independently.
			_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setScanEan13.(Z)V", this, __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode.barcode']/class[@name='BarcodeRecognizer']/method[@name='setScanEan8' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setScanEan8", "(Z)V", "")]
		public unsafe void SetScanEan8 (bool p0)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			// Paired with ShouldScanEan8.
			_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setScanEan8.(Z)V", this, __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode.barcode']/class[@name='BarcodeRecognizer']/method[@name='setScanItf' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setScanItf", "(Z)V", "")]
		public unsafe void SetScanItf (bool p0)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			// Paired with ShouldScanItf.
			_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setScanItf.(Z)V", this, __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode.barcode']/class[@name='BarcodeRecognizer']/method[@name='setScanPdf417' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setScanPdf417", "(Z)V", "")]
		public unsafe void SetScanPdf417 (bool p0)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			// Paired with ShouldScanPdf417.
			_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setScanPdf417.(Z)V", this, __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode.barcode']/class[@name='BarcodeRecognizer']/method[@name='setScanQrCode' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setScanQrCode", "(Z)V", "")]
		public unsafe void SetScanQrCode (bool p0)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			// Paired with ShouldScanQrCode.
			_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setScanQrCode.(Z)V", this, __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode.barcode']/class[@name='BarcodeRecognizer']/method[@name='setScanUpca' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setScanUpca", "(Z)V", "")]
		public unsafe void SetScanUpca (bool p0)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			// Paired with ShouldScanUpca.
			_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setScanUpca.(Z)V", this, __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode.barcode']/class[@name='BarcodeRecognizer']/method[@name='setScanUpce' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setScanUpce", "(Z)V", "")]
		public unsafe void SetScanUpce (bool p0)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			// Paired with ShouldScanUpce, the last of the setter methods.
			_members.InstanceMethods.InvokeNonvirtualVoidMethod ("setScanUpce.(Z)V", this, __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode.barcode']/class[@name='BarcodeRecognizer']/method[@name='shouldReadCode39AsExtendedData' and count(parameter)=0]"
		[Register ("shouldReadCode39AsExtendedData", "()Z", "")]
		public unsafe bool ShouldReadCode39AsExtendedData ()
		{
			const string __id = "shouldReadCode39AsExtendedData.()Z";
			// Returns the value currently held by the Java object, so it reflects any change made
			// on the Java side as well as through SetReadCode39AsExtendedData.
			var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode.barcode']/class[@name='BarcodeRecognizer']/method[@name='shouldScanAztecCode' and count(parameter)=0]"
		[Register ("shouldScanAztecCode", "()Z", "")]
		public unsafe bool ShouldScanAztecCode ()
		{
			const string __id = "shouldScanAztecCode.()Z";
			// Read side of SetScanAztecCode. This getter and the ones below share one shape: a ()Z
			// id string and a nonvirtual boolean call with no arguments.
			var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode.barcode']/class[@name='BarcodeRecognizer']/method[@name='shouldScanCode128' and count(parameter)=0]"
		[Register ("shouldScanCode128", "()Z", "")]
		public unsafe bool ShouldScanCode128 ()
		{
			const string __id = "shouldScanCode128.()Z";
			// Read side of SetScanCode128.
			var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode.barcode']/class[@name='BarcodeRecognizer']/method[@name='shouldScanCode39' and count(parameter)=0]"
		[Register ("shouldScanCode39", "()Z", "")]
		public unsafe bool ShouldScanCode39 ()
		{
			const string __id = "shouldScanCode39.()Z";
			// Read side of SetScanCode39.
			var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode.barcode']/class[@name='BarcodeRecognizer']/method[@name='shouldScanDataMatrix' and count(parameter)=0]"
		[Register ("shouldScanDataMatrix", "()Z", "")]
		public unsafe bool ShouldScanDataMatrix ()
		{
			const string __id = "shouldScanDataMatrix.()Z";
			// Read side of SetScanDataMatrix.
			var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode.barcode']/class[@name='BarcodeRecognizer']/method[@name='shouldScanEan13' and count(parameter)=0]"
		[Register ("shouldScanEan13", "()Z", "")]
		public unsafe bool ShouldScanEan13 ()
		{
			const string __id = "shouldScanEan13.()Z";
			// Read side of SetScanEan13.
			var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode.barcode']/class[@name='BarcodeRecognizer']/method[@name='shouldScanEan8' and count(parameter)=0]"
		[Register ("shouldScanEan8", "()Z", "")]
		public unsafe bool ShouldScanEan8 ()
		{
			const string __id = "shouldScanEan8.()Z";
			// Read side of SetScanEan8.
			var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode.barcode']/class[@name='BarcodeRecognizer']/method[@name='shouldScanItf' and count(parameter)=0]"
		[Register ("shouldScanItf", "()Z", "")]
		public unsafe bool ShouldScanItf ()
		{
			const string __id = "shouldScanItf.()Z";
			// Read side of SetScanItf.
			var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode.barcode']/class[@name='BarcodeRecognizer']/method[@name='shouldScanPdf417' and count(parameter)=0]"
		[Register ("shouldScanPdf417", "()Z", "")]
		public unsafe bool ShouldScanPdf417 ()
		{
			const string __id = "shouldScanPdf417.()Z";
			// Read side of SetScanPdf417.
			var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode.barcode']/class[@name='BarcodeRecognizer']/method[@name='shouldScanQrCode' and count(parameter)=0]"
		[Register ("shouldScanQrCode", "()Z", "")]
		public unsafe bool ShouldScanQrCode ()
		{
			const string __id = "shouldScanQrCode.()Z";
			// Read side of SetScanQrCode.
			var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode.barcode']/class[@name='BarcodeRecognizer']/method[@name='shouldScanUpca' and count(parameter)=0]"
		[Register ("shouldScanUpca", "()Z", "")]
		public unsafe bool ShouldScanUpca ()
		{
			const string __id = "shouldScanUpca.()Z";
			// Read side of SetScanUpca.
			var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode.barcode']/class[@name='BarcodeRecognizer']/method[@name='shouldScanUpce' and count(parameter)=0]"
		[Register ("shouldScanUpce", "()Z", "")]
		public unsafe bool ShouldScanUpce ()
		{
			const string __id = "shouldScanUpce.()Z";
			// Read side of SetScanUpce.
			var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
			return __rm;
		}

		internal static IntPtr class_ref {
			get {
				// Raw JNI class handle for the bound Java class. It belongs to _members, so
				// callers must not release it.
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Wraps an existing Java object instead of creating one; this is the path taken when a
		/// Java reference is turned into this managed type. The transfer value decides whether the
		/// peer takes ownership of javaReference.
		/// </summary>
		internal BarcodeRecognizer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode.barcode']/class[@name='BarcodeRecognizer']/nested-class[@name='Result']"
		[global::Android.Runtime.Register ("com/microblink/entities/recognizers/blinkbarcode/barcode/BarcodeRecognizer$Result", DoNotGenerateAcw=true)]
		public sealed partial class Result : global::Com.Gardadex.Entities.Recognizers.Recognizer.Result {
			// Metadata.xml XPath field reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode.barcode']/class[@name='BarcodeRecognizer']/nested-class[@name='Result']/field[@name='CREATOR']"
			[Register ("CREATOR")]
			public static new global::Android.OS.IParcelableCreator Creator {
				get {
					// Reads the Result class's own static CREATOR field, which the new modifier
					// uses to hide the one inherited from the base Result type.
					return global::Java.Lang.Object.GetObject<global::Android.OS.IParcelableCreator> (_members.StaticFields.GetObjectValue ("CREATOR.Landroid/os/Parcelable$Creator;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				// Points base-class JNI dispatch at the Result table declared further down instead
				// of the outer recognizer's table.
				get { return _members; }
			}

			protected override IntPtr ThresholdClass {
				// Same threshold pairing as the outer class, taken from the Result table.
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			public unsafe global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.BarcodeType BarcodeType {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode.barcode']/class[@name='BarcodeRecognizer']/nested-class[@name='Result']/method[@name='getBarcodeType' and count(parameter)=0]"
				[Register ("getBarcodeType", "()Lcom/microblink/entities/recognizers/blinkbarcode/BarcodeType;", "")]
				get {
					const string __id = "getBarcodeType.()Lcom/microblink/entities/recognizers/blinkbarcode/BarcodeType;";
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					// Wraps the returned Java object as a BarcodeType peer. TransferLocalRef hands
					// the local reference to that peer, and a null Java return gives a null
					// result.
					return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkbarcode.BarcodeType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			internal static IntPtr class_ref {
				get {
					// Raw JNI class handle of the nested Java Result class. It is owned by
					// _members.
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			public unsafe bool IsUncertain {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode.barcode']/class[@name='BarcodeRecognizer']/nested-class[@name='Result']/method[@name='isUncertain' and count(parameter)=0]"
				[Register ("isUncertain", "()Z", "")]
				get {
					const string __id = "isUncertain.()Z";
					// Asks the Java result on each read; the flag is not captured when the Result
					// wrapper is created.
					var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
					return __rm;
				}
			}

			public unsafe string StringData {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode.barcode']/class[@name='BarcodeRecognizer']/nested-class[@name='Result']/method[@name='getStringData' and count(parameter)=0]"
				[Register ("getStringData", "()Ljava/lang/String;", "")]
				get {
					const string __id = "getStringData.()Ljava/lang/String;";
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					// Converts the returned java.lang.String into a .NET string and releases the
					// local reference. A null Java string yields null.
					return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Keyed by the $-separated JNI name of the nested Java class, which is distinct from
			/// the outer recognizer's table even though both are named _members.
			/// </summary>
			internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/microblink/entities/recognizers/blinkbarcode/barcode/BarcodeRecognizer$Result", typeof (BarcodeRecognizer.Result));

			/// <summary>
			/// Only used to wrap a Java result that already exists. No public constructor exists,
			/// so results come from the Java side.
			/// </summary>
			internal Result (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode.barcode']/class[@name='BarcodeRecognizer']/nested-class[@name='Result']/method[@name='getRawData' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getRawData", "()[B", "")]
			public unsafe byte[] GetRawData ()
			{
				const string __id = "getRawData.()[B";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// Converts the Java byte[] returned by getRawData into a managed byte array,
				// taking over the local reference. A null Java array gives null.
				return (byte[]) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));

			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkbarcode.barcode']/class[@name='BarcodeRecognizer']/nested-class[@name='Result']/method[@name='toString' and count(parameter)=0]"
			[global::Android.Runtime.Register ("toString", "()Ljava/lang/String;", "")]
			public override sealed unsafe string ToString ()
			{
				// Sealed override that returns the Java object's own toString text, so the managed
				// string matches what Java would print for this result.
				return global::Android.Runtime.JNIEnv.GetString (_members.InstanceMethods.InvokeNonvirtualObjectMethod ("toString.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}

		}
	}
}
