/* Stand-in for the Windows user32.dll and shell32.dll calls that Momo makes, written against X11 for
 * Mono on Linux; the dllmap lines in Momo.exe.config send those calls here. A hotkey is an X key
 * grab on the root window: when it is pressed, the form gets WM_HOTKEY as a posted message, the
 * way Mono's X11 driver delivers posted messages (a ClientMessage of type _SWF_PostMessageAtom). */
#include <X11/Xlib.h>
#include <pthread.h>
#include <stdint.h>
#include <sys/wait.h>
#include <unistd.h>

#define WM_HOTKEY 0x0312
#define MAX_HOTKEYS 32

typedef struct { int left, top, right, bottom; } RECT;

static Display *dpy;
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static XErrorHandler previous_handler;
static int failed;
static Window pending_focus;
static struct { Window hwnd; int id; KeyCode code; unsigned int mods; } hotkeys[MAX_HOTKEYS];
static int count;
/* CapsLock and NumLock must not stop a hotkey, so each is grabbed with and without them. */
static const unsigned int variants[] = { 0, LockMask, Mod2Mask, LockMask | Mod2Mask };

static int on_error(Display *d, XErrorEvent *e)
{
    if (d != dpy)
        return previous_handler ? previous_handler(d, e) : 0;
    failed = e->error_code;
    return 0;
}

/* Mono installs its own error handler when its driver starts, so ours goes back in on each call. */
static void handle_errors(void)
{
    XErrorHandler old = XSetErrorHandler(on_error);
    if (old != on_error)
        previous_handler = old;
}

static Window top_level(Window w)
{
    Window root, parent, *children;
    unsigned int n;
    while (XQueryTree(dpy, w, &root, &parent, &children, &n)) {
        if (children)
            XFree(children);
        if (parent == root || parent == 0)
            break;
        w = parent;
    }
    return w;
}

static void post_hotkeys(XKeyEvent *key)
{
    unsigned int mods = key->state & (ShiftMask | ControlMask | Mod1Mask);
    for (int i = 0; i < count; i++) {
        if (hotkeys[i].code != key->keycode || hotkeys[i].mods != mods)
            continue;
        XEvent m = { 0 };
        m.xclient.type = ClientMessage;
        m.xclient.window = hotkeys[i].hwnd;
        m.xclient.message_type = XInternAtom(dpy, "_SWF_PostMessageAtom", False);
        m.xclient.format = 32;
        m.xclient.data.l[0] = hotkeys[i].hwnd;
        m.xclient.data.l[1] = WM_HOTKEY;
        m.xclient.data.l[2] = hotkeys[i].id;
        XSendEvent(dpy, hotkeys[i].hwnd, False, NoEventMask, &m);
    }
}

/* A window that Mono has just shown may not be mapped yet: the focus waits here until it is. */
static void focus_pending(void)
{
    XWindowAttributes a;
    if (!pending_focus || !XGetWindowAttributes(dpy, pending_focus, &a)) {
        pending_focus = 0;
        return;
    }
    if (a.map_state != IsViewable)
        return;
    XRaiseWindow(dpy, top_level(pending_focus));
    XSetInputFocus(dpy, pending_focus, RevertToPointerRoot, CurrentTime);
    pending_focus = 0;
}

static void *poll_events(void *unused)
{
    for (;;) {
        pthread_mutex_lock(&lock);
        handle_errors();
        while (XPending(dpy)) {
            XEvent e;
            XNextEvent(dpy, &e);
            if (e.type == KeyPress)
                post_hotkeys(&e.xkey);
        }
        focus_pending();
        XFlush(dpy);
        pthread_mutex_unlock(&lock);
        usleep(20000);
    }
    return unused;
}

/* Opens the stand-in's own display connection on first use and locks it. */
static int begin(void)
{
    pthread_mutex_lock(&lock);
    if (!dpy) {
        pthread_t thread;
        dpy = XOpenDisplay(NULL);
        if (!dpy) {
            pthread_mutex_unlock(&lock);
            return 0;
        }
        pthread_create(&thread, NULL, poll_events, NULL);
        pthread_detach(thread);
    }
    handle_errors();
    failed = 0;
    return 1;
}

