/*
 * Wraps a native PDF engine in PDFLibrary, whose constructor obtains a ShutdownRegistry for the
 * given DLL file, creates one native library instance and keeps its ID; each public method then
 * passes that ID plus its own arguments to the matching native call and returns the result, or
 * returns 0 without any native call when the DLL handle was zero. Byte-array inputs are pinned and
 * handed to a native buffer that is created before and released after the call.
 * NativeInterop.StringHolder produces strings by XOR-ing a source string with a key fetched from
 * garrotix.dll by ID, caching each result by token under a lock, and ModuleLib.StartLib uses it to
 * fill ModulAPIPublic.Version. The other types declare more garrotix.dll entry points and a set of
 * shared static fields.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Threading;
namespace melnelin
{
    namespace DebenuPDFLibraryDLL1212
    {

        public partial class PDFLibrary
        {
            /// <summary>
            /// Holds the native wrapper, or null when its handle came back zero; every method below
            /// checks this first, so null is the only "not loaded" state.
            /// </summary>
            private ShutdownRegistry dll;
            /// <summary>
            /// Native instance ID returned by DebenuPDFLibraryCreateLibrary and passed as the first
            /// argument of every native call; it stays 0 when the DLL handle was zero.
            /// </summary>
            private int instanceID;

            /// <summary>
            /// Construction never throws for a zero handle: it leaves dll null, and all later calls
            /// quietly return 0.
            /// </summary>
            public PDFLibrary(string DLLFileName)
            {
                dll = new ShutdownRegistry(DLLFileName);
                // A zero dllHandle is treated as a failed load; dropping the reference here is
                // what makes every wrapper take its early-return path.
                if (dll.dllHandle == IntPtr.Zero)
                {
                    dll = null;
                    return;
                }
                // The instance is created only after the handle check, so the ID is registered
                // with the same ShutdownRegistry that will receive all later calls.
                instanceID = dll.DebenuPDFLibraryCreateLibrary();
                dll.RegisterForShutdown(instanceID);
            }

            /// <summary>
            /// Pattern shared by every wrapper in this class: return 0 when dll is null, otherwise
            /// forward to the native function of the same name with instanceID prepended, so a 0
            /// result can come either from this guard or from the native call itself.
            /// </summary>
            public int SetTextHighlightColor(double Red, double Green, double Blue)
            {
                if (dll == null)
                {
                    return 0;
                }
                return dll.DebenuPDFLibrarySetTextHighlightColor(instanceID, Red, Green, Blue);
            }

            /// <summary>
            /// Same forwarding as the RGB variant, but with four colour components passed through
            /// unchanged; no range check is done on the managed side.
            /// </summary>
            public int SetTextHighlightColorCMYK(double C, double M, double Y, double K)
            {
                if (dll == null)
                {
                    return 0;
                }
                return dll.DebenuPDFLibrarySetTextHighlightColorCMYK(instanceID, C, M, Y, K);
            }

            /// <summary>
            /// The separation colour is picked by name and tint; the string goes to the native call
            /// as is, including null.
            /// </summary>
            public int SetTextHighlightColorSep(string ColorName, double Tint)
            {
                if (dll == null)
                {
                    return 0;
                }
                return dll.DebenuPDFLibrarySetTextHighlightColorSep(instanceID, ColorName, Tint);
            }

            public int SetTextMode(int TextMode)
            {
                if (dll == null)
                {
                    return 0;
                }
                return dll.DebenuPDFLibrarySetTextMode(instanceID, TextMode);
            }

            public int SetTextRise(double Rise)
            {
                if (dll == null)
                {
                    return 0;
                }
                return dll.DebenuPDFLibrarySetTextRise(instanceID, Rise);
            }

            public int SetTextScaling(double ScalePercentage)
            {
                if (dll == null)
                {
                    return 0;
                }
                return dll.DebenuPDFLibrarySetTextScaling(instanceID, ScalePercentage);
            }

            public int SetTextShader(string ShaderName)
            {
                if (dll == null)
                {
                    return 0;
                }
                return dll.DebenuPDFLibrarySetTextShader(instanceID, ShaderName);
            }

            public int SetTextSize(double TextSize)
            {
                if (dll == null)
                {
                    return 0;
                }
                return dll.DebenuPDFLibrarySetTextSize(instanceID, TextSize);
            }

            public int SetTextSpacing(double Spacing)
            {
                if (dll == null)
                {
                    return 0;
                }
                return dll.DebenuPDFLibrarySetTextSpacing(instanceID, Spacing);
            }

            public int SetTextUnderline(int Underline)
            {
                if (dll == null)
                {
                    return 0;
                }
                return dll.DebenuPDFLibrarySetTextUnderline(instanceID, Underline);
            }

            public int SetTextUnderlineColor(double Red, double Green, double Blue)
            {
                if (dll == null)
                {
                    return 0;
                }
                return dll.DebenuPDFLibrarySetTextUnderlineColor(instanceID, Red, Green, Blue);
            }

            public int SetTextUnderlineColorCMYK(double C, double M, double Y, double K)
            {
                if (dll == null)
                {
                    return 0;
                }
                return dll.DebenuPDFLibrarySetTextUnderlineColorCMYK(instanceID, C, M, Y, K);
            }

            public int SetTextUnderlineColorSep(string ColorName, double Tint)
            {
                if (dll == null)
                {
                    return 0;
                }
                return dll.DebenuPDFLibrarySetTextUnderlineColorSep(instanceID, ColorName, Tint);
            }

            public int SetTextUnderlineCustomDash(string DashPattern, double DashPhase)
            {
                if (dll == null)
                {
                    return 0;
                }
                return dll.DebenuPDFLibrarySetTextUnderlineCustomDash(instanceID, DashPattern, DashPhase);
            }

            public int SetTextUnderlineDash(double DashOn, double DashOff)
            {
                if (dll == null)
                {
                    return 0;
                }
                return dll.DebenuPDFLibrarySetTextUnderlineDash(instanceID, DashOn, DashOff);
            }

            public int SetTextUnderlineDistance(double UnderlineDistance)
            {
                if (dll == null)
                {
                    return 0;
                }
                return dll.DebenuPDFLibrarySetTextUnderlineDistance(instanceID, UnderlineDistance);
            }

            public int SetTextUnderlineWidth(double UnderlineWidth)
            {
                if (dll == null)
                {
                    return 0;
                }
                return dll.DebenuPDFLibrarySetTextUnderlineWidth(instanceID, UnderlineWidth);
            }

            public int SetTextWordSpacing(double WordSpacing)
            {
                if (dll == null)
                {
                    return 0;
                }
                return dll.DebenuPDFLibrarySetTextWordSpacing(instanceID, WordSpacing);
            }

            public int SetTransparency(int Transparency)
            {
                if (dll == null)
                {
                    return 0;
                }
                return dll.DebenuPDFLibrarySetTransparency(instanceID, Transparency);
            }

            /// <summary>
            /// iOption selects which preference NewValue applies to; both ints are passed through
            /// without validation.
            /// </summary>
            public int SetViewerPreferences(int iOption, int NewValue)
            {
                if (dll == null)
                {
                    return 0;
                }
                return dll.DebenuPDFLibrarySetViewerPreferences(instanceID, iOption, NewValue);
            }

            /// <summary>
            /// Each XFA setter names its field by the XFAFieldName string, so a mistyped name is
            /// handled entirely by the native side.
            /// </summary>
            public int SetXFAFormFieldAccess(string XFAFieldName, int NewAccess)
            {
                if (dll == null)
                {
                    return 0;
                }
                return dll.DebenuPDFLibrarySetXFAFormFieldAccess(instanceID, XFAFieldName, NewAccess);
            }

            public int SetXFAFormFieldBorderColor(string XFAFieldName, double Red, double Green, double Blue)
            {
                if (dll == null)
                {
                    return 0;
                }
                return dll.DebenuPDFLibrarySetXFAFormFieldBorderColor(instanceID, XFAFieldName, Red, Green, Blue);
            }

            public int SetXFAFormFieldBorderPresence(string XFAFieldName, int NewPresence)
            {
                if (dll == null)
                {
                    return 0;
                }
                return dll.DebenuPDFLibrarySetXFAFormFieldBorderPresence(instanceID, XFAFieldName, NewPresence);
            }

            public int SetXFAFormFieldBorderWidth(string XFAFieldName, double BorderWidth)
            {
                if (dll == null)
                {
                    return 0;
                }
                return dll.DebenuPDFLibrarySetXFAFormFieldBorderWidth(instanceID, XFAFieldName, BorderWidth);
            }

            public int SetXFAFormFieldValue(string XFAFieldName, string NewValue)
            {
                if (dll == null)
                {
                    return 0;
                }
                return dll.DebenuPDFLibrarySetXFAFormFieldValue(instanceID, XFAFieldName, NewValue);
            }

            /// <summary>
            /// Takes the XFA content as raw bytes rather than a string, so no text encoding is
            /// applied on the managed side; the byte count passed to the native buffer is
            /// Source.Length.
            /// </summary>
            public int SetXFAFromString(byte[] Source, int Options)
            {
                if (dll == null)
                {
                    return 0;
                }

                    // Pinning stops the garbage collector from moving the array while its address
                    // is in native hands, from AddToBuffer onwards.
                    GCHandle gch = GCHandle.Alloc(Source, GCHandleType.Pinned);
                    // The native buffer is sized from the array length and is owned by this method
                    // until ReleaseBuffer below.
                    IntPtr sourcebuf = dll.DebenuPDFLibraryCreateBuffer(instanceID, Source.Length);
                    dll.DebenuPDFLibraryAddToBuffer(instanceID, sourcebuf, gch.AddrOfPinnedObject(), Source.Length);
                    // The result is saved before cleanup so it can be returned after the buffer is
                    // released and the pin freed.
                    int result = dll.DebenuPDFLibrarySetXFAFromString(instanceID, sourcebuf, Options);
                    // Release happens before gch.Free, so the native buffer is gone before the
                    // array may be moved again.
                    dll.DebenuPDFLibraryReleaseBuffer(instanceID, sourcebuf);
                    gch.Free();
                    return result;
                
            }

            /// <summary>
            /// Setting chooses which printer option NewValue changes for the named custom printer;
            /// all three values go through unchanged.
            /// </summary>
            public int SetupCustomPrinter(string CustomPrinterName, int Setting, int NewValue)
            {
                if (dll == null)
                {
                    return 0;
                }
                return dll.DebenuPDFLibrarySetupCustomPrinter(instanceID, CustomPrinterName, Setting, NewValue);
            }

            /// <summary>
            /// All nine strings, including the PFX password, are passed straight to the native
            /// signer; the return value is the native result, or 0 if not loaded.
            /// </summary>
            public int SignFile(string InputFileName, string OpenPassword, string SignatureFieldName, string OutputFileName, string PFXFileName, string PFXPassword, string Reason, string Location, string ContactInfo)
            {
                if (dll == null)
                {
                    return 0;
                }
                return dll.DebenuPDFLibrarySignFile(instanceID, InputFileName, OpenPassword, SignatureFieldName, OutputFileName, PFXFileName, PFXPassword, Reason, Location, ContactInfo);
            }

            public int SplitPageText(int Options)
            {
                if (dll == null)
                {
                    return 0;
                }
                return dll.DebenuPDFLibrarySplitPageText(instanceID, Options);
            }

            public int StartPath(double StartX, double StartY)
            {
                if (dll == null)
                {
                    return 0;
                }
                return dll.DebenuPDFLibraryStartPath(instanceID, StartX, StartY);
            }

            public int StoreCustomDataFromFile(string Key, string FileName, int Location, int Options)
            {
                if (dll == null)
                {
                    return 0;
                }
                return dll.DebenuPDFLibraryStoreCustomDataFromFile(instanceID, Key, FileName, Location, Options);
            }

            /// <summary>
            /// Same buffer sequence as SetXFAFromString: pin the byte array, create a native buffer
            /// of NewValue.Length bytes, add the pinned bytes, call, release the buffer, unpin; Key
            /// is passed as a plain string.
            /// </summary>
            public int StoreCustomDataFromString(string Key, byte[] NewValue, int Location, int Options)
            {
                if (dll == null)
                {
                    return 0;
                }

                    // Without the pin, the address from AddrOfPinnedObject would not stay valid
                    // across the native AddToBuffer call.
                    GCHandle gch = GCHandle.Alloc(NewValue, GCHandleType.Pinned);
                    IntPtr buffer = dll.DebenuPDFLibraryCreateBuffer(instanceID, NewValue.Length);
                    dll.DebenuPDFLibraryAddToBuffer(instanceID, buffer, gch.AddrOfPinnedObject(), NewValue.Length);
                    // Location and Options go through unchanged next to the native buffer handle,
                    // not the managed array.
                    int result = dll.DebenuPDFLibraryStoreCustomDataFromString(instanceID, Key, buffer, Location, Options);
                    dll.DebenuPDFLibraryReleaseBuffer(instanceID, buffer);
                    gch.Free();
                    return result;
                
            }

            /// <summary>
            /// Reports the length from the native side for this instance; it returns 0 both when
            /// not loaded and when the native call yields 0.
            /// </summary>
            public int StringResultLength()
            {
                if (dll == null)
                {
                    return 0;
                }
                return dll.DebenuPDFLibraryStringResultLength(instanceID);
            }

            public int TestTempPath()
            {
                if (dll == null)
                {
                    return 0;
                }
                return dll.DebenuPDFLibraryTestTempPath(instanceID);
            }

            public int TransformFile(string InputFileName, string Password, string OutputFileName, int TransformType, int Options)
            {
                if (dll == null)
                {
                    return 0;
                }
                return dll.DebenuPDFLibraryTransformFile(instanceID, InputFileName, Password, OutputFileName, TransformType, Options);
            }

            /// <summary>
            /// The key string goes straight to the native library; whether it was accepted is read
            /// from the return value here or from Unlocked below.
            /// </summary>
            public int UnlockKey(string LicenseKey)
            {
                if (dll == null)
                {
                    return 0;
                }
                return dll.DebenuPDFLibraryUnlockKey(instanceID, LicenseKey);
            }

            /// <summary>
            /// Returns the native unlock status for this instance, and 0 when the DLL handle was
            /// zero.
            /// </summary>
            public int Unlocked()
            {
                if (dll == null)
                {
                    return 0;
                }
                return dll.DebenuPDFLibraryUnlocked(instanceID);
            }

            /// <summary>
            /// Index is passed as given; interpreting and bounding it is left to the native call.
            /// </summary>
            public int UpdateAndFlattenFormField(int Index)
            {
                if (dll == null)
                {
                    return 0;
                }
                return dll.DebenuPDFLibraryUpdateAndFlattenFormField(instanceID, Index);
            }

            public int UpdateAppearanceStream(int Index)
            {
                if (dll == null)
                {
                    return 0;
                }
                return dll.DebenuPDFLibraryUpdateAppearanceStream(instanceID, Index);
            }

            public int UpdateTrueTypeSubsettedFont(string SubsetChars)
            {
                if (dll == null)
                {
                    return 0;
                }
                return dll.DebenuPDFLibraryUpdateTrueTypeSubsettedFont(instanceID, SubsetChars);
            }

            public int UseKerning(int Kern)
            {
                if (dll == null)
                {
                    return 0;
                }
                return dll.DebenuPDFLibraryUseKerning(instanceID, Kern);
            }

            /// <summary>
            /// SafetyLevel is forwarded without checks; with no DLL the call does nothing and
            /// returns 0.
            /// </summary>
            public int UseUnsafeContentStreams(int SafetyLevel)
            {
                if (dll == null)
                {
                    return 0;
                }
                return dll.DebenuPDFLibraryUseUnsafeContentStreams(instanceID, SafetyLevel);
            }
        }
    }


    /// <summary>
    /// ComVisible(false) keeps this class out of COM type information even if the assembly itself
    /// is COM-visible.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]    
    public class PdfFacade
    {

        private DebenuPDFLibraryDLL1212.PDFLibrary QP ;
        private object PL ;
        /// <summary>
        /// Declared here with no code in this class that reads or writes it.
        /// </summary>
        private string LibVers;
    }    
    /// <summary>
    /// Static holder whose StartLib must run before ModulAPIPublic.Version is read, since nothing
    /// else shown assigns that field.
    /// </summary>
    internal static class ModuleLib
    {

        private static DebenuPDFLibraryDLL1212.PDFLibrary QP ;
        public static void StartLib()
        {
            // The first call for this token loads a key from garrotix.dll by ID 989 and caches the
            // result; later calls with the same token return the cached string, so a load failure
            // of garrotix.dll surfaces here as an exception.
            ModulAPIPublic.Version = NativeInterop.StringHolder.GetString(989, 1879087496, "");
        }
    }
}
internal static class NativeInterop
{
	/// <summary>
	/// Thread-safe, token-keyed cache of strings built by XOR-ing a source string with a key the
	/// native DLL returns for a numeric ID.
	/// </summary>
	internal static class StringHolder
	{
		/// <summary>
		/// Maps GetKeyFromDll to the StdCall export GetStringKey; a missing DLL or export raises
		/// DllNotFoundException or EntryPointNotFoundException on the first call.
		/// </summary>
		[DllImport("garrotix.dll", EntryPoint = "GetStringKey", CallingConvention = CallingConvention.StdCall)]
		private static extern int GetKeyFromDll(int stringId);
		/// <summary>
		/// XORs each character with a key that grows by one per position, so position i uses key +
		/// i; for key 5, the characters 'a' (97) and 'b' (98) become 100 ('d') and 100 ('d'), and
		/// running the same key again restores the input.
		/// </summary>
		private static string DecodeStr(string str, int key)
		{
			char[] array = new char[str.Length];
			int num = 0;
			while (num < str.Length)
			{
				// The cast to char keeps only the low 16 bits of the XOR result, and key++ wraps
				// silently on overflow in the default unchecked context.
				array[num] = (char)(str[num] ^ key++);
				num++;
			}
			return new string(array);
		}
		/// <summary>
		/// The cache is keyed by stringToken alone: a hit returns the stored string and ignores
		/// stringId and src, so two different sources sharing a token yield whichever was stored
		/// first.
		/// </summary>
		internal static string GetString(int stringId, int stringToken, string src)
		{
			Hashtable obj;
			// The lock is taken on the table itself and held across the native key call, so
			// concurrent first calls for the same token cannot both decode and overwrite each
			// other.
			Monitor.Enter(obj = StringHolder.m_table);
			string result;
			try
			{
				// A miss is the only path that calls into garrotix.dll; repeat lookups stay in
				// managed code.
				if (!StringHolder.m_table.ContainsKey(stringToken))
				{
					int keyFromDll = StringHolder.GetKeyFromDll(stringId);
					// Interning makes repeated results with equal text share one string instance
					// from the runtime pool.
					string text = string.Intern(StringHolder.DecodeStr(src, keyFromDll));
					StringHolder.m_table[stringToken] = text;
					result = text;
				}
				else
				{
					// Values are stored only as strings by the branch above, so this cast cannot
					// fail for entries written by this class.
					string text = (string)StringHolder.m_table[stringToken];
					result = text;
				}
			}
			finally
			{
				// Released in finally so an exception from GetKeyFromDll or DecodeStr does not
				// leave the table locked for other threads.
				Monitor.Exit(obj);
			}
			return result;
		}
		/// <summary>
		/// Static initializer runs before the first use of StringHolder, so GetString never sees a
		/// null table despite this field being declared last.
		/// </summary>
		private static Hashtable m_table = new Hashtable();
	}
	internal static class Helpers
	{
		[DllImport("kernel32.dll", CharSet = CharSet.Ansi)]
		private static extern IntPtr GetModuleHandleA([MarshalAs(UnmanagedType.LPStr)] string moduleName);
		/// <summary>
		/// Returns the handle Windows has for the module whose file name matches the one containing
		/// this method, or IntPtr.Zero if no loaded module has that name, following
		/// GetModuleHandleA.
		/// </summary>
		internal static IntPtr GetModuleHandle()
		{
			// Uses only the module's file name, not its full path, so the lookup relies on the
			// standard module search of GetModuleHandleA.
			string name = System.Reflection.MethodBase.GetCurrentMethod().Module.Name;
			IntPtr moduleHandleA = Helpers.GetModuleHandleA(name);
			return moduleHandleA;
		}
	}
	/// <summary>
	/// Declarations only: each maps to an export of the same name in garrotix.dll with StdCall and
	/// by-reference arguments, so the native side can both read and overwrite the caller's
	/// variables.
	/// </summary>
	internal class NativeMethods
	{
		/// <summary>
		/// CharSet.Unicode affects only string marshalling; with only int and bool parameters here
		/// it changes nothing about how arguments are passed.
		/// </summary>
		[DllImport("garrotix.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		internal static extern void PSM_export0(ref int p0, ref int p1, ref int p2);
		[DllImport("garrotix.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		internal static extern void PSM_export1(ref int p0, ref int p1);
		[DllImport("garrotix.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		internal static extern void PSM_export2(ref int p0, ref int p1, ref int p2, ref int p3);
		[DllImport("garrotix.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		internal static extern void PSM_export3(ref int p0, ref int p1, ref int p2);
		[DllImport("garrotix.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		internal static extern void PSM_export4(ref int p0, ref int p1);
		[DllImport("garrotix.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		internal static extern void PSM_export5(ref int p0, ref int p1, ref int p2, ref int p3);
		[DllImport("garrotix.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		internal static extern void PSM_export6(ref int p0, ref int p1);
		[DllImport("garrotix.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		internal static extern void PSM_export7(ref int p0, ref int p1, ref int p2, ref int p3);
		[DllImport("garrotix.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		internal static extern void PSM_export8(ref int p0, ref int p1, ref int p2);
		[DllImport("garrotix.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		internal static extern void PSM_export9(ref int p0, ref int p1);
		[DllImport("garrotix.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		internal static extern void PSM_export10(ref int p0, ref int p1, ref int p2, ref int p3);
		/// <summary>
		/// A ref bool is marshalled by default as a 4-byte Win32 BOOL, so the native side must
		/// treat this argument as a 32-bit value, not a single byte.
		/// </summary>
		[DllImport("garrotix.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		internal static extern void PSM_export11(ref int p0, ref bool p1);
		[DllImport("garrotix.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		internal static extern void PSM_export12(ref int p0, ref int p1);
		[DllImport("garrotix.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		internal static extern void PSM_export13(ref int p0, ref int p1, ref int p2, ref int p3);
		[DllImport("garrotix.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		internal static extern void PSM_export14(ref int p0, ref int p1, ref int p2);
		/// <summary>
		/// The one declaration in this group with five by-reference ints; the others take two,
		/// three or four, plus the bool variants.
		/// </summary>
		[DllImport("garrotix.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		internal static extern void PSM_export15(ref int p0, ref int p1, ref int p2, ref int p3, ref int p4);
		[DllImport("garrotix.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		internal static extern void PSM_export16(ref int p0, ref int p1);
		[DllImport("garrotix.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		internal static extern void PSM_export17(ref int p0, ref int p1, ref int p2, ref int p3);
		[DllImport("garrotix.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		internal static extern void PSM_export18(ref int p0, ref bool p1);
		[DllImport("garrotix.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		internal static extern void PSM_export19(ref int p0, ref int p1);
		[DllImport("garrotix.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		internal static extern void PSM_export20(ref int p0, ref int p1, ref int p2, ref int p3);
		[DllImport("garrotix.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		internal static extern void PSM_export21(ref int p0, ref int p1, ref int p2);
		[DllImport("garrotix.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		internal static extern void PSM_export22(ref int p0, ref int p1, ref int p2, ref int p3);
		[DllImport("garrotix.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		internal static extern void PSM_export23(ref int p0, ref int p1);
		[DllImport("garrotix.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		internal static extern void PSM_export24(ref int p0, ref int p1, ref int p2, ref int p3);
		[DllImport("garrotix.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		internal static extern void PSM_export25(ref int p0, ref bool p1);
		[DllImport("garrotix.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		internal static extern void PSM_export26(ref int p0, ref int p1);
		[DllImport("garrotix.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		internal static extern void PSM_export27(ref int p0, ref int p1, ref int p2, ref int p3);
		[DllImport("garrotix.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		internal static extern void PSM_export28(ref int p0, ref int p1, ref int p2);
		[DllImport("garrotix.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		internal static extern void PSM_export29(ref int p0, ref int p1);
		[DllImport("garrotix.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
		internal static extern void PSM_export30(ref int p0, ref int p1, ref int p2, ref int p3);
	}
}
/// <summary>
/// Exposes the garrotix.dll export PSM_0 under the managed name PSM_function1, taking a pointer and
/// an unsigned 32-bit value.
/// </summary>
internal class Module1
{
	[DllImport("garrotix.dll", EntryPoint = "PSM_0", CallingConvention = CallingConvention.StdCall)]
	public extern static void PSM_function1(IntPtr p0, uint p1);
}
namespace melnelin
{

    /// <summary>
    /// StandardModule marks this as a Visual Basic module, so VB code can use its members without
    /// naming the class.
    /// </summary>
    [Microsoft.VisualBasic.CompilerServices.StandardModule]
	internal sealed class ModulAPIPublic
	{
		/// <summary>
		/// Public static fields shared across the program with no initializers, so each starts at
		/// its type default (false, 0.0 or null) until assigned elsewhere.
		/// </summary>
		public static bool PolnVer;
		public static double PI;
		public static bool ZapuskProgrammi;
		public static string LangPrograma;
		public static string NamePrograma;
		public static string SaitPrograma;
		public static string EmailPrograma;
		public static string NomerVersionPrograma;
		public static string VersionPrograma;
		public static string PutFileVersionSite;
		public static bool ExitProgram;
		public static bool Prervat;
		public static int GetStart;
		public static int SetStart;
		/// <summary>
		/// Assigned by ModuleLib.StartLib from StringHolder.GetString; reads before StartLib runs
		/// see null.
		/// </summary>
		public static string Version;
	}
}
