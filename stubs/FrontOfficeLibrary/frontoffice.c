/*
 * Stand-in for FrontOfficeLibrary.dll, the program's native front-office engine, which can't be had.
 * It is a Hydra module (064 BranoMex.Hydra): HYGetCrossPlatformModule hands out a module object whose
 * one plugin, "FrontOfficePlugin", is a non-visual plugin answering IFrontOfficePlugin (022). The
 * objects are COM-style, as 064's IHYCrossPlatformInterface.cs sets out: each interface an IUnknown
 * vtable followed by its own members in declared order, every member returning an HRESULT with the
 * managed result as the last argument, strings as BSTRs, bools as VARIANT_BOOLs.
 *
 * What the plugin does, plainly, from what the host gives it:
 *   Login        keeps the intermediary, user mode, submit method and admin flag; true for an
 *                intermediary, false for none
 *   CreateBuilder  after a login, a work item builder for the category (IWorkItemBuilderInterop, 050) from
 *                the managed part of the stand-in (Risk/WorkItemBuilder.cs: see managed_new): it offers the
 *                items its data file lists for the category, and Create asks the host's work service
 *                (IFrontOfficeHost.WorkService.New) for a new quotation holding those chosen
 *   LoadWork     keeps the work item as the current one and shows a quote the builder made again
 *                (Risk/WorkItemBuilder.cs); false before a login or for none
 *   UseDriver    keeps the driver, its parameter and the work item; true for a work item
 *   Idle, Close  count the idle calls; closing is always allowed
 *   CreateRiskContract  after a login, a risk contract (IRiskContract, 043) from the managed part of the
 *                stand-in (Risk/, FrontOfficeLibrary.Risk.dll: see managed_new), which keeps its products and
 *                answers the lists they offer from its own data file; it has no rating tables and rates no premium.
 * Exports used by 057 (legacy data migration): Decompress inflates a zlib stream into the buffer,
 * UpgradeHistory and OpenFinalisor have nothing to do here (no legacy history, no Finalisor window).
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <zlib.h>

typedef int32_t HRESULT;
typedef uint16_t WCHAR;
typedef int16_t VARIANT_BOOL;
typedef struct { uint32_t d1; uint16_t d2, d3; uint8_t d4[8]; } GUID;
typedef void **IFACE; /* a COM interface pointer: a pointer to a vtable pointer */
#define VT(p) (*(void ***)(p))

#define S_OK 0
#define E_NOINTERFACE ((HRESULT)0x80004002)
#define E_NOTIMPL ((HRESULT)0x80004001)
#define E_FAIL ((HRESULT)0x80004005)
#define E_INVALIDARG ((HRESULT)0x80070057)
#define VTRUE ((VARIANT_BOOL)-1)
#define VFALSE ((VARIANT_BOOL)0)
#define EXPORT __attribute__((visibility("default")))

static const GUID IID_IUnknown = {0x00000000, 0x0000, 0x0000, {0xC0, 0, 0, 0, 0, 0, 0, 0x46}};
static const GUID IID_IHYInterface = {0xA1920695, 0x4E6D, 0x4338, {0xB0, 0x37, 0xBF, 0x1B, 0xF0, 0xDB, 0x51, 0x3A}};
static const GUID IID_IHYModule = {0x3D9C613E, 0x98A0, 0x4206, {0x8F, 0x54, 0x6B, 0x4C, 0xCA, 0x71, 0x6C, 0xC8}};
static const GUID IID_IHYModuleController = {0x51E5D33A, 0xC73D, 0x4ECD, {0x80, 0xE5, 0x5A, 0x82, 0x3A, 0x6E, 0x79, 0x6A}};
static const GUID IID_IHYPluginDescriptor = {0x03290ED7, 0x1D43, 0x4CE6, {0xB9, 0x51, 0xB2, 0x96, 0x85, 0xFF, 0x86, 0x08}};
static const GUID IID_IHYPlugin = {0xC4D83E26, 0x92CB, 0x46E5, {0xBB, 0x39, 0xC5, 0xF5, 0x85, 0xB8, 0x58, 0x75}};
static const GUID IID_IHYNonVisualPlugin = {0xB9A0CAD5, 0x066E, 0x441C, {0xBC, 0xCA, 0x78, 0x9C, 0x62, 0xC7, 0x41, 0x57}};
static const GUID IID_IFrontOfficePlugin = {0xdd66ab62, 0x21b0, 0x4b66, {0x94, 0x3a, 0xf8, 0x1f, 0x01, 0xa0, 0x63, 0xd7}};

