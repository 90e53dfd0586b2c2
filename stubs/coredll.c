// Stand-in for the device's coredll.dll. NLED_COUNT, read at each call, is its number of LEDs
// (2 when unset, at most 255); any other value means a device without an LED driver.
#include <errno.h>
#include <stdio.h>
#include <stdlib.h>

typedef struct { int LedNum; int OffOnBlink; } NLED_SETTINGS_INFO;

static int states[255];

// -1 with ENODEV when there is no LED driver.
static int count(void) {
    char *value = getenv("NLED_COUNT"), *end;
    long n = value ? strtol(value, &end, 10) : 2;
    if (value && (end == value || *end || n < 0 || n > 255)) {
        errno = ENODEV;
        return -1;
    }
    return n;
}

// Whether LED LedNum is one of the n; EINVAL when not.
static int exists(NLED_SETTINGS_INFO *info, int n) {
    if (info->LedNum >= 0 && info->LedNum < n) return 1;
    if (n >= 0) errno = EINVAL;
    return 0;
}

int NLedGetDeviceInfo(short nID, NLED_SETTINGS_INFO *info) {
    int n = count();
    if (nID == 0 && n >= 0) info->LedNum = n;
    else if (nID == 2 && exists(info, n)) info->OffOnBlink = states[info->LedNum];
    else return 0;
    return 1;
}

int NLedSetDevice(short nID, NLED_SETTINGS_INFO *info) {
    if (nID != 2 || !exists(info, count())) return 0;
    states[info->LedNum] = info->OffOnBlink;
    printf("LED %d is now %s\n", info->LedNum, info->OffOnBlink ? "on" : "off");
    fflush(stdout);
    return 1;
}
