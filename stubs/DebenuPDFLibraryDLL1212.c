/* Stand-in for the Debenu PDF Library DLL 12.12, for tests and tries only.
 * The real DLL is a commercial Windows library that can't be had on these machines. This small
 * library exports the functions that ShutdownRegistry binds, under the same names, and answers
 * each call from its input: 1 for done, 0 for refused. It makes no PDF of its own, and it keeps
 * state only where a later call reads it (live instances, buffers, an instance's XFA).
 * Its licence check refuses every key. Strings arrive as UTF-16.
 * Built by stubs/DebenuPDFLibraryDLL1212.targets into libDebenuPDFLibraryDLL1212.so. */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

typedef uint16_t wchar16;

#define MAX_INSTANCES 4096

struct instance
{
    int live;
    unsigned char *xfa;
    size_t xfaLength;
};

struct buffer
{
    size_t capacity, length;
    unsigned char data[];
};

static struct instance instances[MAX_INSTANCES + 1];
static int lastID;

static struct instance *live(int id)
{
    if (id < 1 || id > MAX_INSTANCES || !instances[id].live) return NULL;
    return &instances[id];
}

static int empty(const wchar16 *s) { return !s || !s[0]; }
static int unit(double value) { return value >= 0 && value <= 1; }

/* The UTF-8 form of a UTF-16 string, to be freed; NULL stays NULL. */
static char *utf8(const wchar16 *s)
{
    if (!s) return NULL;
    size_t n = 0;
    while (s[n]) n++;
    char *out = malloc(n * 3 + 1), *o = out;
    for (size_t i = 0; i < n; i++)
    {
        uint32_t c = s[i];
        if (c >= 0xD800 && c < 0xDC00 && s[i + 1] >= 0xDC00 && s[i + 1] < 0xE000)
            c = 0x10000 + ((c - 0xD800) << 10) + (s[++i] - 0xDC00);
        if (c < 0x80) *o++ = c;
        else if (c < 0x800) { *o++ = 0xC0 | c >> 6; *o++ = 0x80 | (c & 0x3F); }
        else if (c < 0x10000) { *o++ = 0xE0 | c >> 12; *o++ = 0x80 | (c >> 6 & 0x3F); *o++ = 0x80 | (c & 0x3F); }
        else { *o++ = 0xF0 | c >> 18; *o++ = 0x80 | (c >> 12 & 0x3F); *o++ = 0x80 | (c >> 6 & 0x3F); *o++ = 0x80 | (c & 0x3F); }
    }
    *o = 0;
    return out;
}

/* The whole file, to be freed; NULL when it can't be read. */
static unsigned char *readFile(const wchar16 *fileName, size_t *length)
{
    char *name = utf8(fileName);
    FILE *f = name ? fopen(name, "rb") : NULL;
    free(name);
    if (!f) return NULL;
    size_t capacity = 4096, got;
    unsigned char *data = malloc(capacity);
    *length = 0;
    while ((got = fread(data + *length, 1, capacity - *length, f)) > 0)
    {
        *length += got;
        if (*length == capacity) data = realloc(data, capacity *= 2);
    }
    if (ferror(f)) { free(data); data = NULL; }
    fclose(f);
    return data;
}

/* Writes the input PDF's bytes to the output file; with a signature (field, reason, location,
 * contact info), one % comment line that names them follows. */
static int copyPDF(const wchar16 *inputFileName, const wchar16 *outputFileName, const wchar16 *const *signature)
{
    size_t length;
    unsigned char *data = readFile(inputFileName, &length);
    if (!data || length < 5 || memcmp(data, "%PDF-", 5)) { free(data); return 0; }
    char *name = utf8(outputFileName);
    FILE *f = name ? fopen(name, "wb") : NULL;
    free(name);
    int done = f && fwrite(data, 1, length, f) == length;
    if (done && signature)
    {
        char *s[4];
        for (int i = 0; i < 4; i++) s[i] = utf8(signature[i]);
        done = fprintf(f, "%s%%Signed field: %s; reason: %s; location: %s; contact: %s\n",
                       data[length - 1] == '\n' || data[length - 1] == '\r' ? "" : "\n",
                       s[0], s[1] ? s[1] : "", s[2] ? s[2] : "", s[3] ? s[3] : "") > 0;
        for (int i = 0; i < 4; i++) free(s[i]);
    }
    if (f && fclose(f)) done = 0;
    free(data);
    return done;
}

/* Without a name: how many <field name="..."> elements the instance's XFA holds.
 * With one: the 1-based index of the field of that name, 0 when there is none. */
static int xfaFields(const struct instance *in, const char *name)
{
    static const char tag[] = "<field name=\"";
    size_t t = sizeof tag - 1;
    int count = 0;
    for (size_t i = 0; in->xfaLength >= t && i <= in->xfaLength - t; i++)
    {
        if (memcmp(in->xfa + i, tag, t)) continue;
        size_t start = i + t, end = start, close;
        while (end < in->xfaLength && in->xfa[end] != '"') end++;
        for (close = end + 1; close < in->xfaLength && in->xfa[close] != '>'; close++) { }
        if (close >= in->xfaLength) break;
        count++;
        if (name && strlen(name) == end - start && !memcmp(in->xfa + start, name, end - start)) return count;
        i = close;
    }
    return name ? 0 : count;
}

