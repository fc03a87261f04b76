/*
 * Exposes a Java recognizer object and its nested result object to C# by forwarding every property
 * and method to the matching Java member through JNI. Each call looks up the Java member in the
 * shared static `_members` table by a "name.signature" string and invokes it non-virtually on this
 * object's Java peer. Arguments go out as booleans, ints or raw object handles, and returned local
 * references are wrapped as managed objects. The recognizer exposes configuration: allowed result
 * kinds, detector type, image DPI, extension factors, the stable-detection threshold, the
 * encode/return/sign switches and the MRZ filter. The nested `Result` exposes read-only outputs,
 * and every getter asks the Java side again on each access, with nothing cached here.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Gardadex.Entities.Recognizers.Blinkid.Mrtd
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.gardadex.entities.recognizers.blinkid.mrtd']/class[@name='MrtdCombinedRecognizer']"
	[global::Android.Runtime.Register ("com/gardadex/entities/recognizers/blinkid/mrtd/MrtdCombinedRecognizer", DoNotGenerateAcw=true)]
	public sealed class MrtdCombinedRecognizer : global::Com.Gardadex.Entities.Recognizers.Recognizer, global::Com.Gardadex.Entities.Recognizers.Blinkid.ICombinedRecognizer, global::Com.Gardadex.Entities.Recognizers.Blinkid.Digitalsignature.IDigitalSignatureOptions, global::Com.Gardadex.Entities.Recognizers.Blinkid.Imageoptions.IFaceImageOptions, global::Com.Gardadex.Entities.Recognizers.Blinkid.Imageoptions.IFullDocumentImageOptions, global::Com.Gardadex.Entities.Recognizers.Blinkid.Imageoptions.Dpi.IFaceImageDpiOptions, global::Com.Gardadex.Entities.Recognizers.Blinkid.Imageoptions.Dpi.IFullDocumentImageDpiOptions, global::Com.Gardadex.Entities.Recognizers.Blinkid.Imageoptions.Encode.IEncodeFaceImageOptions, global::Com.Gardadex.Entities.Recognizers.Blinkid.Imageoptions.Encode.IEncodeFullDocumentImagesOptions, global::Com.Gardadex.Entities.Recognizers.Blinkid.Imageoptions.Extension.IFullDocumentImageExtensionOptions {
		/// <summary>
		/// Reads the Java class's static CREATOR field each time it is accessed, so callers get the
		/// Java-side parcel creator rather than a managed one.
		/// </summary>
		[Register ("CREATOR")]
		public static global::Android.OS.IParcelableCreator Creator {
			get {
				// The lookup key is the Java field name followed by its JNI type descriptor, and
				// both must match the Java declaration exactly or the field lookup fails at run
				// time.
				var __v = _members.StaticFields.GetObjectValue ("CREATOR.Landroid/os/Parcelable$Creator;");
				// TransferLocalRef hands the JNI local reference to the wrapper, so this method
				// must not use or free `__v` after this line.
				var __rm = global::Java.Lang.Object.GetObject<global::Android.OS.IParcelableCreator> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				return __rm;
			}
		}

		/// <summary>
		/// Hides the base type's class_ref so that code asking this type for its JNI class gets
		/// this Java class, not the parent's.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Points all member lookups for this object at this class's `_members` table. Without this
		/// override, the signature strings below would be resolved against the base Java class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports this Java class and managed type as the boundary the Android runtime uses when
		/// it dispatches calls, matching the non-virtual invocations used throughout.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists. `transfer` says whether this wrapper takes
		/// ownership of `javaReference` or only borrows it.
		/// </summary>
		internal MrtdCombinedRecognizer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Creates a new Java object through its no-argument constructor. The base is given a zero
		/// handle so that no Java object exists until the body runs.
		/// </summary>
		[Register (".ctor", "()V", "")]
		public unsafe MrtdCombinedRecognizer () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means a Java object is already attached to this wrapper, so
			// creating another one here would leave one of the two unreferenced.
			if (Handle != IntPtr.Zero)
				return;
	
			// "()V" is the JNI signature of a constructor that takes no arguments.
			const string __id = "()V";
		
			// Passing the runtime type lets the JNI layer find the constructor for the actual
			// managed type being built.
			var __r = JniPeerMembers.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
			// The handle is attached before FinishCreateInstance runs the Java constructor, so the
			// managed peer is registered by the time Java code runs on the new object.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			JniPeerMembers.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

		/// <summary>
		/// Boolean switch read and written straight on the Java object. Setting it changes the Java
		/// recognizer's state immediately, and reading it always returns the Java value.
		/// </summary>
		public unsafe bool AllowSpecialCharacters {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.entities.recognizers.blinkid.mrtd']/class[@name='MrtdCombinedRecognizer']/method[@name='isAllowSpecialCharacters' and count(parameter)=0]"
			[Register ("isAllowSpecialCharacters", "()Z", "")]
			get {
				// "()Z" is the JNI signature of a method with no arguments that returns a boolean.
				const string __id = "isAllowSpecialCharacters.()Z";
				var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
				return __rm;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.entities.recognizers.blinkid.mrtd']/class[@name='MrtdCombinedRecognizer']/method[@name='setAllowSpecialCharacters' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setAllowSpecialCharacters", "(Z)V", "")]
			set {
				const string __id = "setAllowSpecialCharacters.(Z)V";
				// A one-slot argument buffer is allocated on the stack, so it needs no heap
				// allocation and lives only for this call.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// Same get/set forwarding as AllowSpecialCharacters, bound to the Java
		/// "AllowUnparsedResults" accessor pair.
		/// </summary>
		public unsafe bool AllowUnparsedResults {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.entities.recognizers.blinkid.mrtd']/class[@name='MrtdCombinedRecognizer']/method[@name='isAllowUnparsedResults' and count(parameter)=0]"
			[Register ("isAllowUnparsedResults", "()Z", "")]
			get {
				const string __id = "isAllowUnparsedResults.()Z";
				var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
				return __rm;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.entities.recognizers.blinkid.mrtd']/class[@name='MrtdCombinedRecognizer']/method[@name='setAllowUnparsedResults' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setAllowUnparsedResults", "(Z)V", "")]
			set {
				const string __id = "setAllowUnparsedResults.(Z)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// Same get/set forwarding, bound to the Java "AllowUnverifiedResults" accessor pair.
		/// </summary>
		public unsafe bool AllowUnverifiedResults {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.entities.recognizers.blinkid.mrtd']/class[@name='MrtdCombinedRecognizer']/method[@name='isAllowUnverifiedResults' and count(parameter)=0]"
			[Register ("isAllowUnverifiedResults", "()Z", "")]
			get {
				const string __id = "isAllowUnverifiedResults.()Z";
				var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
				return __rm;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.entities.recognizers.blinkid.mrtd']/class[@name='MrtdCombinedRecognizer']/method[@name='setAllowUnverifiedResults' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setAllowUnverifiedResults", "(Z)V", "")]
			set {
				const string __id = "setAllowUnverifiedResults.(Z)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// Read-only. It returns the Java object's combined result wrapped as the ICombinedResult
		/// interface, and a null Java reference comes back as null.
		/// </summary>
		public unsafe global::Com.Gardadex.Entities.Recognizers.Blinkid.ICombinedResult CombinedResult {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.entities.recognizers.blinkid.mrtd']/class[@name='MrtdCombinedRecognizer']/method[@name='getCombinedResult' and count(parameter)=0]"
			[Register ("getCombinedResult", "()Lcom/gardadex/entities/recognizers/blinkid/CombinedResult;", "")]
			get {
				const string __id = "getCombinedResult.()Lcom/gardadex/entities/recognizers/blinkid/CombinedResult;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// GetObject takes over the returned local reference and returns a managed wrapper
				// for it.
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkid.ICombinedResult> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Detector type is passed as a Java enum object reference, not as an int, so only values
		/// obtained from the Java type are valid here.
		/// </summary>
		public unsafe global::Com.Gardadex.Entities.Recognizers.Blinkid.Documentface.DocumentFaceDetectorType DetectorType {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.entities.recognizers.blinkid.mrtd']/class[@name='MrtdCombinedRecognizer']/method[@name='getDetectorType' and count(parameter)=0]"
			[Register ("getDetectorType", "()Lcom/gardadex/entities/recognizers/blinkid/documentface/DocumentFaceDetectorType;", "")]
			get {
				const string __id = "getDetectorType.()Lcom/gardadex/entities/recognizers/blinkid/documentface/DocumentFaceDetectorType;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkid.Documentface.DocumentFaceDetectorType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.entities.recognizers.blinkid.mrtd']/class[@name='MrtdCombinedRecognizer']/method[@name='setDetectorType' and count(parameter)=1 and parameter[1][@type='com.gardadex.entities.recognizers.blinkid.documentface.DocumentFaceDetectorType']]"
			[Register ("setDetectorType", "(Lcom/gardadex/entities/recognizers/blinkid/documentface/DocumentFaceDetectorType;)V", "")]
			set {
				const string __id = "setDetectorType.(Lcom/gardadex/entities/recognizers/blinkid/documentface/DocumentFaceDetectorType;)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null value is sent to Java as a null reference. Otherwise the wrapper's JNI
				// handle is passed as is.
				__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				// Keeps the managed wrapper reachable until the Java call returns, so its handle
				// is not released while Java is still using it.
				GC.KeepAlive (value);
			}
		}

		/// <summary>
		/// DPI for the face image, passed to Java as a plain int. This wrapper applies no range
		/// check, so any limits are enforced on the Java side.
		/// </summary>
		public unsafe int FaceImageDpi {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.entities.recognizers.blinkid.mrtd']/class[@name='MrtdCombinedRecognizer']/method[@name='getFaceImageDpi' and count(parameter)=0]"
			[Register ("getFaceImageDpi", "()I", "")]
			get {
				const string __id = "getFaceImageDpi.()I";
				var __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
				return __rm;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.entities.recognizers.blinkid.mrtd']/class[@name='MrtdCombinedRecognizer']/method[@name='setFaceImageDpi' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("setFaceImageDpi", "(I)V", "")]
			set {
				const string __id = "setFaceImageDpi.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// DPI for the full document image, forwarded the same way as FaceImageDpi with no check
		/// here.
		/// </summary>
		public unsafe int FullDocumentImageDpi {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.entities.recognizers.blinkid.mrtd']/class[@name='MrtdCombinedRecognizer']/method[@name='getFullDocumentImageDpi' and count(parameter)=0]"
			[Register ("getFullDocumentImageDpi", "()I", "")]
			get {
				const string __id = "getFullDocumentImageDpi.()I";
				var __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
				return __rm;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.entities.recognizers.blinkid.mrtd']/class[@name='MrtdCombinedRecognizer']/method[@name='setFullDocumentImageDpi' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("setFullDocumentImageDpi", "(I)V", "")]
			set {
				const string __id = "setFullDocumentImageDpi.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// Extension factors are an object reference. Like DetectorType, null is forwarded to Java
		/// as null.
		/// </summary>
		public unsafe global::Com.Gardadex.Entities.Recognizers.Blinkid.Imageoptions.Extension.ImageExtensionFactors FullDocumentImageExtensionFactors {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.entities.recognizers.blinkid.mrtd']/class[@name='MrtdCombinedRecognizer']/method[@name='getFullDocumentImageExtensionFactors' and count(parameter)=0]"
			[Register ("getFullDocumentImageExtensionFactors", "()Lcom/gardadex/entities/recognizers/blinkid/imageoptions/extension/ImageExtensionFactors;", "")]
			get {
				const string __id = "getFullDocumentImageExtensionFactors.()Lcom/gardadex/entities/recognizers/blinkid/imageoptions/extension/ImageExtensionFactors;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkid.Imageoptions.Extension.ImageExtensionFactors> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.entities.recognizers.blinkid.mrtd']/class[@name='MrtdCombinedRecognizer']/method[@name='setFullDocumentImageExtensionFactors' and count(parameter)=1 and parameter[1][@type='com.gardadex.entities.recognizers.blinkid.imageoptions.extension.ImageExtensionFactors']]"
			[Register ("setFullDocumentImageExtensionFactors", "(Lcom/gardadex/entities/recognizers/blinkid/imageoptions/extension/ImageExtensionFactors;)V", "")]
			set {
				const string __id = "setFullDocumentImageExtensionFactors.(Lcom/gardadex/entities/recognizers/blinkid/imageoptions/extension/ImageExtensionFactors;)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				GC.KeepAlive (value);
			}
		}

		/// <summary>
		/// Integer threshold forwarded to Java unchanged. Zero and negative values are not rejected
		/// here.
		/// </summary>
		public unsafe int NumStableDetectionsThreshold {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.entities.recognizers.blinkid.mrtd']/class[@name='MrtdCombinedRecognizer']/method[@name='getNumStableDetectionsThreshold' and count(parameter)=0]"
			[Register ("getNumStableDetectionsThreshold", "()I", "")]
			get {
				const string __id = "getNumStableDetectionsThreshold.()I";
				var __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
				return __rm;
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.entities.recognizers.blinkid.mrtd']/class[@name='MrtdCombinedRecognizer']/method[@name='setNumStableDetectionsThreshold' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("setNumStableDetectionsThreshold", "(I)V", "")]
			set {
				const string __id = "setNumStableDetectionsThreshold.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.entities.recognizers.blinkid.mrtd']/class[@name='MrtdCombinedRecognizer']/method[@name='setEncodeFaceImage' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setEncodeFaceImage", "(Z)V", "")]
		public unsafe void SetEncodeFaceImage (bool p0)
		{
			// Encode switch for the face image. It is paired with ShouldEncodeFaceImage, which
			// reads back the same Java state.
			const string __id = "setEncodeFaceImage.(Z)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.entities.recognizers.blinkid.mrtd']/class[@name='MrtdCombinedRecognizer']/method[@name='setEncodeFullDocumentImage' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setEncodeFullDocumentImage", "(Z)V", "")]
		public unsafe void SetEncodeFullDocumentImage (bool p0)
		{
			// Encode switch for the full document image. It is paired with
			// ShouldEncodeFullDocumentImage.
			const string __id = "setEncodeFullDocumentImage.(Z)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.entities.recognizers.blinkid.mrtd']/class[@name='MrtdCombinedRecognizer']/method[@name='setMRZFilter' and count(parameter)=1 and parameter[1][@type='com.gardadex.entities.recognizers.blinkid.mrtd.MrzFilter']]"
		[Register ("setMRZFilter", "(Lcom/gardadex/entities/recognizers/blinkid/mrtd/MrzFilter;)V", "")]
		public unsafe void SetMRZFilter (global::Com.Gardadex.Entities.Recognizers.Blinkid.Mrtd.IMrzFilter p0)
		{
			// The filter must be a Java-backed object: the cast to Java.Lang.Object throws
			// InvalidCastException for an implementation that is not one, while null is sent to
			// Java as null.
			const string __id = "setMRZFilter.(Lcom/gardadex/entities/recognizers/blinkid/mrtd/MrzFilter;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			// Keeps the filter wrapper alive across the call, for the same reason as in the
			// DetectorType setter.
			GC.KeepAlive (p0);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.entities.recognizers.blinkid.mrtd']/class[@name='MrtdCombinedRecognizer']/method[@name='setReturnFaceImage' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setReturnFaceImage", "(Z)V", "")]
		public unsafe void SetReturnFaceImage (bool p0)
		{
			// Return switch for the face image. It is paired with ShouldReturnFaceImage.
			const string __id = "setReturnFaceImage.(Z)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.entities.recognizers.blinkid.mrtd']/class[@name='MrtdCombinedRecognizer']/method[@name='setReturnFullDocumentImage' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setReturnFullDocumentImage", "(Z)V", "")]
		public unsafe void SetReturnFullDocumentImage (bool p0)
		{
			// Return switch for the full document image. It is paired with
			// ShouldReturnFullDocumentImage.
			const string __id = "setReturnFullDocumentImage.(Z)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.entities.recognizers.blinkid.mrtd']/class[@name='MrtdCombinedRecognizer']/method[@name='setSignResult' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setSignResult", "(Z)V", "")]
		public unsafe void SetSignResult (bool p0)
		{
			// Signing switch. It is paired with ShouldSignResult, and the Result exposes the
			// signature through GetDigitalSignature.
			const string __id = "setSignResult.(Z)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.entities.recognizers.blinkid.mrtd']/class[@name='MrtdCombinedRecognizer']/method[@name='shouldEncodeFaceImage' and count(parameter)=0]"
		[Register ("shouldEncodeFaceImage", "()Z", "")]
		public unsafe bool ShouldEncodeFaceImage ()
		{
			// Reads the Java-side flag that SetEncodeFaceImage writes.
			const string __id = "shouldEncodeFaceImage.()Z";
			var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.entities.recognizers.blinkid.mrtd']/class[@name='MrtdCombinedRecognizer']/method[@name='shouldEncodeFullDocumentImage' and count(parameter)=0]"
		[Register ("shouldEncodeFullDocumentImage", "()Z", "")]
		public unsafe bool ShouldEncodeFullDocumentImage ()
		{
			// Reads the Java-side flag that SetEncodeFullDocumentImage writes.
			const string __id = "shouldEncodeFullDocumentImage.()Z";
			var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.entities.recognizers.blinkid.mrtd']/class[@name='MrtdCombinedRecognizer']/method[@name='shouldReturnFaceImage' and count(parameter)=0]"
		[Register ("shouldReturnFaceImage", "()Z", "")]
		public unsafe bool ShouldReturnFaceImage ()
		{
			// Reads the Java-side flag that SetReturnFaceImage writes.
			const string __id = "shouldReturnFaceImage.()Z";
			var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.entities.recognizers.blinkid.mrtd']/class[@name='MrtdCombinedRecognizer']/method[@name='shouldReturnFullDocumentImage' and count(parameter)=0]"
		[Register ("shouldReturnFullDocumentImage", "()Z", "")]
		public unsafe bool ShouldReturnFullDocumentImage ()
		{
			// Reads the Java-side flag that SetReturnFullDocumentImage writes.
			const string __id = "shouldReturnFullDocumentImage.()Z";
			var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.entities.recognizers.blinkid.mrtd']/class[@name='MrtdCombinedRecognizer']/method[@name='shouldSignResult' and count(parameter)=0]"
		[Register ("shouldSignResult", "()Z", "")]
		public unsafe bool ShouldSignResult ()
		{
			// Reads the Java-side flag that SetSignResult writes.
			const string __id = "shouldSignResult.()Z";
			var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
			return __rm;
		}

		/// <summary>
		/// Serializes the recognizer by letting the Java object write itself into the parcel. The
		/// C# side adds nothing to the parcel.
		/// </summary>
		[Register ("writeToParcel", "(Landroid/os/Parcel;I)V", "")]
		public sealed override unsafe void WriteToParcel (global::Android.OS.Parcel p0, [global::Android.Runtime.GeneratedEnum] global::Android.OS.ParcelableWriteFlags p1)
		{
			const string __id = "writeToParcel.(Landroid/os/Parcel;I)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// The flags enum is sent as its underlying int, matching the "I" in the signature.
			__args [1] = new JniArgumentValue ((int) p1);
			_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			// Keeps the parcel wrapper reachable until Java has finished writing into it.
			GC.KeepAlive (p0);
		}

		/// <summary>
		/// Binds the JNI class name to this managed type. Every member call in the class resolves
		/// its "name.signature" key against this table, and as a static readonly field it is
		/// initialized before first use.
		/// </summary>
		internal static readonly JniPeerMembers _members =  new XAPeerMembers ("com/gardadex/entities/recognizers/blinkid/mrtd/MrtdCombinedRecognizer", typeof (MrtdCombinedRecognizer));

		// Metadata.xml XPath class reference: path="/api/package[@name='com.gardadex.entities.recognizers.blinkid.mrtd']/class[@name='MrtdCombinedRecognizer.Result']"
		[global::Android.Runtime.Register ("com/gardadex/entities/recognizers/blinkid/mrtd/MrtdCombinedRecognizer$Result", DoNotGenerateAcw=true)]
		public sealed class Result : global::Com.Gardadex.Entities.Recognizers.Recognizer.Result, global::Com.Gardadex.Entities.Recognizers.Blinkid.ICombinedResult, global::Com.Gardadex.Entities.Recognizers.Blinkid.Digitalsignature.IDigitalSignatureResult, global::Com.Gardadex.Entities.Recognizers.Blinkid.Imageresult.ICombinedFullDocumentImageResult, global::Com.Gardadex.Entities.Recognizers.Blinkid.Imageresult.IEncodedCombinedFullDocumentImageResult, global::Com.Gardadex.Entities.Recognizers.Blinkid.Imageresult.IEncodedFaceImageResult, global::Com.Gardadex.Entities.Recognizers.Blinkid.Imageresult.IFaceImageResult {
			/// <summary>
			/// Hides the base result's CREATOR and reads the nested Java class's own static field
			/// instead.
			/// </summary>
			[Register ("CREATOR")]
			public static new global::Android.OS.IParcelableCreator Creator {
				get {
					var __v = _members.StaticFields.GetObjectValue ("CREATOR.Landroid/os/Parcelable$Creator;");
					var __rm = global::Java.Lang.Object.GetObject<global::Android.OS.IParcelableCreator> (__v.Handle, JniHandleOwnership.TransferLocalRef);
					return __rm;
				}
			}

			/// <summary>
			/// Returns the JNI class of the nested Java type, whose name uses the "$Result" form,
			/// rather than the outer class.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Routes the result's member lookups to its own `_members` table, kept apart from the
			/// outer recognizer's table.
			/// </summary>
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
			/// Only a wrapping constructor exists, so result instances come from the Java side, for
			/// example via CombinedResult, and are not built in C#.
			/// </summary>
			internal Result (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			/// <summary>
			/// "()J" returns a Java long, which maps to a C# long.
			/// </summary>
			public unsafe long DigitalSignatureVersion {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.entities.recognizers.blinkid.mrtd']/class[@name='MrtdCombinedRecognizer.Result']/method[@name='getDigitalSignatureVersion' and count(parameter)=0]"
				[Register ("getDigitalSignatureVersion", "()J", "")]
				get {
					const string __id = "getDigitalSignatureVersion.()J";
					var __rm = _members.InstanceMethods.InvokeNonvirtualInt64Method (__id, this, null);
					return __rm;
				}
			}

			/// <summary>
			/// Returns the Java DataMatchResult object for the document data match.
			/// </summary>
			public unsafe global::Com.Gardadex.Entities.Recognizers.Blinkid.DataMatchResult DocumentDataMatch {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.entities.recognizers.blinkid.mrtd']/class[@name='MrtdCombinedRecognizer.Result']/method[@name='getDocumentDataMatch' and count(parameter)=0]"
				[Register ("getDocumentDataMatch", "()Lcom/gardadex/entities/recognizers/blinkid/DataMatchResult;", "")]
				get {
					const string __id = "getDocumentDataMatch.()Lcom/gardadex/entities/recognizers/blinkid/DataMatchResult;";
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkid.DataMatchResult> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// The face image is returned as an image wrapper around the Java object and is read
			/// from Java on every access.
			/// </summary>
			public unsafe global::Com.Gardadex.Image.Image FaceImage {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.entities.recognizers.blinkid.mrtd']/class[@name='MrtdCombinedRecognizer.Result']/method[@name='getFaceImage' and count(parameter)=0]"
				[Register ("getFaceImage", "()Lcom/gardadex/image/Image;", "")]
				get {
					const string __id = "getFaceImage.()Lcom/gardadex/image/Image;";
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Image.Image> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Back-side full document image, wrapped the same way as FaceImage.
			/// </summary>
			public unsafe global::Com.Gardadex.Image.Image FullDocumentBackImage {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.entities.recognizers.blinkid.mrtd']/class[@name='MrtdCombinedRecognizer.Result']/method[@name='getFullDocumentBackImage' and count(parameter)=0]"
				[Register ("getFullDocumentBackImage", "()Lcom/gardadex/image/Image;", "")]
				get {
					const string __id = "getFullDocumentBackImage.()Lcom/gardadex/image/Image;";
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Image.Image> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Front-side full document image, wrapped the same way as FaceImage.
			/// </summary>
			public unsafe global::Com.Gardadex.Image.Image FullDocumentFrontImage {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.entities.recognizers.blinkid.mrtd']/class[@name='MrtdCombinedRecognizer.Result']/method[@name='getFullDocumentFrontImage' and count(parameter)=0]"
				[Register ("getFullDocumentFrontImage", "()Lcom/gardadex/image/Image;", "")]
				get {
					const string __id = "getFullDocumentFrontImage.()Lcom/gardadex/image/Image;";
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Image.Image> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Read-only flag taken from the Java result on each access, so it can change between
			/// reads while scanning goes on.
			/// </summary>
			public unsafe bool IsScanningFirstSideDone {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.entities.recognizers.blinkid.mrtd']/class[@name='MrtdCombinedRecognizer.Result']/method[@name='isScanningFirstSideDone' and count(parameter)=0]"
				[Register ("isScanningFirstSideDone", "()Z", "")]
				get {
					const string __id = "isScanningFirstSideDone.()Z";
					var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
					return __rm;
				}
			}

			/// <summary>
			/// Returns the Java MRZ result object wrapped for C#.
			/// </summary>
			public unsafe global::Com.Gardadex.Entities.Recognizers.Blinkid.Mrtd.MrzResult MrzResult {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.entities.recognizers.blinkid.mrtd']/class[@name='MrtdCombinedRecognizer.Result']/method[@name='getMrzResult' and count(parameter)=0]"
				[Register ("getMrzResult", "()Lcom/gardadex/entities/recognizers/blinkid/mrtd/MrzResult;", "")]
				get {
					const string __id = "getMrzResult.()Lcom/gardadex/entities/recognizers/blinkid/mrtd/MrzResult;";
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkid.Mrtd.MrzResult> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.entities.recognizers.blinkid.mrtd']/class[@name='MrtdCombinedRecognizer.Result']/method[@name='getDigitalSignature' and count(parameter)=0]"
			[Register ("getDigitalSignature", "()[B", "")]
			public unsafe byte[] GetDigitalSignature ()
			{
				// "()[B" returns a Java byte array. It is paired with DigitalSignatureVersion and
				// the recognizer's signing switch.
				const string __id = "getDigitalSignature.()[B";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// JNIEnv.GetArray takes ownership of the local reference and converts the Java
				// byte array into a managed byte[].
				return (byte[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.entities.recognizers.blinkid.mrtd']/class[@name='MrtdCombinedRecognizer.Result']/method[@name='getEncodedBackFullDocumentImage' and count(parameter)=0]"
			[Register ("getEncodedBackFullDocumentImage", "()[B", "")]
			public unsafe byte[] GetEncodedBackFullDocumentImage ()
			{
				// Encoded back-side document image as raw bytes, converted the same way as the
				// signature.
				const string __id = "getEncodedBackFullDocumentImage.()[B";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return (byte[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.entities.recognizers.blinkid.mrtd']/class[@name='MrtdCombinedRecognizer.Result']/method[@name='getEncodedFaceImage' and count(parameter)=0]"
			[Register ("getEncodedFaceImage", "()[B", "")]
			public unsafe byte[] GetEncodedFaceImage ()
			{
				// Encoded face image as raw bytes, converted the same way as the signature.
				const string __id = "getEncodedFaceImage.()[B";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return (byte[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.gardadex.entities.recognizers.blinkid.mrtd']/class[@name='MrtdCombinedRecognizer.Result']/method[@name='getEncodedFrontFullDocumentImage' and count(parameter)=0]"
			[Register ("getEncodedFrontFullDocumentImage", "()[B", "")]
			public unsafe byte[] GetEncodedFrontFullDocumentImage ()
			{
				// Encoded front-side document image as raw bytes, converted the same way as the
				// signature.
				const string __id = "getEncodedFrontFullDocumentImage.()[B";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				return (byte[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
			}

			/// <summary>
			/// ToString is sealed and delegates to the Java object's toString, so the managed text
			/// always matches the Java text.
			/// </summary>
			[Register ("toString", "()Ljava/lang/String;", "")]
			public sealed override unsafe string ToString ()
			{
				const string __id = "toString.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
				// Converts the returned Java string into a managed string and releases the local
				// reference.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// Lookup table for the nested Java class. It is separate from the outer `_members`, so
			/// signatures here resolve against the Result class.
			/// </summary>
			internal static readonly JniPeerMembers _members =  new XAPeerMembers ("com/gardadex/entities/recognizers/blinkid/mrtd/MrtdCombinedRecognizer$Result", typeof (Result));
		}

	}
}
