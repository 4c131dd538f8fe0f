/* Stand-in for the measuring device's native library BrabeTro.Communication.dll (USB), written from
   the calls in PelneNo's Comunication.cs. It plays a device that is always on USB: it answers the
   link, keeps the data image sent to it in a file (its memory, kept between runs; equipment
   templates sent with it are not data and are left out) and hands that image back on a transfer
   from the device, with progress and abort. A transfer takes 2 s plus the time at 64 kB/s.
   BRABETRO_DEVICE_MEMORY names the memory file (default ~/.BrabeTro.Communication.mem);
   BRABETRO_DEVICE_VERSION sets the device's firmware version (default 20: second link level). */
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>

#define MAX_DATA 2100000
#define STEP_MS 20
#define BYTES_PER_S 64000

static const char *usbName = "USB measuring device (stand-in)";
static const char *linkName = "Measuring device (stand-in)";
static const char *linkSerial = "000001";

static pthread_mutex_t mtx = PTHREAD_MUTEX_INITIALIZER;
static pthread_t worker;
static int haveWorker, usbOpen, linked, newLinked;
static int fromTransfer, toTransfer, abortReq, aborted;
static int transferVal;
static char lastError[128];
static unsigned char *outData, *revData;
static int outLen, revLen;
static char logPath[4096];

static int version(void)
{
    const char *v = getenv("BRABETRO_DEVICE_VERSION");
    return v && *v ? atoi(v) : 20;
}

static void memoryPath(char *path, size_t size)
{
    const char *p = getenv("BRABETRO_DEVICE_MEMORY");
    const char *home = getenv("HOME");
    if (p && *p)
        snprintf(path, size, "%s", p);
    else
        snprintf(path, size, "%s/.BrabeTro.Communication.mem", home ? home : ".");
}

static void logLine(const char *fmt, const char *arg)
{
    FILE *f;
    if (!logPath[0] || !(f = fopen(logPath, "a")))
        return;
    time_t t = time(NULL);
    char stamp[32];
    strftime(stamp, sizeof stamp, "%Y-%m-%d %H:%M:%S", localtime(&t));
    fprintf(f, "%s ", stamp);
    fprintf(f, fmt, arg);
    fputc('\n', f);
    fclose(f);
}

static void setError(const char *text)
{
    snprintf(lastError, sizeof lastError, "%s", text);
    logLine("%s", text);
}

static int copyString(const char *s, unsigned char *buf, int size)
{
    int n = (int)strlen(s);
    if (!buf || size <= 0)
        return 0;
    if (n > size - 1)
        n = size - 1;
    memcpy(buf, s, n);
    buf[n] = 0;
    return n + 1;
}

/* One of the hundred steps of a transfer of len bytes (at least 2 s, more at the link's speed);
   returns 0 when an abort was asked for. */
static int step(int val, long len)
{
    struct timespec ts = { 0, (STEP_MS + len * 10 / BYTES_PER_S) * 1000000L };
    nanosleep(&ts, NULL);
    pthread_mutex_lock(&mtx);
    int go = !abortReq;
    if (go)
        transferVal = val;
    pthread_mutex_unlock(&mtx);
    return go;
}

static void finish(int *flag, const char *text)
{
    pthread_mutex_lock(&mtx);
    aborted = abortReq;
    abortReq = 0;
    setError(aborted ? "OK - Transfer ABORTED" : text);
    *flag = 0;
    pthread_mutex_unlock(&mtx);
}

static void *receiveJob(void *arg)
{
    char path[4096];
    unsigned char *data = NULL;
    long len = 0;
    FILE *f;
    memoryPath(path, sizeof path);
    if ((f = fopen(path, "rb"))) {
        fseek(f, 0, SEEK_END);
        len = ftell(f);
        fseek(f, 0, SEEK_SET);
        if (len > 0 && (data = malloc(len)) && fread(data, 1, len, f) != (size_t)len)
            len = -1;
        fclose(f);
    }
    if (len < 0 || (len > 0 && !data)) {
        free(data);
        finish(&fromTransfer, "ERROR - Device memory read failed");
        return NULL;
    }
    if (len == 0) {
        finish(&fromTransfer, "OK - Empty DB");
        return NULL;
    }
    int i;
    for (i = 1; i <= 100 && step(i, len); i++)
        ;
    pthread_mutex_lock(&mtx);
    if (!abortReq) {
        free(revData);
        revData = data;
        revLen = (int)len;
        data = NULL;
    }
    pthread_mutex_unlock(&mtx);
    free(data);
    finish(&fromTransfer, "OK");
    return NULL;
}

