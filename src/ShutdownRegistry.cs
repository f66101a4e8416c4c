/*
 * Loads a native PDF DLL at run time and binds public delegate fields to its exports by name
 * through reflection. Callers then invoke the native functions through those fields, most of which
 * take an instance ID first. The constructor loads the DLL, fills every field whose name carries
 * the DebenuPDFLibrary prefix, and only then hooks process exit. Callers record IDs with
 * RegisterForShutdown. At process exit each recorded ID is passed to the release export, and the
 * DLL handle is freed afterwards.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;

partial class ShutdownRegistry
{
    /// <summary>
    /// Instance IDs to release at process exit, kept in registration order. Duplicates are kept, so
    /// an ID registered twice is released twice. Being private, this field is not among the fields
    /// the constructor's reflection loop visits.
    /// </summary>
    private List<int> shutDownList = new List<int>();
    /// <summary>
    /// TryLoad writes this as an out argument, and it is freed only by ReleaseAtShutdown. It is
    /// public, but its name lacks the prefix, so binding skips it.
    /// </summary>
    public IntPtr dllHandle;

    /// <summary>
    /// Loads the named DLL (the app folder and the platform's naming are tried) and binds
    /// every DebenuPDFLibrary... member to the DLL's export of the same name.
    /// dllHandle stays IntPtr.Zero when the DLL cannot be loaded.
    /// </summary>
    public ShutdownRegistry(string DLLFileName)
    {
        // A null search path leaves the runtime's default search. On failure the early return
        // skips both binding and the exit hook, so every delegate field stays null and calling one
        // throws NullReferenceException.
        if (!NativeLibrary.TryLoad(DLLFileName, typeof(ShutdownRegistry).Assembly, null, out dllHandle))
        {
            return;
        }
        // GetFields with no flags yields public fields only, which is why the bound members must
        // be public. Because GetType() is used, prefixed public fields that a derived class
        // declares are bound too.
        foreach (FieldInfo function in GetType().GetFields())
        {
            if (function.Name.StartsWith("DebenuPDFLibrary"))
            {
                // GetExport throws if the DLL lacks a same-named export, ending the constructor
                // before the exit hook is attached. The delegate type comes from the field, so a
                // field declared IntFunctionISD calls its export as int(int, string, double).
                function.SetValue(this, Marshal.GetDelegateForFunctionPointer(NativeLibrary.GetExport(dllHandle, function.Name), function.FieldType));
            }
        }
        // Attached last, so the handler only ever runs after DebenuPDFLibraryReleaseLibrary has
        // been bound.
        AppDomain.CurrentDomain.ProcessExit += ReleaseAtShutdown;
    }

    private void ReleaseAtShutdown(object sender, EventArgs e)
    {
        // Release results are discarded, and an empty list leads straight to freeing the DLL.
        foreach (int instanceID in shutDownList)
        {
            DebenuPDFLibraryReleaseLibrary(instanceID);
        }
        // This must follow the loop, because freeing first would unload the code that the release
        // delegate points into.
        NativeLibrary.Free(dllHandle);
    }

    public void RegisterForShutdown(int instanceID)
    {
        // There is no check for duplicates or for a failed load; when loading failed, the list is
        // never walked.
        this.shutDownList.Add(instanceID);
    }

    // The DLL's functions, bound to its exports of the same name by the constructor.
#pragma warning disable CS0649
    public IntFunction DebenuPDFLibraryCreateLibrary;
    /// <summary>
    /// ReleaseAtShutdown calls this once per registered ID. CS0649 is suppressed around these
    /// fields because they are assigned only through reflection, which the compiler cannot see.
    /// </summary>
    public IntFunctionI DebenuPDFLibraryReleaseLibrary;
    public PointerFunctionII DebenuPDFLibraryCreateBuffer;
    public IntFunctionIPPI DebenuPDFLibraryAddToBuffer;
    public IntFunctionIP DebenuPDFLibraryReleaseBuffer;
    public IntFunctionIDDD DebenuPDFLibrarySetTextHighlightColor;
    public IntFunctionIDDDD DebenuPDFLibrarySetTextHighlightColorCMYK;
    public IntFunctionISD DebenuPDFLibrarySetTextHighlightColorSep;
    public IntFunctionII DebenuPDFLibrarySetTextMode;
    public IntFunctionID DebenuPDFLibrarySetTextRise;
    public IntFunctionID DebenuPDFLibrarySetTextScaling;
    public IntFunctionIS DebenuPDFLibrarySetTextShader;
    public IntFunctionID DebenuPDFLibrarySetTextSize;
    public IntFunctionID DebenuPDFLibrarySetTextSpacing;
    public IntFunctionII DebenuPDFLibrarySetTextUnderline;
    public IntFunctionIDDD DebenuPDFLibrarySetTextUnderlineColor;
    public IntFunctionIDDDD DebenuPDFLibrarySetTextUnderlineColorCMYK;
    public IntFunctionISD DebenuPDFLibrarySetTextUnderlineColorSep;
    public IntFunctionISD DebenuPDFLibrarySetTextUnderlineCustomDash;
    public IntFunctionIDD DebenuPDFLibrarySetTextUnderlineDash;
    public IntFunctionID DebenuPDFLibrarySetTextUnderlineDistance;
    public IntFunctionID DebenuPDFLibrarySetTextUnderlineWidth;
    public IntFunctionID DebenuPDFLibrarySetTextWordSpacing;
    public IntFunctionII DebenuPDFLibrarySetTransparency;
    public IntFunctionIII DebenuPDFLibrarySetViewerPreferences;
    public IntFunctionISI DebenuPDFLibrarySetXFAFormFieldAccess;
    public IntFunctionISDDD DebenuPDFLibrarySetXFAFormFieldBorderColor;
    public IntFunctionISI DebenuPDFLibrarySetXFAFormFieldBorderPresence;
    public IntFunctionISD DebenuPDFLibrarySetXFAFormFieldBorderWidth;
    public IntFunctionISS DebenuPDFLibrarySetXFAFormFieldValue;
    public IntFunctionIPI DebenuPDFLibrarySetXFAFromString;
    public IntFunctionISII DebenuPDFLibrarySetupCustomPrinter;
    public IntFunctionISSSSSSSSS DebenuPDFLibrarySignFile;
    public IntFunctionII DebenuPDFLibrarySplitPageText;
    public IntFunctionIDD DebenuPDFLibraryStartPath;
    public IntFunctionISSII DebenuPDFLibraryStoreCustomDataFromFile;
    public IntFunctionISPII DebenuPDFLibraryStoreCustomDataFromString;
    public IntFunctionI DebenuPDFLibraryStringResultLength;
    public IntFunctionI DebenuPDFLibraryTestTempPath;
    public IntFunctionISSSII DebenuPDFLibraryTransformFile;
    public IntFunctionIS DebenuPDFLibraryUnlockKey;
    public IntFunctionI DebenuPDFLibraryUnlocked;
    public IntFunctionII DebenuPDFLibraryUpdateAndFlattenFormField;
    public IntFunctionII DebenuPDFLibraryUpdateAppearanceStream;
    public IntFunctionIS DebenuPDFLibraryUpdateTrueTypeSubsettedFont;
    public IntFunctionII DebenuPDFLibraryUseKerning;
    public IntFunctionII DebenuPDFLibraryUseUnsafeContentStreams;
#pragma warning restore CS0649

    // Their types, by signature: I int, D double, S string (UTF-16), P pointer.
    [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)] public delegate int IntFunction();
    /// <summary>
    /// CharSet.Unicode makes each string parameter marshal as a UTF-16 pointer. StdCall has to
    /// match the exports' convention on 32-bit x86 and is ignored on x64.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)] public delegate int IntFunctionI(int instanceID);
    [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)] public delegate int IntFunctionII(int instanceID, int i1);
    [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)] public delegate int IntFunctionIII(int instanceID, int i1, int i2);
    [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)] public delegate int IntFunctionID(int instanceID, double d1);
    [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)] public delegate int IntFunctionIDD(int instanceID, double d1, double d2);
    [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)] public delegate int IntFunctionIDDD(int instanceID, double d1, double d2, double d3);
    [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)] public delegate int IntFunctionIDDDD(int instanceID, double d1, double d2, double d3, double d4);
    [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)] public delegate int IntFunctionIS(int instanceID, string s1);
    [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)] public delegate int IntFunctionISD(int instanceID, string s1, double d1);
    [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)] public delegate int IntFunctionISDDD(int instanceID, string s1, double d1, double d2, double d3);
    [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)] public delegate int IntFunctionISI(int instanceID, string s1, int i1);
    [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)] public delegate int IntFunctionISII(int instanceID, string s1, int i1, int i2);
    [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)] public delegate int IntFunctionISS(int instanceID, string s1, string s2);
    [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)] public delegate int IntFunctionISSII(int instanceID, string s1, string s2, int i1, int i2);
    [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)] public delegate int IntFunctionISSSII(int instanceID, string s1, string s2, string s3, int i1, int i2);
    [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)] public delegate int IntFunctionISSSSSSSSS(int instanceID, string s1, string s2, string s3, string s4, string s5, string s6, string s7, string s8, string s9);
    /// <summary>
    /// This type mixes a marshalled string with a raw pointer that is passed through unchanged as
    /// whatever address the caller supplies.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)] public delegate int IntFunctionISPII(int instanceID, string s1, IntPtr p1, int i1, int i2);
    [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)] public delegate int IntFunctionIP(int instanceID, IntPtr p1);
    [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)] public delegate int IntFunctionIPI(int instanceID, IntPtr p1, int i1);
    [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)] public delegate int IntFunctionIPPI(int instanceID, IntPtr p1, IntPtr p2, int i1);
    /// <summary>
    /// This is the only delegate type returning a pointer rather than an int, and
    /// DebenuPDFLibraryCreateBuffer uses it.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Unicode)] public delegate IntPtr PointerFunctionII(int instanceID, int i1);
}
