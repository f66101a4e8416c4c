/*
 * Checks the 1-or-0 answers that a PDFLibrary gives for each group of calls: argument ranges, XFA
 * field lookup, whole-file output, and non-ASCII strings passed to the DLL. xUnit builds a new
 * instance for each fact, so every test gets its own library object and its own temp folder, and
 * Dispose then deletes that folder and everything in it. Tests that use form fields load XML first
 * through LoadXFA, because the field setters look up names in the last XML that was loaded.
 */
using System;
using System.IO;
using System.Text;
using melnelin.DebenuPDFLibraryDLL1212;
using Xunit;

// Every test opens the library on the stand-in for the Debenu PDF Library DLL (stubs/).
public class PDFLibraryTests : IDisposable
{
    private readonly PDFLibrary library = new PDFLibrary("DebenuPDFLibraryDLL1212");
    /// <summary>
    /// CreateTempSubdirectory makes a new folder with a unique name under the system temp path, so
    /// repeated runs do not share files.
    /// </summary>
    private readonly string folder = Directory.CreateTempSubdirectory("PDFLibraryTests").FullName;

    public void Dispose()
    {
        // The delete is recursive because tests leave files such as out.pdf in the folder.
        Directory.Delete(folder, true);
    }

    /// <summary>
    /// Encodes the XML as UTF-8 bytes and returns the library's answer so that tests can assert the
    /// load succeeded.
    /// </summary>
    private int LoadXFA(string xml)
    {
        return library.SetXFAFromString(Encoding.UTF8.GetBytes(xml), 0);
    }

    [Fact]
    public void OpensTheLibrary_OrAnswersZeroWhenTheDLLCannotBeLoaded()
    {
        Assert.Equal(1, library.SetTextSize(12));

        // A name that no DLL matches still gives an object, and its calls answer 0 instead of
        // throwing.
        PDFLibrary missing = new PDFLibrary("NoSuchDebenuPDFLibrary");
        Assert.Equal(0, missing.SetTextSize(12));
        Assert.Equal(0, missing.SetXFAFromString(new byte[] { 1 }, 0));
    }

    [Fact]
    public void TextAppearance()
    {
        // Each value sits just inside or just outside a range: sizes must be above 0, modes go up
        // to 7, colour parts up to 1, separation names must not be empty, transparency goes up to
        // 100, and kerning refuses 2.
        Assert.Equal(1, library.SetTextSize(0.5));
        Assert.Equal(0, library.SetTextSize(0));
        Assert.Equal(1, library.SetTextMode(7));
        Assert.Equal(0, library.SetTextMode(8));
        Assert.Equal(1, library.SetTextHighlightColorCMYK(0, 0.2, 0.4, 1));
        Assert.Equal(0, library.SetTextUnderlineColorCMYK(0, 0, 0, 1.5));
        Assert.Equal(1, library.SetTextUnderlineColorSep("Gold", 0.5));
        Assert.Equal(0, library.SetTextHighlightColorSep("", 0.5));
        // A phase of -1 is accepted for a custom dash but refused by SetTextUnderlineDash, and a
        // negative length inside the pattern is refused.
        Assert.Equal(1, library.SetTextUnderlineCustomDash("3 1.5 2", -1));
        Assert.Equal(0, library.SetTextUnderlineCustomDash("3 -1", 0));
        Assert.Equal(0, library.SetTextUnderlineDash(2, -1));
        Assert.Equal(0, library.SetTransparency(101));
        Assert.Equal(0, library.UseKerning(2));
    }

    [Fact]
    public void XFAForms_FindTheFieldsOfTheWholeXML()
    {
        // Empty XML fails to load, and with no fields loaded a field setter answers 0.
        Assert.Equal(0, LoadXFA(""));
        Assert.Equal(0, library.SetXFAFormFieldValue("City", "Oslo"));

        // The last field ends at the XML's very last byte: a buffer cut short would lose it.
        Assert.Equal(1, LoadXFA("<template><field name=\"City\"></field><field name=\"Last\"/>"));
        Assert.Equal(1, library.SetXFAFormFieldValue("City", "Oslo"));
        Assert.Equal(1, library.SetXFAFormFieldAccess("Last", 1));
        // Street is absent from the loaded XML.
        Assert.Equal(0, library.SetXFAFormFieldValue("Street", "Main"));
        Assert.Equal(1, library.SetXFAFormFieldBorderColor("City", 0, 0.5, 1));
        // A colour part above 1 is refused, as it is for text colours.
        Assert.Equal(0, library.SetXFAFormFieldBorderColor("City", 0, 0, 2));
        Assert.Equal(1, library.SetXFAFormFieldBorderPresence("City", 1));
        Assert.Equal(0, library.SetXFAFormFieldBorderWidth("City", -1));
    }