static int guid_eq(const GUID *a, const GUID *b) { return memcmp(a, b, sizeof(GUID)) == 0; }

static uint32_t add_ref(IFACE p) { return p ? ((uint32_t (*)(IFACE))VT(p)[1])(p) : 0; }
static uint32_t release(IFACE p) { return p ? ((uint32_t (*)(IFACE))VT(p)[2])(p) : 0; }
static void keep(IFACE *slot, IFACE value) { add_ref(value); release(*slot); *slot = value; }

/* A BSTR as the runtime allocates it: the byte length in the four bytes before the text. */
static WCHAR *new_bstr(const char *text)
{
    size_t n = strlen(text);
    char *block = malloc(4 + 2 * n + 2);
    WCHAR *s = (WCHAR *)(block + 4);
    *(uint32_t *)block = (uint32_t)(2 * n);
    for (size_t i = 0; i <= n; i++)
        s[i] = (unsigned char)text[i];
    return s;
}

static WCHAR *copy_bstr(const WCHAR *s)
{
    size_t n = 0;
    while (s && s[n]) n++;
    char *block = malloc(4 + 2 * n + 2);
    *(uint32_t *)block = (uint32_t)(2 * n);
    memcpy(block + 4, s ? s : (const WCHAR *)L"", 2 * n);
    ((WCHAR *)(block + 4))[n] = 0;
    return (WCHAR *)(block + 4);
}

static void free_bstr(WCHAR *s) { if (s) free((char *)s - 4); }

static int bstr_equals(const WCHAR *s, const char *text)
{
    while (*text && s && *s == (unsigned char)*text) { s++; text++; }
    return *text == 0 && s && *s == 0;
}

/* ---- the plugin ---- */

typedef struct Plugin {
    void **vt_plugin;   /* IHYCrossPlatformPlugin (and IUnknown, IHYCrossPlatformInterface) */
    void **vt_nonvisual; /* IHYCrossPlatformNonVisualPlugin */
    void **vt_frontoffice; /* IFrontOfficePlugin */
    int refs;
    IFACE host;
    int started;
    int logged_in;
    IFACE intermediary;
    int16_t user_mode, submit_method;
    int admin_mode;
    IFACE work;
    WCHAR *driver, *driver_parameter;
    IFACE driver_work;
    long idle_calls;
} Plugin;

#define PLUGIN(p, slot) ((Plugin *)((char *)(p) - (slot) * sizeof(void *)))

static void plugin_free(Plugin *p)
{
    release(p->host); release(p->intermediary); release(p->work); release(p->driver_work);
    free_bstr(p->driver); free_bstr(p->driver_parameter);
    free(p);
}

static HRESULT plugin_query(Plugin *p, const GUID *iid, IFACE *out)
{
    if (guid_eq(iid, &IID_IUnknown) || guid_eq(iid, &IID_IHYInterface) || guid_eq(iid, &IID_IHYPlugin))
        *out = (IFACE)&p->vt_plugin;
    else if (guid_eq(iid, &IID_IHYNonVisualPlugin))
        *out = (IFACE)&p->vt_nonvisual;
    else if (guid_eq(iid, &IID_IFrontOfficePlugin))
        *out = (IFACE)&p->vt_frontoffice;
    else {
        *out = NULL;
        return E_NOINTERFACE;
    }
    p->refs++;
    return S_OK;
}

static uint32_t plugin_release(Plugin *p)
{
    int refs = --p->refs;
    if (refs == 0) plugin_free(p);
    return refs;
}

#define UNKNOWN_PART(name, slot) \
    static HRESULT name##_qi(void *self, const GUID *iid, IFACE *out) { return plugin_query(PLUGIN(self, slot), iid, out); } \
    static uint32_t name##_addref(void *self) { return ++PLUGIN(self, slot)->refs; } \
    static uint32_t name##_release(void *self) { return plugin_release(PLUGIN(self, slot)); }

