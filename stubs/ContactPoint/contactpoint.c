/*
 * Stand-in for the contact-point validation COM server (coclass ContactPointClass, interface
 * IContactPoint, 018 ContactValidation), an outside server that can't be had. Under Mono, creating a
 * [ComImport] class calls ole32's CoCreateInstance: this library, named libole32.so and found on
 * LD_LIBRARY_PATH, exports CoCreateInstance for the one class it serves.
 *
 * ValidateContactPoint(InputXML, out HasError, out OutputXML) reads the AddContactPointRequest the
 * caller builds and answers with the same message, the contact string normalised, and an
 * errorMessageText element ("<code>: <TEXT>") when the contact point is invalid:
 *   E-MAIL                    one '@' with text before it and a dotted domain after it
 *   TELEPHONE, FAX            digits only once spaces, dashes and brackets are dropped; a leading
 *                             country code 27 becomes 0; ten digits; a cellular contact type
 *                             (HOME-CELLULAR NO) must start 06, 07 or 08
 *   ADDRESS                   at least one address line and a four-digit postal code
 * IContactPoint is dual: IUnknown, IDispatch's four members, then ValidateContactPoint.
 */
#include <ctype.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef int32_t HRESULT;
typedef uint16_t WCHAR;
typedef struct { uint32_t d1; uint16_t d2, d3; uint8_t d4[8]; } GUID;

#define S_OK 0
#define E_NOINTERFACE ((HRESULT)0x80004002)
#define E_NOTIMPL ((HRESULT)0x80004001)
#define E_POINTER ((HRESULT)0x80004003)
#define REGDB_E_CLASSNOTREG ((HRESULT)0x80040154)
#define EXPORT __attribute__((visibility("default")))

static const GUID IID_IUnknown = {0x00000000, 0x0000, 0x0000, {0xC0, 0, 0, 0, 0, 0, 0, 0x46}};
static const GUID IID_IDispatch = {0x00020400, 0x0000, 0x0000, {0xC0, 0, 0, 0, 0, 0, 0, 0x46}};
static const GUID IID_IContactPoint = {0x0D6AC9E9, 0x384F, 0x481A, {0xAB, 0x67, 0x64, 0x9A, 0xF6, 0x1D, 0x31, 0x7E}};
static const GUID CLSID_ContactPoint = {0x23875517, 0xA614, 0x4D02, {0xB3, 0xA1, 0x31, 0xDA, 0xB2, 0xC5, 0xEA, 0x1B}};

static int guid_eq(const GUID *a, const GUID *b) { return memcmp(a, b, sizeof(GUID)) == 0; }

/* ---- text ---- */

/* BSTRs as the runtime allocates them: the byte length in the four bytes before the text. */
static char *from_bstr(const WCHAR *s)
{
    size_t n = 0;
    while (s && s[n]) n++;
    char *text = malloc(n + 1);
    for (size_t i = 0; i < n; i++)
        text[i] = s[i] < 128 ? (char)s[i] : '?';
    text[n] = 0;
    return text;
}

static WCHAR *to_bstr(const char *text)
{
    size_t n = strlen(text);
    char *block = malloc(4 + 2 * n + 2);
    WCHAR *s = (WCHAR *)(block + 4);
    *(uint32_t *)block = (uint32_t)(2 * n);
    for (size_t i = 0; i <= n; i++)
        s[i] = (unsigned char)text[i];
    return s;
}

/* The text of the first <tag>...</tag> in xml, trimmed (a new string), or NULL. */
static char *element(const char *xml, const char *tag)
{
    char open[64], close[64];
    const char *start, *end;
    snprintf(open, sizeof open, "<%s>", tag);
    snprintf(close, sizeof close, "</%s>", tag);
    start = strstr(xml, open);
    if (!start) return NULL;
    start += strlen(open);
    end = strstr(start, close);
    if (!end) return NULL;
    while (start < end && isspace((unsigned char)*start)) start++;
    while (end > start && isspace((unsigned char)end[-1])) end--;
    char *text = malloc(end - start + 1);
    memcpy(text, start, end - start);
    text[end - start] = 0;
    return text;
}

/* xml with the text of the first <tag> replaced by value (a new string). */
static char *replace_element(const char *xml, const char *tag, const char *value)
{
    char open[64], close[64];
    const char *start, *end;
    snprintf(open, sizeof open, "<%s>", tag);
    snprintf(close, sizeof close, "</%s>", tag);
    start = strstr(xml, open);
    end = start ? strstr(start, close) : NULL;
    if (!end) return strdup(xml);
    start += strlen(open);
    char *result = malloc(strlen(xml) + strlen(value) + 1);
    memcpy(result, xml, start - xml);
    strcpy(result + (start - xml), value);
    strcat(result, end);
    return result;
}