    [Fact]
    public void FormFields_AreCountedFromOneInTheXFA()
    {
        // With two fields, A and B, the valid indices are 1 and 2, and 0 and 3 fall outside.
        LoadXFA("<field name=\"A\"></field><field name=\"B\"></field>");

        Assert.Equal(1, library.UpdateAppearanceStream(2));
        Assert.Equal(0, library.UpdateAppearanceStream(3));
        Assert.Equal(1, library.UpdateAndFlattenFormField(1));
        Assert.Equal(0, library.UpdateAndFlattenFormField(0));
    }

    [Fact]
    public void CustomData()
    {
        string file = Path.Combine(folder, "data.txt");
        File.WriteAllText(file, "value");

        Assert.Equal(1, library.StoreCustomDataFromString("Note", Encoding.UTF8.GetBytes("value"), 1, 0));
        // An empty data name is refused, as is a file path that does not exist.
        Assert.Equal(0, library.StoreCustomDataFromString("", Encoding.UTF8.GetBytes("value"), 1, 0));
        Assert.Equal(1, library.StoreCustomDataFromFile("Note", file, 1, 0));
        Assert.Equal(0, library.StoreCustomDataFromFile("Note", Path.Combine(folder, "missing.txt"), 1, 0));
    }

    [Fact]
    public void WholeFiles_AreWrittenOnlyFromAPDF()
    {
        string input = Path.Combine(folder, "in.pdf");
        string pfx = Path.Combine(folder, "signer.pfx");
        string output = Path.Combine(folder, "out.pdf");
        File.WriteAllText(input, "%PDF-1.7\n%%EOF\n");
        File.WriteAllText(pfx, "certificate");

        // The signed output is the input bytes with one comment line appended that names the
        // field, reason, location and contact.
        Assert.Equal(1, library.SignFile(input, "", "Sig1", output, pfx, "", "Approved", "Oslo", "a@b.example"));
        Assert.Equal("%PDF-1.7\n%%EOF\n%Signed field: Sig1; reason: Approved; location: Oslo; contact: a@b.example\n", File.ReadAllText(output));
        // Signing fails when the certificate file is missing.
        Assert.Equal(0, library.SignFile(input, "", "Sig1", output, Path.Combine(folder, "missing.pfx"), "", "", "", ""));

        // The output is deleted first so the next assertion can show that a refused transform
        // writes nothing.
        File.Delete(output);
        Assert.Equal(0, library.TransformFile(pfx, "", output, 1, 0));
        Assert.False(File.Exists(output));
        // From a PDF input, the transform copies the content unchanged.
        Assert.Equal(1, library.TransformFile(input, "", output, 1, 0));
        Assert.Equal("%PDF-1.7\n%%EOF\n", File.ReadAllText(output));
    }

    [Fact]
    public void DocumentAndOutputSettings()
    {
        Assert.Equal(1, library.SetViewerPreferences(1, 1));
        Assert.Equal(1, library.SetupCustomPrinter("Office", 1, 1));
        Assert.Equal(0, library.SetupCustomPrinter("", 1, 1));
        Assert.Equal(1, library.StartPath(10, 20));
        Assert.Equal(1, library.SplitPageText(0));
        // An empty font name is refused.
        Assert.Equal(0, library.UpdateTrueTypeSubsettedFont(""));
        Assert.Equal(1, library.UseUnsafeContentStreams(1));
        Assert.Equal(1, library.TestTempPath());
        Assert.Equal(0, library.StringResultLength());
    }

    [Fact]
    public void Licence_RefusesEveryKey()
    {
        // A successful call first shows that the library is loaded, so the 0 answers below come
        // from the licence check and not from a failed load.
        Assert.Equal(1, library.SetTextSize(12));
        Assert.Equal(0, library.UnlockKey("any key at all"));
        Assert.Equal(0, library.Unlocked());
    }

    [Fact]
    public void StringsReachTheDLLIntact()
    {
        // The umlaut and ß are outside ASCII and the emoji needs a UTF-16 surrogate pair, so a
        // lossy string conversion would change the name.
        string name = "Größe 😀";
        LoadXFA("<field name=\"" + name + "\"></field>");
        Assert.Equal(1, library.SetXFAFormFieldValue(name, "x"));
        // A prefix of the name must not match, which shows that the whole string, emoji included,
        // was compared.
        Assert.Equal(0, library.SetXFAFormFieldValue("Größe", "x"));

        // Non-ASCII characters in file paths must also survive, both when the input is read and
        // when the output is created.
        string input = Path.Combine(folder, "ünïcode 😀.pdf");
        File.WriteAllText(input, "%PDF-1.7\n");
        Assert.Equal(1, library.TransformFile(input, "", Path.Combine(folder, "ö.pdf"), 1, 0));
        Assert.True(File.Exists(Path.Combine(folder, "ö.pdf")));
    }
}