static int xfaField(int id, const wchar16 *fieldName)
{
    struct instance *in = live(id);
    if (!in || !fieldName) return 0;
    char *name = utf8(fieldName);
    int found = xfaFields(in, name) > 0;
    free(name);
    return found;
}

static int dashPattern(const wchar16 *pattern)
{
    char *p = utf8(pattern), *s = p, *end;
    int count = 0, ok = p != NULL;
    while (ok)
    {
        while (*s == ' ') s++;
        if (!*s) break;
        double length = strtod(s, &end);
        ok = end != s && length >= 0 && (*end == ' ' || !*end);
        s = end;
        count++;
    }
    free(p);
    return ok && count > 0;
}

/* Instances */
int DebenuPDFLibraryCreateLibrary(void)
{
    int id = __atomic_add_fetch(&lastID, 1, __ATOMIC_SEQ_CST);
    if (id > MAX_INSTANCES) return 0;
    instances[id].live = 1;
    return id;
}

int DebenuPDFLibraryReleaseLibrary(int id)
{
    struct instance *in = live(id);
    if (!in) return 0;
    free(in->xfa);
    in->xfa = NULL;
    in->xfaLength = 0;
    in->live = 0;
    return 1;
}

/* Buffers */
void *DebenuPDFLibraryCreateBuffer(int id, int size)
{
    if (!live(id) || size < 0) return NULL;
    struct buffer *b = malloc(sizeof *b + size);
    b->capacity = size;
    b->length = 0;
    return b;
}

int DebenuPDFLibraryAddToBuffer(int id, struct buffer *b, const void *source, int length)
{
    if (!live(id) || !b || length < 0 || b->length + length > b->capacity) return 0;
    memcpy(b->data + b->length, source, length);
    b->length += length;
    return 1;
}

int DebenuPDFLibraryReleaseBuffer(int id, struct buffer *b)
{
    if (!live(id) || !b) return 0;
    free(b);
    return 1;
}

/* Text appearance */
int DebenuPDFLibrarySetTextHighlightColor(int id, double red, double green, double blue) { return live(id) && unit(red) && unit(green) && unit(blue); }
int DebenuPDFLibrarySetTextHighlightColorCMYK(int id, double c, double m, double y, double k) { return live(id) && unit(c) && unit(m) && unit(y) && unit(k); }
int DebenuPDFLibrarySetTextHighlightColorSep(int id, const wchar16 *colorName, double tint) { return live(id) && !empty(colorName) && unit(tint); }
int DebenuPDFLibrarySetTextMode(int id, int textMode) { return live(id) && textMode >= 0 && textMode <= 7; }
int DebenuPDFLibrarySetTextRise(int id, double rise) { return live(id) != NULL; }
int DebenuPDFLibrarySetTextScaling(int id, double scalePercentage) { return live(id) && scalePercentage > 0; }
int DebenuPDFLibrarySetTextShader(int id, const wchar16 *shaderName) { return live(id) && !empty(shaderName); }
int DebenuPDFLibrarySetTextSize(int id, double textSize) { return live(id) && textSize > 0; }
int DebenuPDFLibrarySetTextSpacing(int id, double spacing) { return live(id) != NULL; }
int DebenuPDFLibrarySetTextUnderline(int id, int underline) { return live(id) && underline >= 0; }
int DebenuPDFLibrarySetTextUnderlineColor(int id, double red, double green, double blue) { return live(id) && unit(red) && unit(green) && unit(blue); }
int DebenuPDFLibrarySetTextUnderlineColorCMYK(int id, double c, double m, double y, double k) { return live(id) && unit(c) && unit(m) && unit(y) && unit(k); }
int DebenuPDFLibrarySetTextUnderlineColorSep(int id, const wchar16 *colorName, double tint) { return live(id) && !empty(colorName) && unit(tint); }
int DebenuPDFLibrarySetTextUnderlineCustomDash(int id, const wchar16 *dashPatternText, double dashPhase) { return live(id) && dashPattern(dashPatternText); }
int DebenuPDFLibrarySetTextUnderlineDash(int id, double dashOn, double dashOff) { return live(id) && dashOn >= 0 && dashOff >= 0; }
int DebenuPDFLibrarySetTextUnderlineDistance(int id, double underlineDistance) { return live(id) != NULL; }
int DebenuPDFLibrarySetTextUnderlineWidth(int id, double underlineWidth) { return live(id) && underlineWidth >= 0; }
int DebenuPDFLibrarySetTextWordSpacing(int id, double wordSpacing) { return live(id) != NULL; }
int DebenuPDFLibrarySetTransparency(int id, int transparency) { return live(id) && transparency >= 0 && transparency <= 100; }
int DebenuPDFLibraryUseKerning(int id, int kern) { return live(id) && (kern == 0 || kern == 1); }

