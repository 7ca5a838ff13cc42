/* Stand-in for the Windows desktop's user32.dll, not the real one: built as libuser32.so, it answers
 * the user32 calls that Win32Wrapper.Win32 declares over stand-in windows listed in the text file
 * named by the environment variable DESKTOP_WINDOWS, read anew at each call. One line a window:
 *     handle width height colour(ARGB, hex) class title...
 * GetWindowDC hands out a GDI+ Graphics over a bitmap of the window's size filled with its colour,
 * which the gdi32 BitBlt that Mono maps to libgdiplus copies. Strings are UTF-8, as Mono passes them. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef int (*EnumWindowsProc)(void *hwnd, int lParam);
typedef struct { int left, top, right, bottom; } RECT;
struct window { long handle; int width, height; unsigned colour; char class_name[256], title[1024]; };

int GdipCreateBitmapFromScan0(int width, int height, int stride, int format, void *scan0, void **bitmap);
int GdipGetImageGraphicsContext(void *image, void **graphics);
int GdipGraphicsClear(void *graphics, unsigned argb);
int GdipDeleteGraphics(void *graphics);
int GdipDisposeImage(void *image);

static struct { void *graphics, *bitmap; } contexts[64];

static int next_window(FILE *file, struct window *w)
{
    char line[2048];
    int title_at;
    while (fgets(line, sizeof line, file))
    {
        if (sscanf(line, "%ld %d %d %x %255s %n", &w->handle, &w->width, &w->height, &w->colour, w->class_name, &title_at) == 5)
        {
            line[strcspn(line, "\r\n")] = 0;
            snprintf(w->title, sizeof w->title, "%s", line + title_at);
            return 1;
        }
    }
    return 0;
}

static FILE *open_windows(void)
{
    const char *path = getenv("DESKTOP_WINDOWS");
    return path ? fopen(path, "r") : NULL;
}

static int find_window(void *hwnd, struct window *w)
{
    FILE *file = open_windows();
    int found = 0;
    if (!file)
        return 0;
    while (!found && next_window(file, w))
        found = w->handle == (long)hwnd;
    fclose(file);
    return found;
}

/* Copies text into a buffer of count bytes, cut short of a split UTF-8 sequence; returns its length. */
static int copy_text(char *buffer, int count, const char *text)
{
    int length = strlen(text);
    if (count <= 0)
        return 0;
    if (length > count - 1)
        for (length = count - 1; length > 0 && (text[length] & 0xC0) == 0x80; length--)
            ;
    memcpy(buffer, text, length);
    buffer[length] = 0;
    return length;
}

int EnumWindows(EnumWindowsProc callback, int lParam)
{
    struct window w;
    FILE *file = open_windows();
    if (!file)
        return 0;
    while (next_window(file, &w) && callback((void *)w.handle, lParam))
        ;
    fclose(file);
    return 1;
}

int GetWindowText(void *hwnd, char *text, int count)
{
    struct window w;
    return copy_text(text, count, find_window(hwnd, &w) ? w.title : "");
}

int GetClassName(void *hwnd, char *class_name, int count)
{
    struct window w;
    return copy_text(class_name, count, find_window(hwnd, &w) ? w.class_name : "");
}

int GetWindowRect(void *hwnd, RECT *rect)
{
    struct window w;
    if (!find_window(hwnd, &w))
        return 0;
    rect->left = rect->top = 0;
    rect->right = w.width;
    rect->bottom = w.height;
    return 1;
}

void *GetWindowDC(void *hwnd)
{
    struct window w;
    int i = 0;
    while (i < 64 && contexts[i].graphics)
        i++;
    if (i == 64 || !find_window(hwnd, &w) || GdipCreateBitmapFromScan0(w.width, w.height, 0, 0x26200A, NULL, &contexts[i].bitmap) != 0)
        return NULL;
    GdipGetImageGraphicsContext(contexts[i].bitmap, &contexts[i].graphics);
    GdipGraphicsClear(contexts[i].graphics, w.colour);
    return contexts[i].graphics;
}

int ReleaseDC(void *hwnd, void *hdc)
{
    for (int i = 0; hdc && i < 64; i++)
    {
        if (contexts[i].graphics == hdc)
        {
            GdipDeleteGraphics(contexts[i].graphics);
            GdipDisposeImage(contexts[i].bitmap);
            contexts[i].graphics = NULL;
            return 1;
        }
    }
    return 0;
}