/* End of the field at p in a template block: text fields end with 0x00; 0x5A and 0x5D carry one
   byte; 0x5F is a measured value (a code byte of 0x81 or more, or a key ending with 0x00), then
   unless it is 0xB0/0xB1 (one 0x00) a float, a flag byte, a unit ending with 0x00 and two floats. */
static long fieldEnd(const unsigned char *d, long n, long p)
{
    unsigned char code = d[p++];
    if (code == 0x5A || code == 0x5D)
        return p + 1;
    if (code == 0x5F && p < n && d[p] >= 0x81) {
        if (d[p] == 0xB0 || d[p] == 0xB1)
            return p + 2;
        p++;
    } else {
        while (p < n && d[p])
            p++;
        p++;
        if (code != 0x5F)
            return p;
    }
    p += 5;
    while (p < n && d[p])
        p++;
    return p + 9;
}

/* End of the customer (0x02), place (0x03) or equipment (0x04) block that opens at p, or -1. */
static long blockEnd(const unsigned char *d, long n, long p)
{
    unsigned char close = d[p++] | 0xF0;
    while (p >= 0 && p < n && d[p] != close)
        p = d[p] >= 0x02 && d[p] <= 0x04 ? blockEnd(d, n, p) : fieldEnd(d, n, p);
    return p >= 0 && p < n ? p + 1 : -1;
}

/* The device cleans its memory first (progress above 1000), then takes the image. The customer
   area may open with a block of equipment templates (its fields carry the template marker 0x18):
   the device keeps those as its templates, apart from the data it hands back. */
static void *sendJob(void *arg)
{
    char path[4096], tmp[4200];
    const char *result = "OK";
    int i;
    memoryPath(path, sizeof path);
    for (i = 1; i <= 10 && step(1000 + i, 0); i++)
        ;
    if (i <= 10) {
        finish(&toTransfer, "OK");
        return NULL;
    }
    remove(path);
    for (i = 1; i <= 100 && step(i, outLen); i++)
        ;
    pthread_mutex_lock(&mtx);
    int stop = abortReq;
    pthread_mutex_unlock(&mtx);
    if (!stop) {
        FILE *f;
        long skip = outLen > 4 && !memcmp(outData + 1, "\x02\x30\x18", 3) ? blockEnd(outData, outLen, 1) - 1 : 0;
        if (skip < 0)
            skip = 0;
        snprintf(tmp, sizeof tmp, "%s.tmp", path);
        if (!(f = fopen(tmp, "wb")) || fwrite(outData, 1, 1, f) != 1
            || fwrite(outData + 1 + skip, 1, outLen - 1 - skip, f) != (size_t)(outLen - 1 - skip)
            || fclose(f) != 0 || rename(tmp, path) != 0)
            result = "ERROR - Device memory write failed";
    }
    finish(&toTransfer, result);
    return NULL;
}

static int startWorker(int *flag, void *(*job)(void *), const char *name)
{
    int ok = 0;
    pthread_mutex_lock(&mtx);
    if (fromTransfer || toTransfer)
        ok = 0;
    else if (!usbOpen || !linked)
        setError("ERROR - No link");
    else if (job == sendJob && outLen <= 0)
        setError("ERROR - No data");
    else {
        if (haveWorker)
            pthread_join(worker, NULL);
        *flag = 1;
        abortReq = aborted = 0;
        transferVal = 0;
        if (job == receiveJob)
            revLen = 0;
        snprintf(lastError, sizeof lastError, "%s", "");
        logLine("%s", name);
        haveWorker = ok = pthread_create(&worker, NULL, job, NULL) == 0;
        if (!ok) {
            *flag = 0;
            setError("ERROR - Transfer not started");
        }
    }
    pthread_mutex_unlock(&mtx);
    return ok;
}

static int get(int *v)
{
    pthread_mutex_lock(&mtx);
    int r = *v;
    pthread_mutex_unlock(&mtx);
    return r;
}

int isInitialized(void) { return get(&usbOpen); }