/* xml with <errorMessageText>message</errorMessageText> put before </ContactPoint> (a new string). */
static char *add_error(const char *xml, const char *message)
{
    const char *at = strstr(xml, "</ContactPoint>");
    size_t head = at ? (size_t)(at - xml) : strlen(xml);
    char *result = malloc(strlen(xml) + strlen(message) + 64);
    memcpy(result, xml, head);
    sprintf(result + head, "<errorMessageText>%s</errorMessageText>%s", message, xml + head);
    return result;
}

/* ---- the rules ---- */

static const char *check_email(const char *address)
{
    const char *at = strchr(address, '@');
    if (!at || at == address || strchr(at + 1, '@')) return "E101: INVALID E-MAIL ADDRESS";
    const char *dot = strchr(at + 1, '.');
    if (!dot || dot == at + 1 || dot[1] == 0) return "E101: INVALID E-MAIL ADDRESS";
    return NULL;
}

/* Normalises number into digits (a leading 27 becomes 0) and checks it. */
static const char *check_number(const char *number, const char *contact_type, char *digits)
{
    size_t n = 0;
    for (const char *c = number; *c; c++) {
        if (isdigit((unsigned char)*c)) {
            if (n < 31) digits[n++] = *c;
        } else if (!strchr(" -()+", *c))
            return "E201: INVALID TELEPHONE NUMBER";
    }
    digits[n] = 0;
    if (n == 11 && strncmp(digits, "27", 2) == 0) {
        memmove(digits + 1, digits + 2, n - 1);
        digits[0] = '0';
        n = 10;
    }
    if (n == 9) {
        memmove(digits + 1, digits, n + 1);
        digits[0] = '0';
        n = 10;
    }
    if (n != 10 || digits[0] != '0') return "E202: INVALID TELEPHONE NUMBER LENGTH";
    if (contact_type && strstr(contact_type, "CELLULAR") && !(digits[1] == '6' || digits[1] == '7' || digits[1] == '8'))
        return "E203: NON CELL NUMBER IN CELL FIELD";
    return NULL;
}

static const char *check_address(const char *xml)
{
    char *line = element(xml, "addressLine1");
    char *code = element(xml, "postCde");
    const char *error = NULL;
    if (!line || !*line) error = "E301: ADDRESS LINE REQUIRED";
    else if (!code || strlen(code) != 4 || strspn(code, "0123456789") != 4) error = "E302: INVALID POSTAL CODE";
    free(line);
    free(code);
    return error;
}

/* ---- the COM object ---- */

typedef struct { void **vt; int refs; } ContactPoint;

static HRESULT cp_qi(ContactPoint *self, const GUID *iid, void **out)
{
    if (guid_eq(iid, &IID_IUnknown) || guid_eq(iid, &IID_IDispatch) || guid_eq(iid, &IID_IContactPoint)) {
        self->refs++;
        *out = self;
        return S_OK;
    }
    *out = NULL;
    return E_NOINTERFACE;
}
static uint32_t cp_addref(ContactPoint *self) { return ++self->refs; }
static uint32_t cp_release(ContactPoint *self)
{
    int refs = --self->refs;
    if (refs == 0) free(self);
    return refs;
}
static HRESULT cp_notimpl(void) { return E_NOTIMPL; }

static HRESULT cp_validate(ContactPoint *self, WCHAR *input, int16_t *has_error, WCHAR **output)
{
    char *xml, *kind, *answer, *value, *contact_type;
    const char *error = NULL;
    char digits[32];
    if (!has_error || !output) return E_POINTER;
    xml = from_bstr(input);
    kind = element(xml, "contactType");
    value = element(xml, "contactString");
    contact_type = element(xml, "type");
    answer = strdup(xml);
    if (kind && strcmp(kind, "ADDRESS") == 0)
        error = check_address(xml);
    else if (kind && strcmp(kind, "E-MAIL") == 0)
        error = check_email(value ? value : "");
    else {
        error = check_number(value ? value : "", contact_type, digits);
        if (!error) {
            free(answer);
            answer = replace_element(xml, "contactString", digits);
        }
    }
    if (error) {
        char *with_error = add_error(answer, error);
        free(answer);
        answer = with_error;
    }
    *has_error = error ? (int16_t)-1 : 0;
    *output = to_bstr(answer);
    free(xml); free(kind); free(value); free(contact_type); free(answer);
    return S_OK;
}

static void *vt_contactpoint[] = { cp_qi, cp_addref, cp_release, cp_notimpl, cp_notimpl, cp_notimpl, cp_notimpl, cp_validate };

EXPORT HRESULT CoCreateInstance(const GUID *clsid, void *outer, uint32_t context, const GUID *iid, void **out)
{
    ContactPoint *object;
    HRESULT hr;
    *out = NULL;
    if (!guid_eq(clsid, &CLSID_ContactPoint))
        return REGDB_E_CLASSNOTREG;
    object = calloc(1, sizeof(ContactPoint));
    object->vt = vt_contactpoint;
    hr = cp_qi(object, iid, out);
    if (hr != S_OK) free(object);
    return hr;
}
