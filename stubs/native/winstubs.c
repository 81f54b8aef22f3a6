/* Stand-in for the Windows DLLs (dwmapi, user32, wininet, kernel32) that ALLETRO P/Invokes, for Mono on Linux.
   Built to libwinstubs.so and copied beside the exe as libdwmapi.so, libuser32.so, libwininet.so, libkernel32.so.
   Window calls do nothing and report success; DWM reports "composition disabled"; WinINet keeps the LAN
   connection's per-connection options in memory; LoadLibrary fails, so COM registration is skipped. */
#include <stdint.h>
#include <stddef.h>
#include <stdlib.h>
#include <string.h>
#include <pthread.h>

typedef int32_t BOOL;
typedef int32_t HRESULT;
typedef uint32_t DWORD;
typedef uint16_t WCHAR;
typedef void *HWND;
typedef void *HANDLE;
#define EXPORT __attribute__((visibility("default")))
#define DWM_E_COMPOSITIONDISABLED ((HRESULT)0x80263001)

/* ---- dwmapi ---- */
EXPORT HRESULT DwmIsCompositionEnabled(BOOL *pfEnabled) { if (pfEnabled) *pfEnabled = 0; return 0; }
EXPORT HRESULT DwmExtendFrameIntoClientArea(HWND h, const void *margins) { (void)h; (void)margins; return DWM_E_COMPOSITIONDISABLED; }
EXPORT HRESULT DwmSetWindowAttribute(HWND h, DWORD attr, const void *val, DWORD size) { (void)h; (void)attr; (void)val; (void)size; return DWM_E_COMPOSITIONDISABLED; }

/* ---- user32 ---- */
EXPORT BOOL ReleaseCapture(void) { return 1; }
EXPORT intptr_t SendMessage(HWND h, DWORD m, uintptr_t w, intptr_t l) { (void)h; (void)m; (void)w; (void)l; return 0; }
EXPORT intptr_t SendMessageA(HWND h, DWORD m, uintptr_t w, intptr_t l) { return SendMessage(h, m, w, l); }
EXPORT intptr_t SendMessageW(HWND h, DWORD m, uintptr_t w, intptr_t l) { return SendMessage(h, m, w, l); }
EXPORT BOOL PostMessage(HWND h, DWORD m, uintptr_t w, intptr_t l) { (void)h; (void)m; (void)w; (void)l; return 1; }
EXPORT BOOL PostMessageA(HWND h, DWORD m, uintptr_t w, intptr_t l) { return PostMessage(h, m, w, l); }
EXPORT BOOL PostMessageW(HWND h, DWORD m, uintptr_t w, intptr_t l) { return PostMessage(h, m, w, l); }
/* No native child windows exist here: the enumeration ends without calling back. */
EXPORT BOOL EnumChildWindows(HWND parent, void *proc, intptr_t l) { (void)parent; (void)proc; (void)l; return 1; }
EXPORT int GetClassNameW(HWND h, WCHAR *name, int max) { (void)h; if (name && max > 0) name[0] = 0; return 0; }
EXPORT int GetClassNameA(HWND h, char *name, int max) { (void)h; if (name && max > 0) name[0] = 0; return 0; }
EXPORT int GetClassName(HWND h, WCHAR *name, int max) { return GetClassNameW(h, name, max); }

/* ---- kernel32 ---- */
EXPORT void *LoadLibraryW(const WCHAR *path) { (void)path; return NULL; }
EXPORT void *LoadLibraryA(const char *path) { (void)path; return NULL; }
EXPORT void *LoadLibrary(const WCHAR *path) { return LoadLibraryW(path); }
EXPORT void *GetProcAddress(void *module, const char *name) { (void)module; (void)name; return NULL; }
EXPORT BOOL FreeLibrary(void *module) { (void)module; return 0; }

/* ---- wininet (wide-character per-connection options, 64-bit layout) ---- */
#define INTERNET_OPTION_REFRESH 37
#define INTERNET_OPTION_SETTINGS_CHANGED 39
#define INTERNET_OPTION_PER_CONNECTION_OPTION 75
#define INTERNET_PER_CONN_FLAGS 1
#define INTERNET_PER_CONN_PROXY_SERVER 2
#define INTERNET_PER_CONN_PROXY_BYPASS 3
#define INTERNET_PER_CONN_AUTOCONFIG_URL 4
#define PROXY_TYPE_DIRECT 1

typedef struct { DWORD dwOption; union { DWORD dwValue; WCHAR *pszValue; uint64_t ftValue; } Value; } PER_CONN_OPTION;
typedef struct { DWORD dwSize; WCHAR *pszConnection; DWORD dwOptionCount; DWORD dwOptionError; PER_CONN_OPTION *pOptions; } PER_CONN_OPTION_LIST;

static pthread_mutex_t inet_lock = PTHREAD_MUTEX_INITIALIZER;
static DWORD conn_flags = PROXY_TYPE_DIRECT;
static WCHAR *conn_strings[5];

static WCHAR *wdup(const WCHAR *s) {
  size_t n = 0;
  WCHAR *r;
  if (!s) return NULL;
  while (s[n]) n++;
  r = malloc((n + 1) * sizeof(WCHAR));
  if (r) memcpy(r, s, (n + 1) * sizeof(WCHAR));
  return r;
}

static int is_string_option(DWORD o) { return o >= INTERNET_PER_CONN_PROXY_SERVER && o <= INTERNET_PER_CONN_AUTOCONFIG_URL; }

EXPORT BOOL InternetSetOptionW(HANDLE h, DWORD opt, void *buf, DWORD len) {
  PER_CONN_OPTION_LIST *list = buf;
  DWORD i;
  (void)h; (void)len;
  if (opt == INTERNET_OPTION_REFRESH || opt == INTERNET_OPTION_SETTINGS_CHANGED) return 1;
  if (opt != INTERNET_OPTION_PER_CONNECTION_OPTION || !list) return 0;
  pthread_mutex_lock(&inet_lock);
  for (i = 0; i < list->dwOptionCount; i++) {
    PER_CONN_OPTION *o = &list->pOptions[i];
    if (o->dwOption == INTERNET_PER_CONN_FLAGS) {
      conn_flags = o->Value.dwValue;
    } else if (is_string_option(o->dwOption)) {
      free(conn_strings[o->dwOption]);
      conn_strings[o->dwOption] = wdup(o->Value.pszValue);
    }
  }
  pthread_mutex_unlock(&inet_lock);
  return 1;
}
EXPORT BOOL InternetSetOption(HANDLE h, DWORD opt, void *buf, DWORD len) { return InternetSetOptionW(h, opt, buf, len); }

/* String values are returned as malloc'd copies. */
EXPORT BOOL InternetQueryOptionW(HANDLE h, DWORD opt, void *buf, DWORD *len) {
  PER_CONN_OPTION_LIST *list = buf;
  DWORD i;
  (void)h; (void)len;
  if (opt != INTERNET_OPTION_PER_CONNECTION_OPTION || !list) return 0;
  pthread_mutex_lock(&inet_lock);
  for (i = 0; i < list->dwOptionCount; i++) {
    PER_CONN_OPTION *o = &list->pOptions[i];
    if (o->dwOption == INTERNET_PER_CONN_FLAGS) o->Value.dwValue = conn_flags;
    else if (is_string_option(o->dwOption)) o->Value.pszValue = wdup(conn_strings[o->dwOption]);
  }
  pthread_mutex_unlock(&inet_lock);
  return 1;
}
EXPORT BOOL InternetQueryOption(HANDLE h, DWORD opt, void *buf, DWORD *len) { return InternetQueryOptionW(h, opt, buf, len); }
