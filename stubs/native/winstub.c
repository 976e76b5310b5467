/* Stand-in for the Windows host API (user32 / kernel32 entry points the program calls), for Mono on Linux.
 * MivofenMini.exe.config maps user32.dll and kernel32.dll to libMivofenWinStub.so (dllmap, os="!windows").
 * Nothing draws these menus: the program reaches its added items through WM_SYSCOMMAND. */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

#define MFT_SEPARATOR 0x800
#define MIIM_ID 0x2
#define MAX_ITEMS 32

/* Layout of the Windows MENUITEMINFO, natural alignment (LPTStr is a UTF-8 char* under Mono). */
typedef struct {
    uint32_t cbSize, fMask, fType, fState, wID;
    void *hSubMenu, *hbmpChecked, *hbmpUnchecked, *dwItemData;
    char *dwTypeData;
    uint32_t cch;
    void *hbmpItem;
} MENUITEMINFO;

/* A window's system menu: the item ids in order (separators are 0, as on Windows). */
typedef struct Menu {
    void *hWnd;
    int count;
    uint32_t ids[MAX_ITEMS];
    struct Menu *next;
} Menu;

static Menu *menus;
/* SC_RESTORE, SC_MOVE, SC_SIZE, SC_MINIMIZE, SC_MAXIMIZE, separator, SC_CLOSE */
static const uint32_t standard_ids[] = { 0xF120, 0xF010, 0xF000, 0xF020, 0xF030, 0, 0xF060 };

static void reset(Menu *m)
{
    m->count = sizeof standard_ids / sizeof standard_ids[0];
    memcpy(m->ids, standard_ids, sizeof standard_ids);
}

static Menu *find(void *hMenu)
{
    for (Menu *m = menus; m; m = m->next)
        if (m == hMenu) return m;
    return NULL;
}

/* The window's system menu (made on first use); revert restores the standard items and returns NULL. */
void *GetSystemMenu(void *hWnd, int bRevert)
{
    Menu *m = find(hWnd);                   /* a menu handle given as the window: that menu itself */
    for (Menu *w = menus; !m && w; w = w->next)
        if (w->hWnd == hWnd) m = w;
    if (!m) {
        m = calloc(1, sizeof *m);
        m->hWnd = hWnd;
        reset(m);
        m->next = menus;
        menus = m;
    }
    if (bRevert) {
        reset(m);
        return NULL;
    }
    return m;
}

int GetMenuItemCount(void *hMenu)
{
    Menu *m = find(hMenu);
    return m ? m->count : -1;
}

uint32_t GetMenuItemID(void *hMenu, int nPos)
{
    Menu *m = find(hMenu);
    return m && nPos >= 0 && nPos < m->count ? m->ids[nPos] : 0xFFFFFFFF;
}

/* Inserts a string item (with its id when MIIM_ID) or a separator before uItem (a position, or an item id);
 * a cbSize other than this MENUITEMINFO's fails. */
int InsertMenuItem(void *hMenu, uint32_t uItem, int fByPosition, const MENUITEMINFO *lpmii)
{
    Menu *m = find(hMenu);
    if (!m || !lpmii || lpmii->cbSize != sizeof *lpmii || m->count >= MAX_ITEMS) return 0;
    int pos = (int)(uItem < (uint32_t)m->count ? uItem : (uint32_t)m->count);
    if (!fByPosition) {
        for (pos = 0; pos < m->count && m->ids[pos] != uItem; pos++) {}
        if (pos == m->count) return 0;
    }
    memmove(&m->ids[pos + 1], &m->ids[pos], (m->count - pos) * sizeof m->ids[0]);
    m->ids[pos] = (lpmii->fType & MFT_SEPARATOR) || !(lpmii->fMask & MIIM_ID) ? 0 : lpmii->wID;
    m->count++;
    return 1;
}

/* The system temp folder (TMPDIR or /tmp) with a trailing '/'; its length, or the size needed when the buffer is short. */
uint32_t GetTempPath(uint32_t nBufferLength, char *lpBuffer)
{
    const char *dir = getenv("TMPDIR");
    if (!dir || !*dir) dir = "/tmp";
    size_t len = strlen(dir);
    int slash = dir[len - 1] != '/';
    if (len + slash + 1 > nBufferLength) return (uint32_t)(len + slash + 1);
    memcpy(lpBuffer, dir, len);
    if (slash) lpBuffer[len++] = '/';
    lpBuffer[len] = '\0';
    return (uint32_t)len;
}
