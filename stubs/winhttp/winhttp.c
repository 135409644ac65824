/*
 * winhttp.c - stand-in for the Windows winhttp.dll function
 * WinHttpGetIEProxyConfigForCurrentUser, so that NorleVio can run under Mono on
 * Linux (see src/Helpers/ProxyHelper.cs).
 *
 * Build: gcc -shared -fPIC -O2 -Wall -o libnorlevio_winhttp.so stubs/winhttp/winhttp.c
 * Mono maps "winhttp.dll" to it through a <dllmap> in the exe's .config.
 *
 * Linux has no "IE settings", so the proxy comes from the environment:
 * https_proxy / HTTPS_PROXY, else http_proxy / HTTP_PROXY, given as a URL
 * ("http://user:pw@host:port/") and reported as "host:port" in Proxy (port 80,
 * or 443 for https://, when the URL has none). no_proxy / NO_PROXY goes to
 * ProxyBypass with ',' turned into ';' (the WinHTTP separator). No proxy set:
 * Proxy is NULL. AutoDetect is FALSE, AutoConfigUrl NULL. Always returns TRUE.
 * Strings are UTF-16 allocated with malloc: Mono's marshaller frees them with
 * g_free (= free) after copying them into the managed struct.
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

typedef uint16_t WCHAR;

typedef struct {
    int AutoDetect;        /* BOOL */
    WCHAR *AutoConfigUrl;
    WCHAR *Proxy;
    WCHAR *ProxyBypass;
} WINHTTP_CURRENT_USER_IE_PROXY_CONFIG;

/* Copies n bytes (ASCII expected in proxy settings; other bytes taken as Latin-1). */
static WCHAR *to_wide(const char *s, size_t n)
{
    WCHAR *w = malloc((n + 1) * sizeof(WCHAR));
    size_t i;
    if (!w)
        return NULL;
    for (i = 0; i < n; i++)
        w[i] = (unsigned char)s[i];
    w[n] = 0;
    return w;
}

static const char *env2(const char *lower, const char *upper)
{
    const char *v = getenv(lower);
    if (!v || !*v)
        v = getenv(upper);
    return v && *v ? v : NULL;
}

/* "scheme://user:pw@host:port/path" -> "host:port" (UTF-16, malloc'd) */
static WCHAR *proxy_host_port(const char *url)
{
    const char *p = url, *s = strstr(url, "://"), *end, *at, *colon;
    const char *port = "80";
    char buf[512];
    size_t n;

    if (s) {
        if ((size_t)(s - url) == 5 && strncasecmp(url, "https", 5) == 0)
            port = "443";
        p = s + 3;
    }
    end = p + strcspn(p, "/?#");
    for (at = end; at > p && at[-1] != '@'; at--)
        ;
    p = at;                                  /* skip user:password@ */
    colon = memchr(p, ']', (size_t)(end - p)); /* [ipv6]:port */
    colon = memchr(colon ? colon : p, ':', (size_t)(end - (colon ? colon : p)));
    if (colon && colon + 1 < end)
        n = (size_t)(end - p);
    else {
        if (colon)
            end = colon;
        n = (size_t)snprintf(buf, sizeof buf, "%.*s:%s", (int)(end - p), p, port);
        return n < sizeof buf ? to_wide(buf, n) : NULL;
    }
    return to_wide(p, n);
}

int WinHttpGetIEProxyConfigForCurrentUser(WINHTTP_CURRENT_USER_IE_PROXY_CONFIG *cfg)
{
    const char *proxy, *bypass;
    if (!cfg)
        return 0;
    cfg->AutoDetect = 0;
    cfg->AutoConfigUrl = NULL;
    cfg->Proxy = NULL;
    cfg->ProxyBypass = NULL;

    proxy = env2("https_proxy", "HTTPS_PROXY");
    if (!proxy)
        proxy = env2("http_proxy", "HTTP_PROXY");
    if (proxy)
        cfg->Proxy = proxy_host_port(proxy);

    bypass = env2("no_proxy", "NO_PROXY");
    if (bypass) {
        size_t i;
        cfg->ProxyBypass = to_wide(bypass, strlen(bypass));
        for (i = 0; cfg->ProxyBypass && cfg->ProxyBypass[i]; i++)
            if (cfg->ProxyBypass[i] == ',')
                cfg->ProxyBypass[i] = ';';
    }
    return 1;
}