UNKNOWN_PART(pl, 0)
UNKNOWN_PART(nv, 1)
UNKNOWN_PART(fo, 2)

static HRESULT pl_put_host(void *self, IFACE host) { keep(&PLUGIN(self, 0)->host, host); return S_OK; }
static void *vt_plugin[] = { pl_qi, pl_addref, pl_release, pl_put_host };

static HRESULT nv_start(void *self) { PLUGIN(self, 1)->started = 1; return S_OK; }
static HRESULT nv_stop(void *self)
{
    Plugin *p = PLUGIN(self, 1);
    p->started = 0;
    p->logged_in = 0;
    /* The host too: a stopped plugin holds nothing of the host's. */
    keep(&p->intermediary, NULL); keep(&p->work, NULL); keep(&p->driver_work, NULL); keep(&p->host, NULL);
    return S_OK;
}
static void *vt_nonvisual[] = { nv_qi, nv_addref, nv_release, nv_start, nv_stop };

static HRESULT fo_idle(void *self) { PLUGIN(self, 2)->idle_calls++; return S_OK; }
static HRESULT fo_close(void *self, VARIANT_BOOL *result) { *result = VTRUE; return S_OK; }

static HRESULT fo_login(void *self, IFACE intermediary, int16_t user_mode, int16_t submit_method, int32_t admin_mode, VARIANT_BOOL *result)
{
    Plugin *p = PLUGIN(self, 2);
    keep(&p->intermediary, intermediary);
    p->user_mode = user_mode;
    p->submit_method = submit_method;
    p->admin_mode = (int16_t)admin_mode != 0;
    p->logged_in = intermediary != NULL;
    *result = p->logged_in ? VTRUE : VFALSE;
    return S_OK;
}

static HRESULT work_load(Plugin *plugin, IFACE work);

static HRESULT fo_load_work(void *self, IFACE work, VARIANT_BOOL *result)
{
    Plugin *p = PLUGIN(self, 2);
    if (!p->logged_in || work == NULL) {
        *result = VFALSE;
        return S_OK;
    }
    keep(&p->work, work);
    *result = work_load(p, work) == S_OK ? VTRUE : VFALSE;
    return S_OK;
}

static HRESULT builder_new(Plugin *plugin, IFACE category, int template, IFACE *result);

static HRESULT fo_create_builder(void *self, IFACE category, int32_t template, IFACE *result)
{
    return builder_new(PLUGIN(self, 2), category, (int16_t)template != 0, result);
}

static HRESULT fo_use_driver(void *self, WCHAR *driver, WCHAR *parameter, IFACE work, VARIANT_BOOL *result)
{
    Plugin *p = PLUGIN(self, 2);
    free_bstr(p->driver); free_bstr(p->driver_parameter);
    p->driver = copy_bstr(driver);
    p->driver_parameter = copy_bstr(parameter);
    keep(&p->driver_work, work);
    *result = work != NULL ? VTRUE : VFALSE;
    return S_OK;
}

static HRESULT contract_new(Plugin *plugin, int sa, IFACE *result);

static HRESULT fo_create_risk_contract(void *self, int32_t sa, IFACE *result)
{
    return contract_new(PLUGIN(self, 2), (int16_t)sa != 0, result);
}

static void *vt_frontoffice[] = { fo_qi, fo_addref, fo_release, fo_idle, fo_close, fo_login, fo_load_work, fo_create_builder, fo_use_driver, fo_create_risk_contract };

/* ---- the managed part: work item builders and risk contracts ---- */

/* The work item builders, risk contracts and their products are managed (Risk/, FrontOfficeLibrary.Risk.dll beside
   this library): made here by FrontOfficeLibrary.WorkItemBuilder.New(host, category, intermediary) and
   FrontOfficeLibrary.RiskContract.New(host, sa) through the embedding API of the Mono runtime this library runs in,
   found in the running process. New returns the object's COM wrapper, which Mono gives the program back as the
   managed object, so its lists (a builder's available items, a contract's Products and Allowed... members) reach the
   program as the arrays they are: Mono 6.8 gives null for an array-typed COM result from native code, as 050 and
   043 declare them. */