/* XFA forms */
int DebenuPDFLibrarySetXFAFromString(int id, struct buffer *source, int options)
{
    struct instance *in = live(id);
    if (!in || !source || source->length == 0) return 0;
    free(in->xfa);
    in->xfa = malloc(source->length);
    memcpy(in->xfa, source->data, source->length);
    in->xfaLength = source->length;
    return 1;
}

int DebenuPDFLibrarySetXFAFormFieldValue(int id, const wchar16 *fieldName, const wchar16 *newValue) { return xfaField(id, fieldName); }
int DebenuPDFLibrarySetXFAFormFieldAccess(int id, const wchar16 *fieldName, int newAccess) { return xfaField(id, fieldName); }
int DebenuPDFLibrarySetXFAFormFieldBorderColor(int id, const wchar16 *fieldName, double red, double green, double blue) { return unit(red) && unit(green) && unit(blue) && xfaField(id, fieldName); }
int DebenuPDFLibrarySetXFAFormFieldBorderPresence(int id, const wchar16 *fieldName, int newPresence) { return xfaField(id, fieldName); }
int DebenuPDFLibrarySetXFAFormFieldBorderWidth(int id, const wchar16 *fieldName, double borderWidth) { return borderWidth >= 0 && xfaField(id, fieldName); }

/* Form fields, counted from 1 in the XFA */
static int formField(int id, int index)
{
    struct instance *in = live(id);
    return in && index >= 1 && index <= xfaFields(in, NULL);
}

int DebenuPDFLibraryUpdateAppearanceStream(int id, int index) { return formField(id, index); }
int DebenuPDFLibraryUpdateAndFlattenFormField(int id, int index) { return formField(id, index); }

/* Custom data */
int DebenuPDFLibraryStoreCustomDataFromString(int id, const wchar16 *key, struct buffer *newValue, int location, int options)
{
    return live(id) && !empty(key) && newValue;
}

int DebenuPDFLibraryStoreCustomDataFromFile(int id, const wchar16 *key, const wchar16 *fileName, int location, int options)
{
    size_t length;
    unsigned char *data;
    if (!live(id) || empty(key) || !(data = readFile(fileName, &length))) return 0;
    free(data);
    return 1;
}

/* Whole files */
int DebenuPDFLibrarySignFile(int id, const wchar16 *inputFileName, const wchar16 *openPassword, const wchar16 *signatureFieldName,
                             const wchar16 *outputFileName, const wchar16 *pfxFileName, const wchar16 *pfxPassword,
                             const wchar16 *reason, const wchar16 *location, const wchar16 *contactInfo)
{
    size_t length;
    unsigned char *pfx;
    if (!live(id) || empty(signatureFieldName) || !(pfx = readFile(pfxFileName, &length))) return 0;
    free(pfx);
    const wchar16 *signature[4] = { signatureFieldName, reason, location, contactInfo };
    return copyPDF(inputFileName, outputFileName, signature);
}

int DebenuPDFLibraryTransformFile(int id, const wchar16 *inputFileName, const wchar16 *password, const wchar16 *outputFileName, int transformType, int options)
{
    return live(id) && copyPDF(inputFileName, outputFileName, NULL);
}

/* Document and output settings */
int DebenuPDFLibrarySetViewerPreferences(int id, int option, int newValue) { return live(id) != NULL; }
int DebenuPDFLibrarySetupCustomPrinter(int id, const wchar16 *customPrinterName, int setting, int newValue) { return live(id) && !empty(customPrinterName); }
int DebenuPDFLibraryStartPath(int id, double startX, double startY) { return live(id) != NULL; }
int DebenuPDFLibrarySplitPageText(int id, int options) { return live(id) != NULL; }
int DebenuPDFLibraryUpdateTrueTypeSubsettedFont(int id, const wchar16 *subsetChars) { return live(id) && !empty(subsetChars); }
int DebenuPDFLibraryUseUnsafeContentStreams(int id, int safetyLevel) { return live(id) != NULL; }

int DebenuPDFLibraryTestTempPath(int id)
{
    if (!live(id)) return 0;
    const char *dir = getenv("TMPDIR");
    char path[4096];
    snprintf(path, sizeof path, "%s/DebenuPDFLibraryXXXXXX", dir && *dir ? dir : "/tmp");
    int fd = mkstemp(path);
    if (fd < 0) return 0;
    close(fd);
    return unlink(path) == 0;
}

/* No call of this part of the API makes a string result, so the last one is always empty. */
int DebenuPDFLibraryStringResultLength(int id) { return 0; }

/* Licence: no key unlocks the stand-in. */
int DebenuPDFLibraryUnlockKey(int id, const wchar16 *licenseKey) { return 0; }
int DebenuPDFLibraryUnlocked(int id) { return 0; }
