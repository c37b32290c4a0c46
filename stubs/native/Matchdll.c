/*
 * Stands in for Matchdll.dll, the fingerprint matcher that BLL.RefComm declares (its process
 * export compares two fingerprint templates, stored as text, e.g. a welder's MyFinger).
 * process(a, b) returns how alike the two strings are, 0..100: 100 less the share of the longer
 * string that the edit (Levenshtein) distance between them takes, rounded down; 100 for the same
 * text, 0 when either is missing or empty.
 * The export uses the platform's C calling convention (stdcall and cdecl are one on x86_64).
 */
#include <stdlib.h>
#include <string.h>

int process(const char *a, const char *b)
{
    size_t na, nb, i, j, *row, longer, dist;

    if (a == NULL || b == NULL || *a == '\0' || *b == '\0')
        return 0;
    na = strlen(a);
    nb = strlen(b);
    row = malloc((nb + 1) * sizeof *row);
    if (row == NULL)
        return 0;
    for (j = 0; j <= nb; j++)
        row[j] = j;
    for (i = 1; i <= na; i++) {
        size_t diag = row[0];
        row[0] = i;
        for (j = 1; j <= nb; j++) {
            size_t up = row[j], best = diag + (a[i - 1] != b[j - 1]);
            if (up + 1 < best)
                best = up + 1;
            if (row[j - 1] + 1 < best)
                best = row[j - 1] + 1;
            row[j] = best;
            diag = up;
        }
    }
    dist = row[nb];
    free(row);
    longer = na > nb ? na : nb;
    return (int)(100 - (100 * dist + longer - 1) / longer);
}
