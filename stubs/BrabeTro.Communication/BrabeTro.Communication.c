/* Stand-in for the measuring device's native library BrabeTro.Communication.dll (USB), written from
   the calls in PelneNo's Comunication.cs. It plays a device that is always on USB: it answers the
   link, keeps the data image sent to it in a file (its memory, kept between runs) and hands that
   image back on a transfer from the device, with progress and abort.
   BRABETRO_DEVICE_MEMORY names the memory file (default ~/.BrabeTro.Communication.mem);
   BRABETRO_DEVICE_VERSION sets the device's firmware version (default 20: second link level). */
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>

#define MAX_DATA 2100000
#define STEP_MS 20

static const char *usbName = "USB measuring device (stand-in)";
static const char *linkName = "Measuring device (stand-in)";
static const char *linkSerial = "000001";

static pthread_mutex_t mtx = PTHREAD_MUTEX_INITIALIZER;
static pthread_t worker;
static int haveWorker, usbOpen, linked, newLinked, newMode;
static int fromTransfer, toTransfer, abortReq, aborted;
static int transferVal, transferLen;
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

/* One step of a transfer; returns 0 when an abort was asked for. */
static int step(int val)
{
    struct timespec ts = { 0, STEP_MS * 1000000L };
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
    pthread_mutex_lock(&mtx);
    transferLen = (int)len;
    pthread_mutex_unlock(&mtx);
    if (len == 0) {
        finish(&fromTransfer, "OK - Empty DB");
        return NULL;
    }
    int i;
    for (i = 1; i <= 100 && step(i); i++)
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

/* The device cleans its memory first (progress above 1000), then takes the image. */
static void *sendJob(void *arg)
{
    char path[4096], tmp[4200];
    const char *result = "OK";
    int i;
    memoryPath(path, sizeof path);
    for (i = 1; i <= 10 && step(1000 + i); i++)
        ;
    if (i <= 10) {
        finish(&toTransfer, "OK");
        return NULL;
    }
    remove(path);
    for (i = 1; i <= 100 && step(i); i++)
        ;
    pthread_mutex_lock(&mtx);
    int stop = abortReq;
    pthread_mutex_unlock(&mtx);
    if (!stop) {
        FILE *f;
        snprintf(tmp, sizeof tmp, "%s.tmp", path);
        if (!(f = fopen(tmp, "wb")) || fwrite(outData, 1, outLen, f) != (size_t)outLen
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
        transferLen = job == sendJob ? outLen : 0;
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

int sendSwitchModeNew(void)
{
    pthread_mutex_lock(&mtx);
    if (newLinked)
        newMode = 1;
    int r = newMode;
    pthread_mutex_unlock(&mtx);
    return r;
}

int sendSwitchModeOld(void)
{
    pthread_mutex_lock(&mtx);
    if (usbOpen)
        newMode = 0;
    int r = usbOpen;
    pthread_mutex_unlock(&mtx);
    return r;
}

int isNewMode(void) { return get(&newMode); }

/* 1 when the device's memory holds an image, else 0. */
int sendNewDbStatus(void)
{
    char path[4096];
    FILE *f;
    long len = 0;
    memoryPath(path, sizeof path);
    if ((f = fopen(path, "rb"))) {
        fseek(f, 0, SEEK_END);
        len = ftell(f);
        fclose(f);
    }
    return len > 0;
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

int getTransferDataLength(void) { return get(&transferLen); }

int startTransferFromRevex(void) { return startWorker(&fromTransfer, receiveJob, "Transfer from device"); }

int startTransferToRevex(void) { return startWorker(&toTransfer, sendJob, "Transfer to device"); }

int isFromTransfer(void) { return get(&fromTransfer); }

int isToTransfer(void) { return get(&toTransfer); }

int isAbort(void)
{
    pthread_mutex_lock(&mtx);
    int r = abortReq || aborted;
    pthread_mutex_unlock(&mtx);
    return r;
}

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

/* Templates are not used by this device. */
void setTemplate(unsigned char *name, unsigned char *list, int cnt, int clean) { }

void resetLibrary(void)
{
    pthread_mutex_lock(&mtx);
    if (fromTransfer || toTransfer)
        abortReq = 1;
    usbOpen = linked = newLinked = newMode = 0;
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