typedef void *(*mono_get)(void);
typedef void *(*mono_open)(void *, const char *);
typedef void *(*mono_of)(void *);
typedef void *(*mono_class)(void *, const char *, const char *);
typedef void *(*mono_method)(void *, const char *, int);
typedef void *(*mono_invoke)(void *, void *, void **, void **);

static HRESULT managed_new(Plugin *plugin, const char *class_name, const char *method_name, void **args, int count, IFACE *result)
{
    static const char assembly_name[] = "FrontOfficeLibrary.Risk.dll";
    mono_get domain_get = (mono_get)dlsym(RTLD_DEFAULT, "mono_domain_get");
    mono_open assembly_open = (mono_open)dlsym(RTLD_DEFAULT, "mono_domain_assembly_open");
    mono_of assembly_image = (mono_of)dlsym(RTLD_DEFAULT, "mono_assembly_get_image");
    mono_class class_from_name = (mono_class)dlsym(RTLD_DEFAULT, "mono_class_from_name");
    mono_method method_from_name = (mono_method)dlsym(RTLD_DEFAULT, "mono_class_get_method_from_name");
    mono_invoke runtime_invoke = (mono_invoke)dlsym(RTLD_DEFAULT, "mono_runtime_invoke");
    mono_of object_unbox = (mono_of)dlsym(RTLD_DEFAULT, "mono_object_unbox");
    Dl_info self;
    char *path, *slash;
    void *assembly = NULL, *klass = NULL, *method = NULL, *boxed = NULL, *exception = NULL;
    *result = NULL;
    if (!plugin->logged_in || plugin->host == NULL)
        return E_FAIL;
    if (!domain_get || !assembly_open || !assembly_image || !class_from_name || !method_from_name || !runtime_invoke || !object_unbox
        || !dladdr((void *)managed_new, &self) || self.dli_fname == NULL)
        return E_FAIL;
    path = malloc(strlen(self.dli_fname) + sizeof assembly_name + 1);
    strcpy(path, self.dli_fname);
    slash = strrchr(path, '/');
    strcpy(slash ? slash + 1 : path, assembly_name);
    assembly = assembly_open(domain_get(), path);
    free(path);
    if (assembly) klass = class_from_name(assembly_image(assembly), "FrontOfficeLibrary", class_name);
    if (klass) method = method_from_name(klass, method_name, count);
    if (method) boxed = runtime_invoke(method, NULL, args, &exception);
    if (boxed == NULL || exception != NULL)
        return E_FAIL;
    *result = *(IFACE *)object_unbox(boxed);
    return *result ? S_OK : E_FAIL;
}

/* A builder of the category for the intermediary logged in: it offers the category's items and builds a quotation
   of those chosen. It refuses to build before a login or after Cancel. */
static HRESULT builder_new(Plugin *plugin, IFACE category, int template, IFACE *result)
{
    void *args[3] = { &plugin->host, &category, &plugin->intermediary };
    (void)template;
    return managed_new(plugin, "WorkItemBuilder", "New", args, 3, result);
}

/* A saved quote the engine built is shown again (WorkItemBuilder.Load). */
static HRESULT work_load(Plugin *plugin, IFACE work)
{
    IFACE shown;
    void *args[2] = { &plugin->host, &work };
    return managed_new(plugin, "WorkItemBuilder", "Load", args, 2, &shown);
}

static HRESULT contract_new(Plugin *plugin, int sa, IFACE *result)
{
    int32_t sa_flag = sa;
    void *args[2] = { &plugin->host, &sa_flag };
    return managed_new(plugin, "RiskContract", "New", args, 2, result);
}

/* ---- the plugin descriptor, the module controller and the module ---- */

typedef struct { void **vt; } Static;

static HRESULT static_qi(Static *self, const GUID *iid, const GUID *own, IFACE *out)
{
    if (guid_eq(iid, &IID_IUnknown) || guid_eq(iid, &IID_IHYInterface) || guid_eq(iid, own)) {
        *out = (IFACE)self;
        return S_OK;
    }
    *out = NULL;
    return E_NOINTERFACE;
}
static uint32_t static_addref(Static *self) { return 2; }
static uint32_t static_release(Static *self) { return 1; }

