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
 *   CreateBuilder  a work item builder for the category: items and parties are counted as added and
 *                removed, and Create asks the host's work service (IFrontOfficeHost.WorkService.New)
 *                for a new quotation, which it returns; it refuses to build before a login or after
 *                Cancel
 *   LoadWork     keeps the work item as the current one; false before a login or for none
 *   UseDriver    keeps the driver, its parameter and the work item; true for a work item
 *   Idle, Close  count the idle calls; closing is always allowed
 *   CreateRiskContract  a risk contract (IRiskContract, 043) keeping what the host sets on it, and
 *                its products (IRiskProduct): a person the host's party service knows (IFrontOfficeHost.
 *                PartyService.FindById) can be a product's life covered, any party it knows a contracting
 *                party or business entity; a selected product is valid with a life covered and a cover
 *                amount, and a contract calculates when it has a selected product and all of them are
 *                valid. The stand-in has no rating tables: it computes no premium (it keeps the one the
 *                host gives), and members that need the tables (ages, ratings) or hand back a SAFEARRAY
 *                (the Allowed... lists, Products: Mono 6.8 marshals an array-typed COM result, as 043
 *                declares them, as a plain C array and gives null, with or without its MS COM provider)
 *                answer E_NOTIMPL, as do the report data and ResetRules.
 * Exports used by 057 (legacy data migration): Decompress inflates a zlib stream into the buffer,
 * UpgradeHistory and OpenFinalisor have nothing to do here (no legacy history, no Finalisor window).
 */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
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
static const GUID IID_IFrontOfficeHost = {0x9F46F1B7, 0x722D, 0x417d, {0x9F, 0xD3, 0xA8, 0xCD, 0xC6, 0x28, 0x0A, 0x7A}};
static const GUID IID_IWorkItemBuilder = {0x0E88C9BA, 0x0A15, 0x4dd9, {0x99, 0xC5, 0xC8, 0xA4, 0x47, 0xB0, 0x27, 0xE7}};

/* Slots of the host's managed interfaces (IUnknown first, then the members in declared order). */
#define HOST_WORKSERVICE 10 /* IFrontOfficeHost: StatusManager, ModuleHost, ApplicationHandle, SystemPath, FundService, PartyService, IntermediaryService, WorkService */
#define WORKSERVICE_NEW 14  /* IWorkServiceInterop (no InterfaceType: IDispatch's four slots come first): Save, SaveToDisc, SaveToDisc, SaveNewWork, Email, Refresh, ExportToFinalisor, New */
#define WORKKIND_QUOTATION 0

static int guid_eq(const GUID *a, const GUID *b) { return memcmp(a, b, sizeof(GUID)) == 0; }

static uint32_t add_ref(IFACE p) { return p ? ((uint32_t (*)(IFACE))VT(p)[1])(p) : 0; }
static uint32_t release(IFACE p) { return p ? ((uint32_t (*)(IFACE))VT(p)[2])(p) : 0; }
static HRESULT query(IFACE p, const GUID *iid, IFACE *out) { return ((HRESULT (*)(IFACE, const GUID *, IFACE *))VT(p)[0])(p, iid, out); }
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
    /* The host too: risk contracts the host still holds keep the plugin, not the host, alive. */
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

