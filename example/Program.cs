/*
 * Makes a PDFLibrary from a DLL name, runs its calls group by group, and prints each call beside
 * the integer it returns: 1 when the call was done and 0 when it was refused. Some calls depend on
 * earlier ones. The XFA field setters and the numbered form field calls both act on the XML loaded
 * by SetXFAFromString. The custom data, signing and transform calls read files that are first
 * written into a temp folder.
 */
using System;
using System.IO;
using System.Text;
using melnelin.DebenuPDFLibraryDLL1212;

// Opens the library on the stand-in for the Debenu PDF Library DLL (stubs/) and makes a few calls
// of each kind, printing each answer: 1 for done, 0 for refused.
class Program
{
    /// <summary>
    /// Prints "call = answer". The call text is a hand-written label and is not taken from the
    /// call, so it must be changed by hand whenever an argument changes.
    /// </summary>
    static void Show(string call, int answer)
    {
        Console.WriteLine(call + " = " + answer);
    }

    static void Main()
    {
        PDFLibrary library = new PDFLibrary("DebenuPDFLibraryDLL1212");

        Console.WriteLine("Licence");
        Show("UnlockKey(\"any key\")", library.UnlockKey("any key"));
        Show("Unlocked()", library.Unlocked());

        Console.WriteLine("Text appearance");
        Show("SetTextSize(12)", library.SetTextSize(12));
        // Zero is outside the accepted size range, so this line shows 0, while the size of 12
        // above shows 1.
        Show("SetTextSize(0)", library.SetTextSize(0));
        Show("SetTextHighlightColor(1, 0.5, 0)", library.SetTextHighlightColor(1, 0.5, 0));
        // Mode 8 is one past the highest mode the tests accept (7), so this shows 0.
        Show("SetTextMode(8)", library.SetTextMode(8));
        Show("SetTextUnderlineCustomDash(\"3 1.5\", 0)", library.SetTextUnderlineCustomDash("3 1.5", 0));
        Show("SetTransparency(50)", library.SetTransparency(50));

        Console.WriteLine("XFA forms");
        // The XML holds two fields, Name and City, and their order also numbers them 1 and 2 for
        // the form field calls below.
        byte[] xfa = Encoding.UTF8.GetBytes("<template><field name=\"Name\"></field><field name=\"City\"></field></template>");
        Show("SetXFAFromString(two fields)", library.SetXFAFromString(xfa, 0));
        Show("SetXFAFormFieldValue(\"City\", \"Oslo\")", library.SetXFAFormFieldValue("City", "Oslo"));
        // Street is not a field of the loaded XML, so this shows 0 while the City line above shows
        // 1.
        Show("SetXFAFormFieldValue(\"Street\", \"Main\")", library.SetXFAFormFieldValue("Street", "Main"));
        Show("SetXFAFormFieldBorderWidth(\"Name\", 2)", library.SetXFAFormFieldBorderWidth("Name", 2));

        Console.WriteLine("Form field appearance");
        // With two fields loaded and numbering starting at 1, index 2 is City and index 3 is past
        // the last field.
        Show("UpdateAppearanceStream(2)", library.UpdateAppearanceStream(2));
        Show("UpdateAndFlattenFormField(3)", library.UpdateAndFlattenFormField(3));

        string folder = Path.Combine(Path.GetTempPath(), "PDFLibraryExample");
        Directory.CreateDirectory(folder);
        string input = Path.Combine(folder, "input.pdf");
        string pfx = Path.Combine(folder, "signer.pfx");
        // The input only needs a PDF header and end marker, and TransformFile below accepts it
        // while refusing the certificate file, which does not start as a PDF.
        File.WriteAllText(input, "%PDF-1.4\n%%EOF\n");
        // SignFile refuses a certificate path that does not exist, so this file is written even
        // though its text is not a certificate.
        File.WriteAllText(pfx, "not a real certificate: the stand-in only reads it");

        Console.WriteLine("Custom data");
        Show("StoreCustomDataFromString(\"Note\", ...)", library.StoreCustomDataFromString("Note", Encoding.UTF8.GetBytes("hello"), 1, 0));
        Show("StoreCustomDataFromFile(\"Note\", input.pdf)", library.StoreCustomDataFromFile("Note", input, 1, 0));
        Show("StoreCustomDataFromFile(\"\", input.pdf)", library.StoreCustomDataFromFile("", input, 1, 0));

        Console.WriteLine("Whole files");
        string signedFile = Path.Combine(folder, "signed.pdf");
        // The signed file is the input text followed by one comment line holding the field name,
        // reason, location and contact, and the next line prints it.
        Show("SignFile(input.pdf -> signed.pdf)", library.SignFile(input, "", "Signature1", signedFile, pfx, "", "Approved", "Oslo", "someone@example.com"));
        Console.Write(File.ReadAllText(signedFile));
        Show("TransformFile(input.pdf -> copy.pdf)", library.TransformFile(input, "", Path.Combine(folder, "copy.pdf"), 1, 0));
        // The same call on the certificate file, which is not a PDF, shows 0 and writes no output.
        Show("TransformFile(signer.pfx -> copy.pdf)", library.TransformFile(pfx, "", Path.Combine(folder, "copy.pdf"), 1, 0));

        Console.WriteLine("Document and output settings");
        Show("SetViewerPreferences(1, 1)", library.SetViewerPreferences(1, 1));
        Show("SetupCustomPrinter(\"\", 1, 1)", library.SetupCustomPrinter("", 1, 1));
        Show("TestTempPath()", library.TestTempPath());
        Show("StringResultLength()", library.StringResultLength());

        Console.WriteLine("A DLL that cannot be loaded");
        // The name resolves to no DLL, so the call is answered with 0 instead of throwing.
        Show("new PDFLibrary(\"NoSuchLibrary\").SetTextSize(12)", new PDFLibrary("NoSuchLibrary").SetTextSize(12));
    }
}