static HRESULT d_qi(Static *self, const GUID *iid, IFACE *out) { return static_qi(self, iid, &IID_IHYPluginDescriptor, out); }
static HRESULT d_name(Static *self, WCHAR **result) { *result = new_bstr("FrontOfficePlugin"); return S_OK; }
static HRESULT d_user_data(Static *self, WCHAR **result) { *result = new_bstr(""); return S_OK; }
static HRESULT d_check_interface(Static *self, GUID *iid, VARIANT_BOOL *result)
{
    *result = guid_eq(iid, &IID_IHYPlugin) || guid_eq(iid, &IID_IHYNonVisualPlugin) || guid_eq(iid, &IID_IFrontOfficePlugin) ? VTRUE : VFALSE;
    return S_OK;
}
static HRESULT d_check_type(Static *self, WCHAR *type, VARIANT_BOOL *result)
{
    *result = bstr_equals(type, "NonVisual") ? VTRUE : VFALSE;
    return S_OK;
}
static void *vt_descriptor[] = { d_qi, static_addref, static_release, d_name, d_user_data, d_check_interface, d_check_type };
static Static descriptor = { vt_descriptor };

static IFACE module_host;
static HRESULT c_qi(Static *self, const GUID *iid, IFACE *out) { return static_qi(self, iid, &IID_IHYModuleController, out); }
static HRESULT c_put_host(Static *self, IFACE host) { keep(&module_host, host); return S_OK; }
static void *vt_controller[] = { c_qi, static_addref, static_release, c_put_host };
static Static controller = { vt_controller };

static HRESULT m_qi(Static *self, const GUID *iid, IFACE *out) { return static_qi(self, iid, &IID_IHYModule, out); }
static HRESULT m_controller(Static *self, IFACE *result) { *result = (IFACE)&controller; return S_OK; }
static HRESULT m_plugin_count(Static *self, int32_t *result) { *result = 1; return S_OK; }
static HRESULT m_plugin(Static *self, int32_t index, IFACE *result)
{
    *result = index == 0 ? (IFACE)&descriptor : NULL;
    return index == 0 ? S_OK : E_FAIL;
}
static HRESULT m_create_instance(Static *self, WCHAR *name, IFACE *result)
{
    Plugin *p;
    *result = NULL;
    if (!bstr_equals(name, "FrontOfficePlugin"))
        return E_FAIL;
    p = calloc(1, sizeof(Plugin));
    p->vt_plugin = vt_plugin;
    p->vt_nonvisual = vt_nonvisual;
    p->vt_frontoffice = vt_frontoffice;
    p->refs = 1;
    keep(&p->host, module_host);
    *result = (IFACE)&p->vt_plugin;
    return S_OK;
}
static void *vt_module[] = { m_qi, static_addref, static_release, m_controller, m_plugin_count, m_plugin, m_create_instance };
static Static module = { vt_module };

EXPORT void HYGetCrossPlatformModule(IFACE *result) { *result = (IFACE)&module; }

/* ---- exports for the legacy data migration (057) ---- */

/* Inflates the zlib stream read from data (an IStream) into buffer, a char buffer of the
   StringBuilder's capacity; an unreadable or corrupt stream leaves the buffer empty. */
EXPORT void Decompress(IFACE data, char *buffer)
{
    enum { CAPACITY = 1024 * 1024 * 8 };
    unsigned char chunk[65536];
    uint32_t got = 0;
    z_stream z;
    int status = Z_OK;
    buffer[0] = 0;
    memset(&z, 0, sizeof z);
    if (data == NULL || inflateInit(&z) != Z_OK)
        return;
    z.next_out = (unsigned char *)buffer;
    z.avail_out = CAPACITY - 1;
    /* ISequentialStream::Read(pv, cb, pcbRead) is the first member after IUnknown. */
    while (status == Z_OK && ((HRESULT (*)(IFACE, void *, uint32_t, uint32_t *))VT(data)[3])(data, chunk, sizeof chunk, &got) >= 0 && got > 0) {
        z.next_in = chunk;
        z.avail_in = got;
        status = inflate(&z, Z_NO_FLUSH);
    }
    buffer[status == Z_STREAM_END ? z.total_out : 0] = 0;
    inflateEnd(&z);
}

EXPORT void UpgradeHistory(void)
{
}

EXPORT void OpenFinalisor(IFACE submission, IFACE intermediary, int16_t user_mode)
{
}