static int end(void)
{
    XSync(dpy, False);
    int ok = !failed;
    pthread_mutex_unlock(&lock);
    return ok;
}

/* As on Windows, a destroyed window's hotkeys are freed. */
static void drop_destroyed(void)
{
    XWindowAttributes a;
    for (int i = 0; i < count; i++)
        if (!XGetWindowAttributes(dpy, hotkeys[i].hwnd, &a))
            hotkeys[i--] = hotkeys[--count];
    failed = 0;
}

int RegisterHotKey(void *hwnd, int id, unsigned int modifiers, unsigned int vk)
{
    if (!begin())
        return 0;
    drop_destroyed();
    if (count == MAX_HOTKEYS) {
        pthread_mutex_unlock(&lock);
        return 0;
    }
    /* Virtual keys 'A'..'Z' are the keysyms a..z; digits are the same in both. */
    KeyCode code = XKeysymToKeycode(dpy, vk >= 'A' && vk <= 'Z' ? vk + ('a' - 'A') : vk);
    unsigned int mods = (modifiers & 1 ? Mod1Mask : 0) | (modifiers & 2 ? ControlMask : 0) | (modifiers & 4 ? ShiftMask : 0);
    for (int v = 0; v < 4; v++)
        XGrabKey(dpy, code, mods | variants[v], DefaultRootWindow(dpy), False, GrabModeAsync, GrabModeAsync);
    /* A combination that another program holds fails with BadAccess, as on Windows. */
    XSync(dpy, False);
    if (!failed) {
        hotkeys[count].hwnd = (Window)(uintptr_t)hwnd;
        hotkeys[count].id = id;
        hotkeys[count].code = code;
        hotkeys[count].mods = mods;
        count++;
    }
    return end();
}

int UnregisterHotKey(void *hwnd, int id)
{
    if (!begin())
        return 0;
    int found = 0;
    for (int i = 0; i < count; i++) {
        if (hotkeys[i].hwnd != (Window)(uintptr_t)hwnd || hotkeys[i].id != id)
            continue;
        for (int v = 0; v < 4; v++)
            XUngrabKey(dpy, hotkeys[i].code, hotkeys[i].mods | variants[v], DefaultRootWindow(dpy));
        hotkeys[i--] = hotkeys[--count];
        found = 1;
    }
    return end() && found;
}

int SetForegroundWindow(void *hwnd)
{
    if (!begin())
        return 0;
    pending_focus = (Window)(uintptr_t)hwnd;
    focus_pending();
    return end();
}

void *GetForegroundWindow(void)
{
    Window focus;
    int revert;
    if (!begin())
        return 0;
    XGetInputFocus(dpy, &focus, &revert);
    /* With no window focused (None or PointerRoot) the desktop, the root window, has the focus. */
    if (focus == None || focus == PointerRoot)
        focus = DefaultRootWindow(dpy);
    end();
    return (void *)(uintptr_t)focus;
}

int GetWindowRect(void *hwnd, RECT *rect)
{
    XWindowAttributes a;
    Window child;
    int x = 0, y = 0;
    if (!begin())
        return 0;
    Window w = (Window)(uintptr_t)hwnd;
    if (XGetWindowAttributes(dpy, w, &a) && XTranslateCoordinates(dpy, w, a.root, 0, 0, &x, &y, &child)) {
        rect->left = x;
        rect->top = y;
        rect->right = x + a.width;
        rect->bottom = y + a.height;
    } else {
        failed = 1;
    }
    return end();
}

/* Opens the file or address with xdg-open, as the desktop's shell would; values above 32 mean
 * success. The child forks again so that no zombie is left behind. */
void *ShellExecute(void *hwnd, const char *operation, const char *file, const char *parameters,
                   const char *directory, int show)
{
    pid_t child = fork();
    if (child == 0) {
        if (fork() == 0)
            execlp("xdg-open", "xdg-open", file, (char *)NULL);
        _exit(0);
    }
    if (child < 0)
        return (void *)2;
    waitpid(child, NULL, 0);
    return (void *)33;
}
