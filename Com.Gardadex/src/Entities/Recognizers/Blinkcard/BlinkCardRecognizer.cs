/*
 * Exposes a Java card recognizer and its nested Result class to .NET, with most members forwarding
 * calls to the Java object over JNI. Each type keeps a static JniPeerMembers table bound to a Java
 * class path. Properties and methods look up a Java method by a key made of its name and JNI
 * signature, then invoke it nonvirtually on the Java peer that Handle refers to. Settings go from
 * .NET setters into Java state and are read back through getters; no value is cached on the
 * managed side. Recognition output is read through Result, whose string, object and byte-array
 * returns are turned into managed values.
 */
using System;
using Android.OS;
using Android.Runtime;
using Java.Interop;
using Com.Gardadex.Entities.Recognizers.Blinkcard;



namespace Com.Gardadex.Entities.Recognizers.Blinkcard {
  // Metadata.xml XPath class reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkcard']/class[@name='BlinkCardRecognizer']"
  [global::Android.Runtime.Register ("com/microblink/entities/recognizers/blinkcard/BlinkCardRecognizer", DoNotGenerateAcw=true)]
  public sealed class BlinkCardRecognizer : global::Com.Gardadex.Entities.Recognizers.Recognizer, global::Com.Gardadex.Entities.Recognizers.Blinkid.ICombinedRecognizer, global::Com.Gardadex.Entities.Recognizers.Blinkid.Digitalsignature.IDigitalSignatureOptions, global::Com.Gardadex.Entities.Recognizers.Blinkid.Imageoptions.IFullDocumentImageOptions, global::Com.Gardadex.Entities.Recognizers.Blinkid.Imageoptions.Dpi.IFullDocumentImageDpiOptions, global::Com.Gardadex.Entities.Recognizers.Blinkid.Imageoptions.Encode.IEncodeFullDocumentImagesOptions, global::Com.Gardadex.Entities.Recognizers.Blinkid.Imageoptions.Extension.IFullDocumentImageExtensionOptions, global::Com.Gardadex.Entities.Settings.IGlareDetectorOptions {
    // Metadata.xml XPath field reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkcard']/class[@name='BlinkCardRecognizer']/field[@name='CREATOR']"
    [Register ("CREATOR")]
    public static Android.OS.IParcelableCreator Creator {
      get {
        // The key joins the Java field name and its JNI type descriptor with a dot; the
        // static-field accessor resolves it against the class held in _members.
        const string __id = "CREATOR.Landroid/os/Parcelable$Creator;";
        // GetObjectValue returns a JNI local reference to the static CREATOR object, read fresh on
        // every access of the property.
        var __v = _members.StaticFields.GetObjectValue (__id);
        // TransferLocalRef hands the local reference to the new managed wrapper so it is released,
        // instead of leaving one local reference behind per read.
        return global::Java.Lang.Object.GetObject<Android.OS.IParcelableCreator> (__v.Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    /// <summary>
    /// The `new` modifier hides the base Recognizer's member of the same name, so code that names
    /// this type gets the handle of this Java class rather than the base class.
    /// </summary>
    internal static new IntPtr class_ref {
      get {
        return _members.JniPeerType.PeerReference.Handle;
      }
    }

    /// <summary>
    /// Overriding this makes instance-method lookups in the base types bind against this class's
    /// table and Java class path.
    /// </summary>
    public override global::Java.Interop.JniPeerMembers JniPeerMembers {
      get { return _members; }
    }

    /// <summary>
    /// Both threshold members report this class and not the base, so the runtime's type checks for
    /// this wrapper match the Java class named in _members.
    /// </summary>
    protected override IntPtr ThresholdClass {
      get { return _members.JniPeerType.PeerReference.Handle; }
    }

    protected override global::System.Type ThresholdType {
      get { return _members.ManagedPeerType; }
    }

    /// <summary>
    /// Static and readonly, so every instance shares one table; each id string used by the members
    /// below is resolved against the Java class given here.
    /// </summary>
    internal static readonly JniPeerMembers _members = new XAPeerMembers (
          "com/microblink/entities/recognizers/blinkcard/BlinkCardRecognizer",
          typeof (BlinkCardRecognizer)
    );

    /// <summary>
    /// Lets the runtime wrap a Java object that already exists; transfer tells whether this wrapper
    /// takes over the given reference or only borrows it.
    /// </summary>
    internal BlinkCardRecognizer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
    {
    }

    // Metadata.xml XPath constructor reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkcard']/class[@name='BlinkCardRecognizer']/constructor[@name='BlinkCardRecognizer' and count(parameter)=0]"
    [Register (".ctor", "()V", "")]
    public unsafe BlinkCardRecognizer () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
    {
      // The base call passes IntPtr.Zero, so a nonzero Handle means a Java peer is already
      // attached, and returning here keeps a second Java object from being created.
      if (Handle != IntPtr.Zero)
        return;


      // Allocates the Java object for the no-argument "()V" constructor, using GetType() for the
      // managed type; null means no constructor arguments.
      var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
      // The handle must be set before FinishCreateInstance, because that call runs the Java
      // constructor on the object this wrapper refers to.
      SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
      // Runs the Java constructor; only after it returns are the recognizer's Java fields
      // initialized, so no member should be used before construction finishes.
      _members.InstanceMethods.FinishCreateInstance ("()V", this, null);
    }

    // Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkcard']/class[@name='BlinkCardRecognizer']/method[@name='isAnonymizeCardNumber' and count(parameter)=0]"
    [Register ("isAnonymizeCardNumber", "()Z", "")]
    public unsafe bool AnonymizeCardNumber {
      get {
        // The descriptor "()Z" means no parameters and a boolean return; the getter and setter are
        // registered as two separate Java methods.
        const string __id = "isAnonymizeCardNumber.()Z";
        // A nonvirtual call runs exactly this Java class's implementation; null stands for no
        // arguments.
        var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
        return __rm;
      }
      [Register ("setAnonymizeCardNumber", "(Z)V", "")] set {
        const string __id = "setAnonymizeCardNumber.(Z)V";
        // stackalloc reserves room for the one JniArgumentValue on the stack, which is why the
        // member is unsafe; the buffer is freed when the setter returns.
        JniArgumentValue* __args = stackalloc JniArgumentValue [1];
        // The C# bool is wrapped as the JNI boolean that the "(Z)V" signature expects.
        __args [0] = new JniArgumentValue (value);
        // A void call; any value rule for this flag lives on the Java side, since nothing is
        // checked here.
        _members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
      }
    }

    // Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkcard']/class[@name='BlinkCardRecognizer']/method[@name='isAnonymizeCvv' and count(parameter)=0]"
    [Register ("isAnonymizeCvv", "()Z", "")]
    public unsafe bool AnonymizeCvv {
      get {
        // Same pattern as AnonymizeCardNumber: every read crosses JNI and returns the current Java
        // value.
        const string __id = "isAnonymizeCvv.()Z";
        var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
        return __rm;
      }
      [Register ("setAnonymizeCvv", "(Z)V", "")] set {
        const string __id = "setAnonymizeCvv.(Z)V";
        JniArgumentValue* __args = stackalloc JniArgumentValue [1];
        __args [0] = new JniArgumentValue (value);
        _members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
      }
    }

    // Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkcard']/class[@name='BlinkCardRecognizer']/method[@name='isAnonymizeOwner' and count(parameter)=0]"
    [Register ("isAnonymizeOwner", "()Z", "")]
    public unsafe bool AnonymizeOwner {
      get {
        // No managed field backs AnonymizeOwner, so a value set through the setter is seen only by
        // asking the Java object again.
        const string __id = "isAnonymizeOwner.()Z";
        var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
        return __rm;
      }
      [Register ("setAnonymizeOwner", "(Z)V", "")] set {
        const string __id = "setAnonymizeOwner.(Z)V";
        JniArgumentValue* __args = stackalloc JniArgumentValue [1];
        __args [0] = new JniArgumentValue (value);
        _members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
      }
    }

    // Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkcard']/class[@name='BlinkCardRecognizer']/method[@name='getCombinedResult' and count(parameter)=0]"
    [Register ("getCombinedResult", "()Lcom/microblink/entities/recognizers/blinkid/CombinedResult;", "")]
    public unsafe global::Com.Gardadex.Entities.Recognizers.Blinkid.ICombinedResult CombinedResult {
      get {
        // The return descriptor names a Java class in another package; the managed side receives
        // it through the ICombinedResult interface.
        const string __id = "getCombinedResult.()Lcom/microblink/entities/recognizers/blinkid/CombinedResult;";
        var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
        // GetObject wraps the returned reference as ICombinedResult and takes ownership of the
        // local reference through TransferLocalRef.
        return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkid.ICombinedResult> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
      }
    }

    // Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkcard']/class[@name='BlinkCardRecognizer']/method[@name='getFullDocumentImageDpi' and count(parameter)=0]"
    [Register ("getFullDocumentImageDpi", "()I", "")]
    public unsafe int FullDocumentImageDpi {
      get {
        // "()I" returns a Java int, which maps directly to a C# int.
        const string __id = "getFullDocumentImageDpi.()I";
        var __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
        return __rm;
      }
      // No range check is made on the managed side, so any int, including zero or a negative one,
      // is passed to Java as it stands.
      [Register ("setFullDocumentImageDpi", "(I)V", "")] set {
        const string __id = "setFullDocumentImageDpi.(I)V";
        JniArgumentValue* __args = stackalloc JniArgumentValue [1];
        __args [0] = new JniArgumentValue (value);
        _members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
      }
    }

    // Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkcard']/class[@name='BlinkCardRecognizer']/method[@name='getFullDocumentImageExtensionFactors' and count(parameter)=0]"
    [Register ("getFullDocumentImageExtensionFactors", "()Lcom/microblink/entities/recognizers/blinkid/imageoptions/extension/ImageExtensionFactors;", "")]
    public unsafe global::Com.Gardadex.Entities.Recognizers.Blinkid.Imageoptions.Extension.ImageExtensionFactors FullDocumentImageExtensionFactors {
      get {
        // The descriptor ties the return to the Java ImageExtensionFactors class; each read
        // returns a managed wrapper for the Java object the getter returns.
        const string __id = "getFullDocumentImageExtensionFactors.()Lcom/microblink/entities/recognizers/blinkid/imageoptions/extension/ImageExtensionFactors;";
        var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
        return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkid.Imageoptions.Extension.ImageExtensionFactors> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
      }
      [Register ("setFullDocumentImageExtensionFactors", "(Lcom/microblink/entities/recognizers/blinkid/imageoptions/extension/ImageExtensionFactors;)V", "")] set {
        const string __id = "setFullDocumentImageExtensionFactors.(Lcom/microblink/entities/recognizers/blinkid/imageoptions/extension/ImageExtensionFactors;)V";
        JniArgumentValue* __args = stackalloc JniArgumentValue [1];
        // A null value becomes IntPtr.Zero, which JNI passes as a Java null; otherwise the
        // wrapper's Handle is passed, which the cast to Java.Lang.Object makes available.
        __args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
        _members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
        // KeepAlive keeps value reachable until the JNI call has returned, so the wrapper cannot
        // be collected and its Java reference released while Java still uses the raw handle read
        // above.
        GC.KeepAlive (value);
      }
    }

    // Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkcard']/class[@name='BlinkCardRecognizer']/method[@name='setDetectGlare' and count(parameter)=1 and parameter[1][@type='boolean']]"
    [Register ("setDetectGlare", "(Z)V", "")]
    public unsafe void SetDetectGlare (bool p0)
    {
      // Glare detection is a pair of methods rather than a property; the value written here is
      // read back through ShouldDetectGlare.
      const string __id = "setDetectGlare.(Z)V";
      JniArgumentValue* __args = stackalloc JniArgumentValue [1];
      __args [0] = new JniArgumentValue (p0);
      _members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
    }

    // Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkcard']/class[@name='BlinkCardRecognizer']/method[@name='setEncodeFullDocumentImage' and count(parameter)=1 and parameter[1][@type='boolean']]"
    [Register ("setEncodeFullDocumentImage", "(Z)V", "")]
    public unsafe void SetEncodeFullDocumentImage (bool p0)
    {
      // Pairs with ShouldEncodeFullDocumentImage; p0 is the flag passed straight to Java.
      const string __id = "setEncodeFullDocumentImage.(Z)V";
      JniArgumentValue* __args = stackalloc JniArgumentValue [1];
      __args [0] = new JniArgumentValue (p0);
      _members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
    }

    // Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkcard']/class[@name='BlinkCardRecognizer']/method[@name='setExtractCvv' and count(parameter)=1 and parameter[1][@type='boolean']]"
    [Register ("setExtractCvv", "(Z)V", "")]
    public unsafe void SetExtractCvv (bool p0)
    {
      // Pairs with ShouldExtractCvv; the Java recognizer holds the flag.
      const string __id = "setExtractCvv.(Z)V";
      JniArgumentValue* __args = stackalloc JniArgumentValue [1];
      __args [0] = new JniArgumentValue (p0);
      _members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
    }

    // Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkcard']/class[@name='BlinkCardRecognizer']/method[@name='setExtractInventoryNumber' and count(parameter)=1 and parameter[1][@type='boolean']]"
    [Register ("setExtractInventoryNumber", "(Z)V", "")]
    public unsafe void SetExtractInventoryNumber (bool p0)
    {
      // Pairs with ShouldExtractInventoryNumber, following the same one-argument "(Z)V" pattern.
      const string __id = "setExtractInventoryNumber.(Z)V";
      JniArgumentValue* __args = stackalloc JniArgumentValue [1];
      __args [0] = new JniArgumentValue (p0);
      _members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
    }

    // Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkcard']/class[@name='BlinkCardRecognizer']/method[@name='setExtractOwner' and count(parameter)=1 and parameter[1][@type='boolean']]"
    [Register ("setExtractOwner", "(Z)V", "")]
    public unsafe void SetExtractOwner (bool p0)
    {
      // Pairs with ShouldExtractOwner.
      const string __id = "setExtractOwner.(Z)V";
      JniArgumentValue* __args = stackalloc JniArgumentValue [1];
      __args [0] = new JniArgumentValue (p0);
      _members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
    }

    // Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkcard']/class[@name='BlinkCardRecognizer']/method[@name='setExtractValidThru' and count(parameter)=1 and parameter[1][@type='boolean']]"
    [Register ("setExtractValidThru", "(Z)V", "")]
    public unsafe void SetExtractValidThru (bool p0)
    {
      // Pairs with ShouldExtractValidThru.
      const string __id = "setExtractValidThru.(Z)V";
      JniArgumentValue* __args = stackalloc JniArgumentValue [1];
      __args [0] = new JniArgumentValue (p0);
      _members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
    }

    // Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkcard']/class[@name='BlinkCardRecognizer']/method[@name='setReturnFullDocumentImage' and count(parameter)=1 and parameter[1][@type='boolean']]"
    [Register ("setReturnFullDocumentImage", "(Z)V", "")]
    public unsafe void SetReturnFullDocumentImage (bool p0)
    {
      // Pairs with ShouldReturnFullDocumentImage.
      const string __id = "setReturnFullDocumentImage.(Z)V";
      JniArgumentValue* __args = stackalloc JniArgumentValue [1];
      __args [0] = new JniArgumentValue (p0);
      _members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
    }

    // Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkcard']/class[@name='BlinkCardRecognizer']/method[@name='setSignResult' and count(parameter)=1 and parameter[1][@type='boolean']]"
    [Register ("setSignResult", "(Z)V", "")]
    public unsafe void SetSignResult (bool p0)
    {
      // Pairs with ShouldSignResult; p0 is forwarded without checks.
      const string __id = "setSignResult.(Z)V";
      JniArgumentValue* __args = stackalloc JniArgumentValue [1];
      __args [0] = new JniArgumentValue (p0);
      _members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
    }

    // Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkcard']/class[@name='BlinkCardRecognizer']/method[@name='shouldDetectGlare' and count(parameter)=0]"
    [Register ("shouldDetectGlare", "()Z", "")]
    public unsafe bool ShouldDetectGlare ()
    {
      // Reads the Java state that SetDetectGlare writes; nothing is cached on the managed side.
      const string __id = "shouldDetectGlare.()Z";
      var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
      return __rm;
    }

    // Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkcard']/class[@name='BlinkCardRecognizer']/method[@name='shouldEncodeFullDocumentImage' and count(parameter)=0]"
    [Register ("shouldEncodeFullDocumentImage", "()Z", "")]
    public unsafe bool ShouldEncodeFullDocumentImage ()
    {
      // Reads the flag written by SetEncodeFullDocumentImage.
      const string __id = "shouldEncodeFullDocumentImage.()Z";
      var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
      return __rm;
    }

    // Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkcard']/class[@name='BlinkCardRecognizer']/method[@name='shouldExtractCvv' and count(parameter)=0]"
    [Register ("shouldExtractCvv", "()Z", "")]
    public unsafe bool ShouldExtractCvv ()
    {
      // Reads the flag written by SetExtractCvv.
      const string __id = "shouldExtractCvv.()Z";
      var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
      return __rm;
    }

    // Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkcard']/class[@name='BlinkCardRecognizer']/method[@name='shouldExtractInventoryNumber' and count(parameter)=0]"
    [Register ("shouldExtractInventoryNumber", "()Z", "")]
    public unsafe bool ShouldExtractInventoryNumber ()
    {
      // Reads the flag written by SetExtractInventoryNumber.
      const string __id = "shouldExtractInventoryNumber.()Z";
      var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
      return __rm;
    }

    // Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkcard']/class[@name='BlinkCardRecognizer']/method[@name='shouldExtractOwner' and count(parameter)=0]"
    [Register ("shouldExtractOwner", "()Z", "")]
    public unsafe bool ShouldExtractOwner ()
    {
      // Reads the flag written by SetExtractOwner.
      const string __id = "shouldExtractOwner.()Z";
      var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
      return __rm;
    }

    // Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkcard']/class[@name='BlinkCardRecognizer']/method[@name='shouldExtractValidThru' and count(parameter)=0]"
    [Register ("shouldExtractValidThru", "()Z", "")]
    public unsafe bool ShouldExtractValidThru ()
    {
      // Reads the flag written by SetExtractValidThru.
      const string __id = "shouldExtractValidThru.()Z";
      var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
      return __rm;
    }

    // Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkcard']/class[@name='BlinkCardRecognizer']/method[@name='shouldReturnFullDocumentImage' and count(parameter)=0]"
    [Register ("shouldReturnFullDocumentImage", "()Z", "")]
    public unsafe bool ShouldReturnFullDocumentImage ()
    {
      // Reads the flag written by SetReturnFullDocumentImage.
      const string __id = "shouldReturnFullDocumentImage.()Z";
      var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
      return __rm;
    }

    // Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkcard']/class[@name='BlinkCardRecognizer']/method[@name='shouldSignResult' and count(parameter)=0]"
    [Register ("shouldSignResult", "()Z", "")]
    public unsafe bool ShouldSignResult ()
    {
      // Reads the flag written by SetSignResult.
      const string __id = "shouldSignResult.()Z";
      var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
      return __rm;
    }

    // Metadata.xml XPath class reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkcard']/class[@name='BlinkCardRecognizer.Result']"
    [global::Android.Runtime.Register ("com/microblink/entities/recognizers/blinkcard/BlinkCardRecognizer$Result", DoNotGenerateAcw=true)]
    public sealed class Result : global::Com.Gardadex.Entities.Recognizers.Recognizer.Result, global::Com.Gardadex.Entities.Recognizers.Blinkid.ICombinedResult, global::Com.Gardadex.Entities.Recognizers.Blinkid.Digitalsignature.IDigitalSignatureResult, global::Com.Gardadex.Entities.Recognizers.Blinkid.Imageresult.ICombinedFullDocumentImageResult, global::Com.Gardadex.Entities.Recognizers.Blinkid.Imageresult.IEncodedCombinedFullDocumentImageResult {
      // Metadata.xml XPath field reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkcard']/class[@name='BlinkCardRecognizer.Result']/field[@name='CREATOR']"
      [Register ("CREATOR")]
      public static Android.OS.IParcelableCreator Creator {
        // Same key as the outer Creator, but resolved through the nested class's own _members, so
        // it yields the Result class's CREATOR and not the recognizer's.
        get {
          const string __id = "CREATOR.Landroid/os/Parcelable$Creator;";
          var __v = _members.StaticFields.GetObjectValue (__id);
          return global::Java.Lang.Object.GetObject<Android.OS.IParcelableCreator> (__v.Handle, JniHandleOwnership.TransferLocalRef);
        }
      }

      /// <summary>
      /// Returns the handle of the nested Java class and hides the member of the same name in the
      /// base Result type.
      /// </summary>
      internal static new IntPtr class_ref {
        get {
          return _members.JniPeerType.PeerReference.Handle;
        }
      }

      /// <summary>
      /// Points member lookups from the base result types at the nested class's table.
      /// </summary>
      public override global::Java.Interop.JniPeerMembers JniPeerMembers {
        get { return _members; }
      }

      /// <summary>
      /// Like the outer class, both thresholds name the nested Java class and managed type.
      /// </summary>
      protected override IntPtr ThresholdClass {
        get { return _members.JniPeerType.PeerReference.Handle; }
      }

      protected override global::System.Type ThresholdType {
        get { return _members.ManagedPeerType; }
      }

      /// <summary>
      /// The "$Result" in the path is how JNI spells a nested Java class; this table is separate
      /// from the outer one.
      /// </summary>
      internal static readonly JniPeerMembers _members = new XAPeerMembers (
            "com/microblink/entities/recognizers/blinkcard/BlinkCardRecognizer$Result",
            typeof (BlinkCardRecognizer.Result)
      );

      /// <summary>
      /// This internal constructor is the only one, so managed code obtains a Result only by
      /// wrapping a Java reference that already exists.
      /// </summary>
      internal Result (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
      {
      }

      // Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkcard']/class[@name='BlinkCardRecognizer.Result']/method[@name='getCardNumber' and count(parameter)=0]"
      [Register ("getCardNumber", "()Ljava/lang/String;", "")]
      public unsafe string CardNumber {
        get {
          // "()Ljava/lang/String;" means no arguments and a java.lang.String return.
          const string __id = "getCardNumber.()Ljava/lang/String;";
          var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
          // GetString turns the returned Java string into a managed string and frees the local
          // reference through TransferLocalRef.
          return Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
        }
      }

      // Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkcard']/class[@name='BlinkCardRecognizer.Result']/method[@name='getCvv' and count(parameter)=0]"
      [Register ("getCvv", "()Ljava/lang/String;", "")]
      public unsafe string Cvv {
        get {
          const string __id = "getCvv.()Ljava/lang/String;";
          var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
          // Same conversion as CardNumber; each read makes a fresh JNI call.
          return Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
        }
      }

      // Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkcard']/class[@name='BlinkCardRecognizer.Result']/method[@name='getDigitalSignatureVersion' and count(parameter)=0]"
      [Register ("getDigitalSignatureVersion", "()J", "")]
      public unsafe long DigitalSignatureVersion {
        // "()J" returns a Java long, which maps directly to a C# long.
        get {
          const string __id = "getDigitalSignatureVersion.()J";
          // A 64-bit integer call, unlike the boolean and object calls elsewhere in this class.
          var __rm = _members.InstanceMethods.InvokeNonvirtualInt64Method (__id, this, null);
          return __rm;
        }
      }

      // Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkcard']/class[@name='BlinkCardRecognizer.Result']/method[@name='getDocumentDataMatch' and count(parameter)=0]"
      [Register ("getDocumentDataMatch", "()Lcom/microblink/entities/recognizers/blinkid/DataMatchResult;", "")]
      public unsafe global::Com.Gardadex.Entities.Recognizers.Blinkid.DataMatchResult DocumentDataMatch {
        get {
          const string __id = "getDocumentDataMatch.()Lcom/microblink/entities/recognizers/blinkid/DataMatchResult;";
          var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
          // DataMatchResult is wrapped like the other object returns, taking ownership of the
          // local reference.
          return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkid.DataMatchResult> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }
      }

      // Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkcard']/class[@name='BlinkCardRecognizer.Result']/method[@name='getFullDocumentBackImage' and count(parameter)=0]"
      [Register ("getFullDocumentBackImage", "()Lcom/microblink/image/Image;", "")]
      public unsafe global::Com.Gardadex.Image.Image FullDocumentBackImage {
        get {
          const string __id = "getFullDocumentBackImage.()Lcom/microblink/image/Image;";
          // Back and front images use two separate Java getters with the same descriptor shape;
          // each read crosses JNI.
          var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
          return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Image.Image> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }
      }

      // Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkcard']/class[@name='BlinkCardRecognizer.Result']/method[@name='getFullDocumentFrontImage' and count(parameter)=0]"
      [Register ("getFullDocumentFrontImage", "()Lcom/microblink/image/Image;", "")]
      public unsafe global::Com.Gardadex.Image.Image FullDocumentFrontImage {
        get {
          const string __id = "getFullDocumentFrontImage.()Lcom/microblink/image/Image;";
          var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
          // Returns a managed Image wrapper for the front image reference.
          return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Image.Image> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }
      }

      // Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkcard']/class[@name='BlinkCardRecognizer.Result']/method[@name='getInventoryNumber' and count(parameter)=0]"
      [Register ("getInventoryNumber", "()Ljava/lang/String;", "")]
      public unsafe string InventoryNumber {
        get {
          const string __id = "getInventoryNumber.()Ljava/lang/String;";
          var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
          // Read through GetString like the other text fields.
          return Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
        }
      }

      // Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkcard']/class[@name='BlinkCardRecognizer.Result']/method[@name='isScanningFirstSideDone' and count(parameter)=0]"
      [Register ("isScanningFirstSideDone", "()Z", "")]
      public unsafe bool IsScanningFirstSideDone {
        get {
          const string __id = "isScanningFirstSideDone.()Z";
          // A boolean getter on the result; the "is" prefix of the Java name is kept in the
          // property name.
          var __rm = _members.InstanceMethods.InvokeNonvirtualBooleanMethod (__id, this, null);
          return __rm;
        }
      }

      // Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkcard']/class[@name='BlinkCardRecognizer.Result']/method[@name='getIssuer' and count(parameter)=0]"
      [Register ("getIssuer", "()Lcom/microblink/entities/recognizers/blinkcard/CardIssuer;", "")]
      public unsafe global::Com.Gardadex.Entities.Recognizers.Blinkcard.CardIssuer Issuer {
        get {
          const string __id = "getIssuer.()Lcom/microblink/entities/recognizers/blinkcard/CardIssuer;";
          var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
          // CardIssuer is a Java object type, wrapped through GetObject.
          return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Entities.Recognizers.Blinkcard.CardIssuer> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }
      }

      // Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkcard']/class[@name='BlinkCardRecognizer.Result']/method[@name='getOwner' and count(parameter)=0]"
      [Register ("getOwner", "()Ljava/lang/String;", "")]
      public unsafe string Owner {
        get {
          const string __id = "getOwner.()Ljava/lang/String;";
          var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
          // The Owner text is converted the same way as CardNumber and Cvv.
          return Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
        }
      }

      // Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkcard']/class[@name='BlinkCardRecognizer.Result']/method[@name='getValidThru' and count(parameter)=0]"
      [Register ("getValidThru", "()Lcom/microblink/results/date/DateResult;", "")]
      public unsafe global::Com.Gardadex.Results.Date.DateResult ValidThru {
        get {
          const string __id = "getValidThru.()Lcom/microblink/results/date/DateResult;";
          var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
          // ValidThru comes back as a DateResult wrapper instead of a string.
          return global::Java.Lang.Object.GetObject<global::Com.Gardadex.Results.Date.DateResult> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }
      }

      // Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkcard']/class[@name='BlinkCardRecognizer.Result']/method[@name='getDigitalSignature' and count(parameter)=0]"
      [Register ("getDigitalSignature", "()[B", "")]
      public unsafe byte[] GetDigitalSignature ()
      {
        // "[B" is the JNI descriptor for a Java byte array.
        const string __id = "getDigitalSignature.()[B";
        var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
        // GetArray turns the Java byte array into a managed byte[], with typeof(byte) choosing the
        // element type, and releases the local reference.
        return (byte[]?) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
      }

      // Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkcard']/class[@name='BlinkCardRecognizer.Result']/method[@name='getEncodedBackFullDocumentImage' and count(parameter)=0]"
      [Register ("getEncodedBackFullDocumentImage", "()[B", "")]
      public unsafe byte[] GetEncodedBackFullDocumentImage ()
      {
        const string __id = "getEncodedBackFullDocumentImage.()[B";
        var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
        // Same byte-array conversion as GetDigitalSignature, for the encoded back image.
        return (byte[]?) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
      }

      // Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkcard']/class[@name='BlinkCardRecognizer.Result']/method[@name='getEncodedFrontFullDocumentImage' and count(parameter)=0]"
      [Register ("getEncodedFrontFullDocumentImage", "()[B", "")]
      public unsafe byte[] GetEncodedFrontFullDocumentImage ()
      {
        const string __id = "getEncodedFrontFullDocumentImage.()[B";
        var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
        // Same byte-array conversion, for the encoded front image.
        return (byte[]?) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
      }

      // Metadata.xml XPath method reference: path="/api/package[@name='com.microblink.entities.recognizers.blinkcard']/class[@name='BlinkCardRecognizer.Result']/method[@name='toString' and count(parameter)=0]"
      [Register ("toString", "()Ljava/lang/String;", "")]
      public sealed override unsafe string ToString ()
      {
        // As a sealed override of object.ToString, string interpolation or printing of a Result
        // shows the text from Java toString.
        const string __id = "toString.()Ljava/lang/String;";
        var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
        // Converts the Java text with GetString and frees the local reference, like the string
        // getters above.
        return Android.Runtime.JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
      }
    }

  }
}