static HRESULT fo_load_work(void *self, IFACE work, VARIANT_BOOL *result)
{
    Plugin *p = PLUGIN(self, 2);
    if (!p->logged_in || work == NULL) {
        *result = VFALSE;
        return S_OK;
    }
    keep(&p->work, work);
    *result = VTRUE;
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

/* ---- the work item builder ---- */

typedef struct Builder {
    void **vt;
    int refs;
    Plugin *plugin;
    IFACE category;
    int template;
    int items, parties, cancelled;
} Builder;

static HRESULT b_qi(Builder *b, const GUID *iid, IFACE *out)
{
    if (guid_eq(iid, &IID_IUnknown) || guid_eq(iid, &IID_IHYInterface) || guid_eq(iid, &IID_IWorkItemBuilder)) {
        *out = (IFACE)b;
        b->refs++;
        return S_OK;
    }
    *out = NULL;
    return E_NOINTERFACE;
}
static uint32_t b_addref(Builder *b) { return ++b->refs; }
static uint32_t b_release(Builder *b)
{
    int refs = --b->refs;
    if (refs == 0) {
        release(b->category);
        plugin_release(b->plugin);
        free(b);
    }
    return refs;
}

/* The stand-in offers no products of its own: the list of available items is empty. */
static HRESULT b_available(Builder *b, void **result) { *result = NULL; return S_OK; }
static HRESULT b_add_item(Builder *b, IFACE item, VARIANT_BOOL *result)
{
    *result = item != NULL ? VTRUE : VFALSE;
    if (item) b->items++;
    return S_OK;
}
static HRESULT b_add_party(Builder *b, IFACE party, VARIANT_BOOL *result)
{
    *result = party != NULL ? VTRUE : VFALSE;
    if (party) b->parties++;
    return S_OK;
}
static HRESULT b_remove_item(Builder *b, IFACE item, VARIANT_BOOL *result)
{
    *result = item != NULL && b->items > 0 ? VTRUE : VFALSE;
    if (*result) b->items--;
    return S_OK;
}
static HRESULT b_remove_party(Builder *b, IFACE party, VARIANT_BOOL *result)
{
    *result = party != NULL && b->parties > 0 ? VTRUE : VFALSE;
    if (*result) b->parties--;
    return S_OK;
}

/* A new quotation from the host's work service: IFrontOfficeHost.WorkService.New(Quotation). */
static HRESULT b_create(Builder *b, double start_date, IFACE *result)
{
    IFACE host = NULL, service = NULL;
    HRESULT hr;
    *result = NULL;
    if (b->cancelled || !b->plugin->logged_in || b->plugin->host == NULL)
        return E_FAIL;
    hr = query(b->plugin->host, &IID_IFrontOfficeHost, &host);
    if (hr != S_OK) return hr;
    hr = ((HRESULT (*)(IFACE, IFACE *))VT(host)[HOST_WORKSERVICE])(host, &service);
    if (hr == S_OK && service != NULL)
        hr = ((HRESULT (*)(IFACE, int32_t, IFACE *))VT(service)[WORKSERVICE_NEW])(service, WORKKIND_QUOTATION, result);
    release(service);
    release(host);
    return hr;
}
static HRESULT b_cancel(Builder *b) { b->cancelled = 1; return S_OK; }
static HRESULT b_allow_multiple_items(Builder *b, VARIANT_BOOL *result) { *result = VFALSE; return S_OK; }
static HRESULT b_allow_multiple_parties(Builder *b, VARIANT_BOOL *result) { *result = VTRUE; return S_OK; }
static HRESULT b_allow_institutions(Builder *b, VARIANT_BOOL *result) { *result = VTRUE; return S_OK; }
static HRESULT b_put_scenario(Builder *b, IFACE scenario) { return S_OK; }

static void *vt_builder[] = { b_qi, b_addref, b_release, b_available, b_add_item, b_add_party, b_remove_item, b_remove_party,
    b_create, b_cancel, b_allow_multiple_items, b_allow_multiple_parties, b_allow_institutions, b_put_scenario };

static HRESULT builder_new(Plugin *plugin, IFACE category, int template, IFACE *result)
{
    Builder *b;
    *result = NULL;
    if (!plugin->logged_in)
        return E_FAIL;
    b = calloc(1, sizeof(Builder));
    b->vt = vt_builder;
    b->refs = 1;
    b->plugin = plugin;
    plugin->refs++;
    keep(&b->category, category);
    b->template = template;
    *result = (IFACE)b;
    return S_OK;
}

/* ---- the risk contract and its products ---- */

static const GUID IID_IRiskContract = {0xAA384986, 0xD2F3, 0x4f91, {0xB2, 0x96, 0x59, 0xA5, 0x69, 0xD4, 0xEB, 0x99}};
static const GUID IID_IRiskProduct = {0xC800D4FA, 0x60D2, 0x4521, {0x9D, 0x6B, 0x49, 0x3A, 0x0C, 0x77, 0xBD, 0x3A}};
static const GUID IID_IPersonInterop = {0x5C17D864, 0x9E7D, 0x4df8, {0x9D, 0x61, 0xC6, 0x99, 0xC5, 0xFA, 0xE1, 0x3F}};

#define HOST_PARTYSERVICE 8     /* IFrontOfficeHost: see HOST_WORKSERVICE */
#define PARTYSERVICE_FINDBYID 8 /* IPartyServiceInterop (no InterfaceType): IDispatch's four slots, Save, FindById */

/* The party the host's party service knows under the id (IPartyServiceInterop.FindById), or NULL. */
static IFACE find_party(Plugin *plugin, const WCHAR *id)
{
    IFACE host = NULL, service = NULL, party = NULL;
    WCHAR *text;
    if (id == NULL || id[0] == 0 || plugin->host == NULL || query(plugin->host, &IID_IFrontOfficeHost, &host) != S_OK)
        return NULL;
    if (((HRESULT (*)(IFACE, IFACE *))VT(host)[HOST_PARTYSERVICE])(host, &service) == S_OK && service != NULL) {
        text = copy_bstr(id);
        if (((HRESULT (*)(IFACE, WCHAR *, IFACE *))VT(service)[PARTYSERVICE_FINDBYID])(service, text, &party) != S_OK)
            party = NULL;
        free_bstr(text);
    }
    release(service);
    release(host);
    return party;
}

static int is_person(IFACE party)
{
    IFACE person = NULL;
    int result = party != NULL && query(party, &IID_IPersonInterop, &person) == S_OK;
    release(person);
    return result;
}

/* Strings are kept as the host gives them, an empty one as none (an empty BSTR is a null one). */
static void keep_str(WCHAR **slot, const WCHAR *value)
{
    free_bstr(*slot);
    *slot = value != NULL && value[0] != 0 ? copy_bstr(value) : NULL;
}
static WCHAR *give_str(const WCHAR *value) { return value != NULL ? copy_bstr(value) : NULL; }

typedef struct Contract Contract;

typedef struct Product {
    void **vt;
    int refs;
    Contract *contract; /* not held: the contract holds its products */
    struct Product *parent;
    WCHAR *code, *sell_type, *license, *id, *life_covered, *message;
    WCHAR *api_type, *saci_type, *cover_term_type, *claim_payment_type, *waiting_period_type, *reason_for_cover;
    double cover_amount, saci_date;
    int32_t cover_input_term, cease_age_input, guaranteed_term, premium_frequency;
    float health_loading, cover_loading, premium;
    VARIANT_BOOL premium_increase_on_anniversary, tapered, conforming_policy, show_messages;
    int active;
} Product;

struct Contract {
    void **vt;
    int refs;
    Plugin *plugin;
    int sa;
    double date_of_entry;
    float risk_scaling, as_and_when_percentage;
    WCHAR *description, *payment_method, *stop_order_company, *commission_option, *paid_over, *business_entity;
    VARIANT_BOOL include_all_capi, show_messages;
    Product **products;
    int product_count;
    WCHAR **parties;
    int party_count;
};

static HRESULT not_implemented(void *self, ...) { return E_NOTIMPL; }

#define PROP_STR(T, pre, name, field) \
    static HRESULT pre##_get_##name(T *o, WCHAR **r) { *r = give_str(o->field); return S_OK; } \
    static HRESULT pre##_put_##name(T *o, WCHAR *v) { keep_str(&o->field, v); return S_OK; }
#define PROP_VAL(T, pre, name, type, field) \
    static HRESULT pre##_get_##name(T *o, type *r) { *r = o->field; return S_OK; } \
    static HRESULT pre##_put_##name(T *o, type v) { o->field = v; return S_OK; }

static HRESULT p_qi(Product *p, const GUID *iid, IFACE *out)
{
    if (guid_eq(iid, &IID_IUnknown) || guid_eq(iid, &IID_IHYInterface) || guid_eq(iid, &IID_IRiskProduct)) {
        *out = (IFACE)p;
        p->refs++;
        return S_OK;
    }
    *out = NULL;
    return E_NOINTERFACE;
}
static uint32_t p_addref(Product *p) { return ++p->refs; }
static uint32_t p_release(Product *p)
{
    int refs = --p->refs;
    if (refs == 0) {
        WCHAR **s[] = { &p->code, &p->sell_type, &p->license, &p->id, &p->life_covered, &p->message, &p->api_type, &p->saci_type,
            &p->cover_term_type, &p->claim_payment_type, &p->waiting_period_type, &p->reason_for_cover };
        for (size_t i = 0; i < sizeof s / sizeof *s; i++) free_bstr(*s[i]);
        if (p->parent) p_release(p->parent);
        free(p);
    }
    return refs;
}

/* A selected product is valid with a life covered and a cover amount; one not selected isn't quoted. */
static int product_valid(Product *p)
{
    const char *message = !p->active ? NULL : p->life_covered == NULL ? "No life covered is selected." : p->cover_amount <= 0 ? "No cover amount is given." : NULL;
    free_bstr(p->message);
    p->message = message ? new_bstr(message) : NULL;
    return message == NULL;
}

static HRESULT p_is_valid(Product *p, VARIANT_BOOL *r) { *r = product_valid(p) ? VTRUE : VFALSE; return S_OK; }
static HRESULT p_calculate(Product *p, VARIANT_BOOL *r) { *r = p->active && product_valid(p) ? VTRUE : VFALSE; return S_OK; }
static HRESULT p_get_messages(Product *p, WCHAR **r) { *r = give_str(p->message); return S_OK; }
static HRESULT p_put_show_messages(Product *p, VARIANT_BOOL v) { p->show_messages = v; return S_OK; }

/* Only a person the host knows can be the life covered; setting one selects the product. */
static HRESULT p_try_set_life_covered(Product *p, WCHAR *party_id, VARIANT_BOOL *r)
{
    IFACE party = p->contract ? find_party(p->contract->plugin, party_id) : NULL;
    *r = is_person(party) ? VTRUE : VFALSE;
    release(party);
    if (*r) {
        keep_str(&p->life_covered, party_id);
        p->active = 1;
    }
    return S_OK;
}
static HRESULT p_unselect_life_covered(Product *p) { keep_str(&p->life_covered, NULL); p->active = 0; return S_OK; }
static HRESULT p_get_life_covered(Product *p, WCHAR **r) { *r = give_str(p->life_covered); return S_OK; }
static HRESULT p_select(Product *p) { p->active = p->life_covered != NULL; return S_OK; }
static HRESULT p_deselect(Product *p) { p->active = 0; return S_OK; }
static HRESULT p_is_active(Product *p, VARIANT_BOOL *r) { *r = p->active ? VTRUE : VFALSE; return S_OK; }

PROP_STR(Product, p, id, id)
PROP_VAL(Product, p, cover_amount, double, cover_amount)
PROP_STR(Product, p, api_type, api_type)
PROP_STR(Product, p, saci_type, saci_type)
PROP_STR(Product, p, cover_term_type, cover_term_type)
PROP_VAL(Product, p, cover_input_term, int32_t, cover_input_term)
PROP_VAL(Product, p, cease_age_input, int32_t, cease_age_input)
PROP_VAL(Product, p, guaranteed_term, int32_t, guaranteed_term)
PROP_VAL(Product, p, health_loading, float, health_loading)
PROP_VAL(Product, p, cover_loading, float, cover_loading)
PROP_VAL(Product, p, premium_increase_on_anniversary, VARIANT_BOOL, premium_increase_on_anniversary)
PROP_VAL(Product, p, premium_frequency, int32_t, premium_frequency)
PROP_STR(Product, p, claim_payment_type, claim_payment_type)
PROP_STR(Product, p, waiting_period_type, waiting_period_type)
PROP_VAL(Product, p, premium, float, premium)
PROP_VAL(Product, p, tapered, VARIANT_BOOL, tapered)
PROP_STR(Product, p, reason_for_cover, reason_for_cover)
PROP_VAL(Product, p, conforming_policy, VARIANT_BOOL, conforming_policy)
PROP_VAL(Product, p, saci_date, double, saci_date)

/* IRiskProduct (043) in declared order; NI: needs the rating tables, or a SAFEARRAY. */
#define NI ((void *)not_implemented)
static void *vt_product[] = { p_qi, p_addref, p_release,
    NI /* ResetRules */, p_get_id, p_put_id, p_get_messages, p_put_show_messages, p_calculate, p_is_valid,
    p_try_set_life_covered, p_unselect_life_covered, p_get_cover_amount, p_put_cover_amount, p_get_api_type, p_put_api_type,
    p_get_saci_type, p_put_saci_type, p_get_cover_term_type, p_put_cover_term_type, p_get_life_covered,
    p_get_cover_input_term, p_put_cover_input_term, p_get_cease_age_input, p_put_cease_age_input,
    NI /* GetMaxCeaseAge */, NI /* GetMinCeaseAge */, NI /* GetIsValidIRPRating */, p_get_guaranteed_term, p_put_guaranteed_term,
    NI /* AgeProfiledAllowed */, NI /* IRPRating */, p_get_health_loading, p_put_health_loading, p_get_cover_loading, p_put_cover_loading,
    p_get_premium_increase_on_anniversary, p_put_premium_increase_on_anniversary, p_get_premium_frequency, p_put_premium_frequency,
    p_get_claim_payment_type, p_put_claim_payment_type, p_get_waiting_period_type, p_put_waiting_period_type,
    p_get_premium, p_put_premium, NI /* TaperedCoverAllowed */, p_get_tapered, p_put_tapered,
    p_get_reason_for_cover, p_put_reason_for_cover, p_get_conforming_policy, p_put_conforming_policy,
    NI /* AggressiveAgeProfiledAllowed */, NI /* This */, p_deselect, p_select, p_get_saci_date, p_put_saci_date, p_is_active,
    NI, NI, NI, NI, NI, NI, NI /* the Allowed... lists */, NI /* IRPRatingRelationship */, NI /* DelphiAgeNext */, NI /* Min_AgeProfiled_Age */ };

static HRESULT product_new(Contract *c, const WCHAR *code, const WCHAR *sell_type, const WCHAR *license, Product *parent, IFACE *result)
{
    Product *p;
    *result = NULL;
    if (code == NULL || code[0] == 0)
        return E_INVALIDARG;
    p = calloc(1, sizeof(Product));
    p->vt = vt_product;
    p->refs = 2; /* the caller's and the contract's */
    p->contract = c;
    keep_str(&p->code, code); keep_str(&p->sell_type, sell_type); keep_str(&p->license, license);
    if (parent) { p->parent = parent; parent->refs++; }
    c->products = realloc(c->products, (c->product_count + 1) * sizeof(Product *));
    c->products[c->product_count++] = p;
    *result = (IFACE)p;
    return S_OK;
}

static HRESULT c_qi_contract(Contract *c, const GUID *iid, IFACE *out)
{
    if (guid_eq(iid, &IID_IUnknown) || guid_eq(iid, &IID_IHYInterface) || guid_eq(iid, &IID_IRiskContract)) {
        *out = (IFACE)c;
        c->refs++;
        return S_OK;
    }
    *out = NULL;
    return E_NOINTERFACE;
}
static uint32_t c_addref(Contract *c) { return ++c->refs; }
static uint32_t c_release(Contract *c)
{
    int refs = --c->refs;
    if (refs == 0) {
        for (int i = 0; i < c->product_count; i++) { c->products[i]->contract = NULL; p_release(c->products[i]); }
        for (int i = 0; i < c->party_count; i++) free_bstr(c->parties[i]);
        free(c->products); free(c->parties);
        free_bstr(c->description); free_bstr(c->payment_method); free_bstr(c->stop_order_company);
        free_bstr(c->commission_option); free_bstr(c->paid_over); free_bstr(c->business_entity);
        plugin_release(c->plugin);
        free(c);
    }
    return refs;
}

/* The Finalisor session is taken as given: the stand-in has no quote of its own to write into it. */
static HRESULT c_export(Contract *c, IFACE session, VARIANT_BOOL *r)
{
    IFACE unknown = NULL;
    *r = session != NULL && query(session, &IID_IUnknown, &unknown) == S_OK ? VTRUE : VFALSE;
    release(unknown);
    return S_OK;
}

static HRESULT c_is_valid(Contract *c, VARIANT_BOOL *r)
{
    int valid = 1;
    for (int i = 0; i < c->product_count; i++) valid &= product_valid(c->products[i]);
    *r = valid ? VTRUE : VFALSE;
    return S_OK;
}

/* Calculates when there is a selected product and every selected product is valid. */
static HRESULT c_calculate(Contract *c, VARIANT_BOOL *r)
{
    int selected = 0, valid = 1;
    for (int i = 0; i < c->product_count; i++) {
        selected |= c->products[i]->active;
        valid &= product_valid(c->products[i]);
    }
    *r = selected && valid ? VTRUE : VFALSE;
    return S_OK;
}

static HRESULT c_create_product(Contract *c, WCHAR *code, WCHAR *sell_type, WCHAR *license, IFACE *result)
{
    return product_new(c, code, sell_type, license, NULL, result);
}

/* An accelerator hangs off one of this contract's products. */
static HRESULT c_create_accelerator(Contract *c, WCHAR *code, WCHAR *sell_type, WCHAR *license, IFACE parent, IFACE *result)
{
    for (int i = 0; i < c->product_count; i++)
        if ((IFACE)c->products[i] == parent)
            return product_new(c, code, sell_type, license, c->products[i], result);
    *result = NULL;
    return E_INVALIDARG;
}

static int party_index(Contract *c, const WCHAR *id)
{
    for (int i = 0; i < c->party_count; i++) {
        int k = 0;
        while (id[k] && c->parties[i][k] == id[k]) k++;
        if (id[k] == 0 && c->parties[i][k] == 0) return i;
    }
    return -1;
}

/* Any party the host knows can contract or be the business entity. */
static HRESULT c_try_set_contracting_party(Contract *c, WCHAR *party_id, VARIANT_BOOL *r)
{
    IFACE party = find_party(c->plugin, party_id);
    *r = party != NULL ? VTRUE : VFALSE;
    release(party);
    if (*r && party_index(c, party_id) < 0) {
        c->parties = realloc(c->parties, (c->party_count + 1) * sizeof(WCHAR *));
        c->parties[c->party_count++] = copy_bstr(party_id);
    }
    return S_OK;
}
static HRESULT c_try_set_business_entity(Contract *c, WCHAR *party_id, VARIANT_BOOL *r)
{
    IFACE party = find_party(c->plugin, party_id);
    *r = party != NULL ? VTRUE : VFALSE;
    release(party);
    if (*r) keep_str(&c->business_entity, party_id);
    return S_OK;
}
static HRESULT c_deselect_contracting_party(Contract *c, WCHAR *party_id)
{
    int i = party_id ? party_index(c, party_id) : -1;
    if (i >= 0) {
        free_bstr(c->parties[i]);
        c->parties[i] = c->parties[--c->party_count];
    }
    return S_OK;
}

/* What isn't paid as and when is paid upfront. */
static HRESULT c_get_upfront_percentage(Contract *c, float *r) { *r = 100 - c->as_and_when_percentage; return S_OK; }
static HRESULT c_put_description(Contract *c, WCHAR *v) { keep_str(&c->description, v); return S_OK; }
static HRESULT c_put_show_messages(Contract *c, VARIANT_BOOL v) { c->show_messages = v; return S_OK; }

PROP_VAL(Contract, c, date_of_entry, double, date_of_entry)
PROP_VAL(Contract, c, risk_scaling, float, risk_scaling)
PROP_STR(Contract, c, payment_method, payment_method)
PROP_STR(Contract, c, stop_order_company, stop_order_company)
PROP_STR(Contract, c, commission_option, commission_option)
PROP_STR(Contract, c, paid_over, paid_over)
PROP_VAL(Contract, c, as_and_when_percentage, float, as_and_when_percentage)
PROP_VAL(Contract, c, include_all_capi, VARIANT_BOOL, include_all_capi)

/* IRiskContract (043) in declared order. */
static void *vt_contract[] = { c_qi_contract, c_addref, c_release,
    c_export, c_get_date_of_entry, c_put_date_of_entry, c_is_valid, c_calculate, c_create_product, c_create_accelerator,
    NI /* Products */, c_get_risk_scaling, c_put_risk_scaling, c_put_description, NI /* GetReportData */,
    c_try_set_contracting_party, c_try_set_business_entity, c_get_payment_method, c_put_payment_method,
    c_get_stop_order_company, c_put_stop_order_company, NI /* AllowedPaymentMethodTypes */, c_put_show_messages,
    c_deselect_contracting_party, c_get_commission_option, c_put_commission_option, c_get_paid_over, c_put_paid_over,
    c_get_upfront_percentage, c_get_as_and_when_percentage, c_put_as_and_when_percentage, c_get_include_all_capi, c_put_include_all_capi };

static HRESULT contract_new(Plugin *plugin, int sa, IFACE *result)
{
    Contract *c;
    *result = NULL;
    if (!plugin->logged_in)
        return E_FAIL;
    c = calloc(1, sizeof(Contract));
    c->vt = vt_contract;
    c->refs = 1;
    c->plugin = plugin;
    plugin->refs++;
    c->sa = sa;
    c->date_of_entry = (double)(time(NULL) / 86400) + 25569; /* today (UTC), as an OLE DATE: a new contract enters today */
    *result = (IFACE)c;
    return S_OK;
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
