/*
 * Stands in for FaceRecognition.dll, the face-recognition engine that RLSB.libFace calls.
 * It keeps, in memory, the labelled image files it is given. The "feature" of an image is its
 * content written as lower-case hex (two digits a byte), so a face is found by its file or by its
 * feature from what the library holds: a lookup reports, through the callback, the labels of the
 * held images whose feature is the same, at most `top` of them, in the order they were added.
 * Exports use the platform's C calling convention (stdcall and cdecl are one on x86_64).
 */
#include <ctype.h>
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef void (*NameCallBack)(int err, const char *content);

struct face {
    char *file;
    char *label;
    char *feature;
    struct face *next;
};

static struct face *faces; /* in the order they were added */
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

/* The file's content as lower-case hex, or NULL when it can't be read or is empty. */
static char *feature_of_file(const char *file)
{
    static const char digits[] = "0123456789abcdef";
    FILE *f;
    char *hex = NULL;
    size_t len = 0, cap = 0;
    int c;

    if (file == NULL || (f = fopen(file, "rb")) == NULL)
        return NULL;
    while ((c = fgetc(f)) != EOF) {
        if (len + 3 > cap) {
            char *grown;
            cap = cap ? cap * 2 : 256;
            grown = realloc(hex, cap);
            if (grown == NULL) {
                free(hex);
                fclose(f);
                return NULL;
            }
            hex = grown;
        }
        hex[len++] = digits[(c >> 4) & 15];
        hex[len++] = digits[c & 15];
        hex[len] = '\0';
    }
    fclose(f);
    return hex;
}

static int same_feature(const char *a, const char *b)
{
    for (; *a && *b; a++, b++)
        if (tolower((unsigned char)*a) != tolower((unsigned char)*b))
            return 0;
    return *a == *b;
}

static void free_face(struct face *p)
{
    free(p->file);
    free(p->label);
    free(p->feature);
    free(p);
}

/* Copies of the labels whose feature is `feature`, at most `top`; the count goes to *n. */
static char **find(const char *feature, int top, int *n)
{
    char **found = NULL;
    struct face *p;

    *n = 0;
    pthread_mutex_lock(&lock);
    for (p = faces; p != NULL && *n < top; p = p->next) {
        if (same_feature(p->feature, feature)) {
            char **grown = realloc(found, (*n + 1) * sizeof *found);
            if (grown == NULL)
                break;
            found = grown;
            found[(*n)++] = strdup(p->label);
        }
    }
    pthread_mutex_unlock(&lock);
    return found;
}

/* Calls cb for each string (outside the lock, so cb may call back in) and frees them. */
static int report(char **items, int n, NameCallBack cb)
{
    int i;
    for (i = 0; i < n; i++) {
        if (cb != NULL)
            cb(0, items[i]);
        free(items[i]);
    }
    free(items);
    return n;
}

/* Reports the labels of the held images with the same feature as the file; returns how many,
 * or -1 when the file can't be read. */
int GetNameByFile(const char *filename, int top, NameCallBack cb)
{
    char *feature = feature_of_file(filename);
    char **found;
    int n;

    if (feature == NULL)
        return -1;
    found = find(feature, top, &n);
    free(feature);
    return report(found, n, cb);
}

/* Reports the labels of the held images whose feature is strfeature; returns how many, or -1
 * when no feature is given. */
int GetNameByFeature(const char *strfeature, int top, NameCallBack cb)
{
    char **found;
    int n;

    if (strfeature == NULL || *strfeature == '\0')
        return -1;
    found = find(strfeature, top, &n);
    return report(found, n, cb);
}

/* Adds the file under the label (a file added again takes the new label and content); false
 * when the file can't be read or no label is given. */
int AddFileLabel(const char *filename, const char *label)
{
    char *feature;
    struct face *p, **end;

    if (label == NULL || *label == '\0' || (feature = feature_of_file(filename)) == NULL)
        return 0;
    pthread_mutex_lock(&lock);
    for (end = &faces; *end != NULL; end = &(*end)->next)
        if (strcmp((*end)->file, filename) == 0)
            break;
    if (*end != NULL) {
        p = *end;
        free(p->label);
        free(p->feature);
    } else {
        p = calloc(1, sizeof *p);
        if (p == NULL || (p->file = strdup(filename)) == NULL) {
            free(p);
            pthread_mutex_unlock(&lock);
            free(feature);
            return 0;
        }
        *end = p;
    }
    p->label = strdup(label);
    p->feature = feature;
    pthread_mutex_unlock(&lock);
    return 1;
}

/* Reports each label once (in the order first added); with images, each entry as "label|file". */
static int list(int with_images, NameCallBack cb)
{
    char **items = NULL;
    int n = 0, i;
    struct face *p;

    pthread_mutex_lock(&lock);
    for (p = faces; p != NULL; p = p->next) {
        char **grown, *item;
        if (!with_images) {
            for (i = 0; i < n && strcmp(items[i], p->label) != 0; i++)
                ;
            if (i < n)
                continue;
            item = strdup(p->label);
        } else {
            item = malloc(strlen(p->label) + strlen(p->file) + 2);
            if (item != NULL)
                sprintf(item, "%s|%s", p->label, p->file);
        }
        grown = realloc(items, (n + 1) * sizeof *items);
        if (item == NULL || grown == NULL) {
            free(item);
            if (grown != NULL)
                items = grown;
            break;
        }
        items = grown;
        items[n++] = item;
    }
    pthread_mutex_unlock(&lock);
    return report(items, n, cb);
}

int GetAllLabel(NameCallBack cb)
{
    return list(0, cb);
}

int GetAllLabelAndImage(NameCallBack cb)
{
    return list(1, cb);
}

/* Takes out the entries whose label (by_label) or file is `key`; true when any was taken out. */
static int delete_where(int by_label, const char *key)
{
    struct face **pp = &faces;
    int removed = 0;

    if (key == NULL)
        return 0;
    pthread_mutex_lock(&lock);
    while (*pp != NULL) {
        struct face *p = *pp;
        if (strcmp(by_label ? p->label : p->file, key) == 0) {
            *pp = p->next;
            free_face(p);
            removed = 1;
        } else {
            pp = &p->next;
        }
    }
    pthread_mutex_unlock(&lock);
    return removed;
}

int DelLibByLabel(const char *label)
{
    return delete_where(1, label);
}

int DelLibByFileName(const char *filename)
{
    return delete_where(0, filename);
}