int initUsbSerial(unsigned char *usb_string, int bufCnt, int *size)
{
    pthread_mutex_lock(&mtx);
    usbOpen = 1;
    int n = copyString(usbName, usb_string, bufCnt);
    if (size)
        *size = n > 0 ? n - 1 : 0;
    logLine("USB %s", usbName);
    pthread_mutex_unlock(&mtx);
    return 1;
}

int checkUsbFunction(void) { return get(&usbOpen); }

int sendLink(void)
{
    pthread_mutex_lock(&mtx);
    if (usbOpen)
        linked = 1;
    int r = linked;
    pthread_mutex_unlock(&mtx);
    return r;
}

int sendNewLink(void)
{
    pthread_mutex_lock(&mtx);
    if (usbOpen && version() >= 20)
        linked = newLinked = 1;
    int r = newLinked;
    pthread_mutex_unlock(&mtx);
    return r;
}

int getLinkName(unsigned char *buf, int size) { return copyString(linkName, buf, size); }

int getLinkSerial(unsigned char *buf, int size) { return copyString(linkSerial, buf, size); }

int getLinkVersion(unsigned char *buf, int size)
{
    char v[16];
    int n = version();
    snprintf(v, sizeof v, "%d.%d", n / 10, n % 10);
    return copyString(v, buf, size);
}

int getRevexVersion(void) { return version(); }

int getTransferVal(void) { return get(&transferVal); }

int startTransferFromRevex(void) { return startWorker(&fromTransfer, receiveJob, "Transfer from device"); }

int startTransferToRevex(void) { return startWorker(&toTransfer, sendJob, "Transfer to device"); }

int isFromTransfer(void) { return get(&fromTransfer); }

int isToTransfer(void) { return get(&toTransfer); }

void setAbort(void)
{
    pthread_mutex_lock(&mtx);
    if (fromTransfer || toTransfer)
        abortReq = 1;
    pthread_mutex_unlock(&mtx);
}

/* The text without a terminating NUL; the return value is its length. */
int getLastError(unsigned char *err, int size)
{
    pthread_mutex_lock(&mtx);
    int n = copyString(lastError, err, size);
    pthread_mutex_unlock(&mtx);
    return n > 0 ? n - 1 : 0;
}

int getRevDataLength(void) { return get(&revLen); }

int getRevexData(unsigned char *d, int bufSize)
{
    pthread_mutex_lock(&mtx);
    int n = revLen < bufSize ? revLen : bufSize;
    if (d && n > 0)
        memcpy(d, revData, n);
    pthread_mutex_unlock(&mtx);
    return n > 0 ? n : 0;
}

int setRevexData(unsigned char *d, int size)
{
    int r = 0;
    pthread_mutex_lock(&mtx);
    if (!fromTransfer && !toTransfer) {
        unsigned char *p = d && size > 0 && size <= MAX_DATA ? realloc(outData, size) : NULL;
        if (p) {
            memcpy(p, d, size);
            outData = p;
            r = size;
        } else
            setError("ERROR - Wrong data size");
        outLen = r;
    }
    pthread_mutex_unlock(&mtx);
    return r;
}

/* The caller passes the log directory without a terminating NUL; it is read up to the first
   byte that cannot be part of a path. */
void enableLogs(unsigned char *dir)
{
    char d[4000];
    int n = 0;
    while (dir && n < (int)sizeof d - 1 && dir[n] >= 0x20) {
        d[n] = dir[n] == '\\' ? '/' : (char)dir[n];
        n++;
    }
    d[n] = 0;
    pthread_mutex_lock(&mtx);
    if (n > 0)
        snprintf(logPath, sizeof logPath, "%s/BrabeTro.Communication.log", d);
    else
        logPath[0] = 0;
    pthread_mutex_unlock(&mtx);
}

void resetLibrary(void)
{
    pthread_mutex_lock(&mtx);
    if (fromTransfer || toTransfer)
        abortReq = 1;
    usbOpen = linked = newLinked = 0;
    int join = haveWorker;
    haveWorker = 0;
    pthread_mutex_unlock(&mtx);
    if (join)
        pthread_join(worker, NULL);
    pthread_mutex_lock(&mtx);
    transferVal = 0;
    lastError[0] = 0;
    logLine("%s", "Reset");
    pthread_mutex_unlock(&mtx);
}
