/*
 * Stands in for LibOpenCV.dll, the image engine that BLL.libOpenCV calls.
 * TrainImage keeps the image file's path, its label and its content, in memory. CheckImage reads
 * an image and reports, through the callback, the label of the trained image nearest to it and the
 * distance between them (the tolerance, "rongcha"): the mean absolute difference of their bytes,
 * position by position, over the longer of the two, with each byte that only one has counting as
 * the largest difference, scaled to 0..1 (0 = the same content). When the image can't be read or
 * nothing is trained it reports an empty label and -1.
 * Exports use the platform's C calling convention (stdcall and cdecl are one on x86_64); paths
 * and labels come as zero-terminated narrow strings.
 */
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef void (*CheckCallBack)(const char *label, double rongcha);

struct image {
    char *path;
    char *label;
    unsigned char *data;
    size_t size;
    struct image *next;
};

static struct image *images;
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

static unsigned char *read_file(const char *path, size_t *size)
{
    FILE *f;
    unsigned char *data = NULL;
    size_t cap = 0, got;

    *size = 0;
    if (path == NULL || (f = fopen(path, "rb")) == NULL)
        return NULL;
    for (;;) {
        if (*size == cap) {
            unsigned char *grown;
            cap = cap ? cap * 2 : 4096;
            grown = realloc(data, cap);
            if (grown == NULL) {
                free(data);
                fclose(f);
                return NULL;
            }
            data = grown;
        }
        got = fread(data + *size, 1, cap - *size, f);
        if (got == 0)
            break;
        *size += got;
    }
    fclose(f);
    return data;
}

static double distance(const unsigned char *a, size_t na, const unsigned char *b, size_t nb)
{
    size_t i, common = na < nb ? na : nb, longer = na < nb ? nb : na;
    double sum = 255.0 * (double)(longer - common);

    if (longer == 0)
        return 0.0;
    for (i = 0; i < common; i++)
        sum += a[i] > b[i] ? a[i] - b[i] : b[i] - a[i];
    return sum / (255.0 * (double)longer);
}

void CheckImage(const char *path, CheckCallBack cb)
{
    size_t size;
    unsigned char *data = read_file(path, &size);
    char *label = NULL;
    double best = -1.0;
    struct image *p;

    if (data != NULL) {
        pthread_mutex_lock(&lock);
        for (p = images; p != NULL; p = p->next) {
            double d = distance(data, size, p->data, p->size);
            if (best < 0 || d < best) {
                best = d;
                free(label);
                label = strdup(p->label);
            }
        }
        pthread_mutex_unlock(&lock);
        free(data);
    }
    if (cb != NULL)
        cb(label != NULL ? label : "", label != NULL ? best : -1.0);
    free(label);
}

/* Trains on the image under the label (an image trained again takes the new label and
 * content); 1 when done, 0 when the image can't be read or no label is given. */
int TrainImage(const char *picpath, const char *label)
{
    size_t size;
    unsigned char *data;
    struct image *p;

    if (label == NULL || *label == '\0' || (data = read_file(picpath, &size)) == NULL)
        return 0;
    pthread_mutex_lock(&lock);
    for (p = images; p != NULL && strcmp(p->path, picpath) != 0; p = p->next)
        ;
    if (p == NULL) {
        p = calloc(1, sizeof *p);
        if (p == NULL || (p->path = strdup(picpath)) == NULL) {
            free(p);
            pthread_mutex_unlock(&lock);
            free(data);
            return 0;
        }
        p->next = images;
        images = p;
    } else {
        free(p->label);
        free(p->data);
    }
    p->label = strdup(label);
    p->data = data;
    p->size = size;
    pthread_mutex_unlock(&lock);
    return 1;
}
