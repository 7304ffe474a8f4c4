/* Stand-in for the web page's functions that a WebGL build binds to RunJS through "__Internal". */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

static char *clipboard;

static void write_file(const char *path, const char *content)
{
    FILE *f = fopen(path, "w");
    if (f) {
        fputs(content, f);
        fclose(f);
    }
}

void SyncFSPlease(void)
{
    sync();
}

void UpdatePlantDaddyClipboard(const char *str)
{
    free(clipboard);
    clipboard = strdup(str);
    write_file("clipboard.txt", clipboard);
}

void AddClipboardClickListener(void)
{
    puts("page: copies the clipboard text on click");
    fflush(stdout);
}

void ImageDownloader(const char *str, const char *fn, const char *contentType, const char *extension)
{
    char path[4096];
    snprintf(path, sizeof path, "%s%s", fn, extension);
    write_file(path, str);
}
