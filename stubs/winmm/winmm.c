/*
 * libwinmm.so: a stand-in for the wave and mixer functions of Windows' winmm.dll, written for
 * this project from NAudio's P/Invoke declarations, so that NAudio's WaveIn (with function
 * callbacks) and WaveOutEvent run under Mono on Linux. Mono loads it for "winmm.dll" from the
 * program's folder. It is not a sound driver:
 *  - one input device: streams the 16-bit PCM WAV file named by the environment variable
 *    KNOCK_INPUT_WAV in real time, looping at its end (silence when unset or unreadable).
 *    Channels are mapped (mono is copied to both sides); the sample rate is not converted, so
 *    the file should have the rate the program asks for (44.1 kHz).
 *  - one output device: consumes the buffers it is given in real time and drops the sound.
 *    CALLBACK_FUNCTION is called; a CALLBACK_EVENT handle (a Mono handle) cannot be signalled
 *    from here, so WaveOutEvent finds its buffers done when its wait times out.
 *  - the mixer (mixerGetLineInfo, which WaveIn.GetMixerLine() calls) answers MMSYSERR_NODRIVER.
 * Build: gcc -shared -fPIC -O2 -o libwinmm.so winmm.c -lpthread
 */
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>

#define MMSYSERR_NOERROR 0
#define MMSYSERR_BADDEVICEID 2
#define MMSYSERR_INVALHANDLE 5
#define MMSYSERR_NODRIVER 6
#define MMSYSERR_INVALPARAM 11
#define WHDR_DONE 0x01
#define WHDR_PREPARED 0x02
#define WHDR_INQUEUE 0x10
#define CALLBACK_TYPEMASK 0x70000
#define CALLBACK_FUNCTION 0x30000
#define WOM_OPEN 0x3BB
#define WOM_CLOSE 0x3BC
#define WOM_DONE 0x3BD
#define WIM_OPEN 0x3BE
#define WIM_CLOSE 0x3BF
#define WIM_DATA 0x3C0

typedef struct wavehdr
{
    char *lpData;
    uint32_t dwBufferLength, dwBytesRecorded;
    uintptr_t dwUser;
    uint32_t dwFlags, dwLoops;
    struct wavehdr *lpNext;
    uintptr_t reserved;
} WAVEHDR;

typedef struct
{
    uint16_t wFormatTag, nChannels;
    uint32_t nSamplesPerSec, nAvgBytesPerSec;
    uint16_t nBlockAlign, wBitsPerSample;
} WAVEFORMAT;

typedef void (*WAVECB)(void *h, uint32_t msg, uintptr_t inst, uintptr_t p1, uintptr_t p2);

/* A handle points at one of these. They are never freed, so a stale handle stays safe to
 * pass and answers MMSYSERR_INVALHANDLE once closed. */
typedef struct
{
    int out, closed, running;
    WAVEFORMAT fmt;
    WAVECB cb;
    uintptr_t inst;
    pthread_mutex_t mu;
    pthread_cond_t cv;
    WAVEHDR *head, *tail;
    double end, last;           /* when the head buffer completes (0: not started), the last did */
    int16_t *wav;               /* input: the file's samples, wch channels, frames long */
    size_t frames, at;
    int wch;
} DEV;

static double now(void)
{
    struct timespec t;
    clock_gettime(CLOCK_MONOTONIC, &t);
    return t.tv_sec + t.tv_nsec / 1e9;
}

static double duration(DEV *d, uint32_t bytes)
{
    return d->fmt.nAvgBytesPerSec ? (double)bytes / d->fmt.nAvgBytesPerSec : 0;
}

static void load_wav(DEV *d)
{
    const char *path = getenv("KNOCK_INPUT_WAV");
    if (!path || !*path)
        return;
    FILE *f = fopen(path, "rb");
    if (!f)
    {
        fprintf(stderr, "winmm stand-in: cannot open %s, recording silence\n", path);
        return;
    }
    fseek(f, 0, SEEK_END);
    long n = ftell(f);
    fseek(f, 0, SEEK_SET);
    uint8_t *b = malloc(n > 0 ? n : 1);
    n = (long)fread(b, 1, n > 0 ? n : 0, f);
    fclose(f);
    int tag = 0, bits = 0;
    long p = 12;
    while (n >= 12 && !memcmp(b, "RIFF", 4) && !memcmp(b + 8, "WAVE", 4) && p + 8 <= n)
    {
        uint32_t len;
        memcpy(&len, b + p + 4, 4);
        if (!memcmp(b + p, "fmt ", 4) && len >= 16)
        {
            uint32_t rate;
            memcpy(&rate, b + p + 12, 4);
            tag = b[p + 8] | b[p + 9] << 8;
            d->wch = b[p + 10] | b[p + 11] << 8;
            bits = b[p + 22] | b[p + 23] << 8;
            if (rate != d->fmt.nSamplesPerSec)
                fprintf(stderr, "winmm stand-in: %s is %u Hz, played as %u Hz\n", path, rate,
                        d->fmt.nSamplesPerSec);
        }
        else if (!memcmp(b + p, "data", 4) && (tag == 1 || tag == 0xFFFE) && bits == 16 && d->wch > 0)
        {
            if (len > n - p - 8)
                len = n - p - 8;
            d->frames = len / (2 * d->wch);
            d->wav = malloc(d->frames * 2 * d->wch + 2);
            memcpy(d->wav, b + p + 8, d->frames * 2 * d->wch);
            break;
        }
        p += 8 + len + (len & 1);
    }
    free(b);
    if (!d->frames)
    {
        fprintf(stderr, "winmm stand-in: %s is not a 16-bit PCM WAV, recording silence\n", path);
        free(d->wav);
        d->wav = NULL;
    }
}

static void fill(DEV *d, char *dst, uint32_t n)
{
    memset(dst, 0, n);
    if (!d->wav || d->fmt.wBitsPerSample != 16 || !d->fmt.nChannels)
        return;
    int16_t *o = (int16_t *)dst;
    int ch = d->fmt.nChannels;
    for (uint32_t f = 0; f < n / d->fmt.nBlockAlign; f++)
    {
        for (int c = 0; c < ch; c++)
            o[f * ch + c] = d->wav[d->at * d->wch + c % d->wch];
        if (++d->at == d->frames)
            d->at = 0;
    }
}

/* Takes the head buffer off the queue as done, with bytes of it played or recorded. */
static WAVEHDR *complete(DEV *d, uint32_t bytes)
{
    WAVEHDR *h = d->head;
    d->head = h->lpNext;
    if (!d->head)
        d->tail = NULL;
    h->lpNext = NULL;
    if (!d->out)
    {
        fill(d, h->lpData, bytes);
        h->dwBytesRecorded = bytes;
    }
    h->dwFlags = (h->dwFlags & ~WHDR_INQUEUE) | WHDR_DONE;
    d->end = 0;
    return h;
}

static void notify(DEV *d, uint32_t msg, WAVEHDR *h)
{
    if (d->cb)
        d->cb(d, msg, d->inst, (uintptr_t)h, 0);
}

/* Bytes recorded into the head buffer by now, whole frames. */
static uint32_t elapsed(DEV *d)
{
    if (!d->head || !d->end)
        return 0;
    double len = d->head->dwBufferLength, b = len - (d->end - now()) * d->fmt.nAvgBytesPerSec;
    uint32_t r = b <= 0 ? 0 : b >= len ? (uint32_t)len : (uint32_t)b;
    return d->fmt.nBlockAlign ? r - r % d->fmt.nBlockAlign : r;
}

/* Called with the lock held; ends the current buffer early (input) or all of them (reset), and
 * hands them back through the callback outside the lock. */
static void flush(DEV *d, int all)
{
    WAVEHDR *done = NULL, **tail = &done;
    if (d->head && (all || elapsed(d) > 0))
    {
        *tail = complete(d, elapsed(d));
        tail = &(*tail)->lpNext;
    }
    while (all && d->head)
    {
        *tail = complete(d, 0);
        tail = &(*tail)->lpNext;
    }
    d->end = d->last = 0;
    pthread_mutex_unlock(&d->mu);
    for (WAVEHDR *h = done, *next; h; h = next)
    {
        next = h->lpNext;
        h->lpNext = NULL;
        notify(d, d->out ? WOM_DONE : WIM_DATA, h);
    }
}

static void *worker(void *p)
{
    DEV *d = p;
    pthread_mutex_lock(&d->mu);
    while (!d->closed)
    {
        if (!d->head || !d->running)
        {
            pthread_cond_wait(&d->cv, &d->mu);
            continue;
        }
        /* input: a buffer is done once its time has passed; output: once the sound before it
         * has played (it is then copied into the device, which plays it out meanwhile) */
        double t = now(), len = duration(d, d->head->dwBufferLength);
        if (!d->out && !d->end)
            d->end = (d->last > t ? d->last : t) + len;
        double until = d->out ? d->last : d->end;
        if (t < until)
        {
            struct timespec ts = { (time_t)until, (long)((until - (time_t)until) * 1e9) };
            pthread_cond_timedwait(&d->cv, &d->mu, &ts);
            continue;
        }
        d->last = d->out ? (t - d->last < 0.01 ? d->last : t) + len : d->end;
        WAVEHDR *h = complete(d, d->head->dwBufferLength);
        pthread_mutex_unlock(&d->mu);
        notify(d, d->out ? WOM_DONE : WIM_DATA, h);
        pthread_mutex_lock(&d->mu);
    }
    free(d->wav);
    d->wav = NULL;
    pthread_mutex_unlock(&d->mu);
    return NULL;
}

static DEV *lock_dev(void *h)
{
    DEV *d = h;
    if (!d)
        return NULL;
    pthread_mutex_lock(&d->mu);
    if (!d->closed)
        return d;
    pthread_mutex_unlock(&d->mu);
    return NULL;
}

static uint32_t open_dev(void **ph, intptr_t id, const WAVEFORMAT *fmt, WAVECB cb, uintptr_t inst,
                         uint32_t flags, int out)
{
    if (id != 0 && (uint32_t)id != 0xFFFFFFFFu)
        return MMSYSERR_BADDEVICEID;
    DEV *d = calloc(1, sizeof(DEV));
    pthread_condattr_t ca;
    pthread_condattr_init(&ca);
    pthread_condattr_setclock(&ca, CLOCK_MONOTONIC);
    pthread_cond_init(&d->cv, &ca);
    pthread_mutex_init(&d->mu, NULL);
    d->out = d->running = out;
    d->fmt = *fmt;
    d->cb = (flags & CALLBACK_TYPEMASK) == CALLBACK_FUNCTION ? cb : NULL;
    d->inst = inst;
    if (!out)
        load_wav(d);
    pthread_t th;
    pthread_create(&th, NULL, worker, d);
    pthread_detach(th);
    *ph = d;
    notify(d, out ? WOM_OPEN : WIM_OPEN, NULL);
    return MMSYSERR_NOERROR;
}

static uint32_t close_dev(void *h)
{
    DEV *d = lock_dev(h);
    if (!d)
        return MMSYSERR_INVALHANDLE;
    d->closed = 1;
    d->head = d->tail = NULL;
    pthread_cond_broadcast(&d->cv);
    pthread_mutex_unlock(&d->mu);
    notify(d, d->out ? WOM_CLOSE : WIM_CLOSE, NULL);
    return MMSYSERR_NOERROR;
}

static uint32_t set_flags(void *h, WAVEHDR *hdr, int prepared)
{
    if (!hdr)
        return MMSYSERR_INVALPARAM;
    hdr->dwFlags = prepared ? hdr->dwFlags | WHDR_PREPARED : hdr->dwFlags & ~WHDR_PREPARED;
    return MMSYSERR_NOERROR;
}

static uint32_t queue(void *h, WAVEHDR *hdr)
{
    DEV *d = lock_dev(h);
    if (!d)
        return MMSYSERR_INVALHANDLE;
    hdr->dwFlags = (hdr->dwFlags & ~WHDR_DONE) | WHDR_INQUEUE;
    hdr->dwBytesRecorded = 0;
    hdr->lpNext = NULL;
    if (d->tail)
        d->tail->lpNext = hdr;
    else
        d->head = hdr;
    d->tail = hdr;
    pthread_cond_broadcast(&d->cv);
    pthread_mutex_unlock(&d->mu);
    return MMSYSERR_NOERROR;
}

/* running: 1 start (input), 0 stop (input, ends the current buffer), -1 reset (all buffers). */
static uint32_t control(void *h, int running)
{
    DEV *d = lock_dev(h);
    if (!d)
        return MMSYSERR_INVALHANDLE;
    if (running == 1)
    {
        d->running = 1;
        pthread_cond_broadcast(&d->cv);
        pthread_mutex_unlock(&d->mu);
        return MMSYSERR_NOERROR;
    }
    if (!d->out)
        d->running = 0;
    flush(d, running < 0);
    return MMSYSERR_NOERROR;
}

static uint32_t caps(void *p, uint32_t size, const char *name, int out)
{
    uint32_t wide = out ? 132 : 128, narrow = out ? 100 : 96;
    if (!p || (size != wide && size != narrow))
        return MMSYSERR_INVALPARAM;
    uint8_t *b = memset(p, 0, size);
    b[0] = 1;                   /* manufacturer id */
    b[2] = 1;                   /* product id */
    b[5] = 1;                   /* driver version 1.0 */
    for (int i = 0; name[i] && i < 31; i++)
    {
        if (size == wide)
            b[8 + 2 * i] = name[i];
        else
            b[8 + i] = name[i];
    }
    uint8_t *q = b + (size == wide ? 72 : 40);
    q[0] = 0xFF;                /* all standard formats */
    q[1] = 0xFF;
    q[2] = 0x0F;
    q[4] = 2;                   /* stereo */
    return MMSYSERR_NOERROR;
}

/* wave in */
int waveInGetNumDevs(void) { return 1; }
uint32_t waveInGetDevCapsW(uintptr_t id, void *p, uint32_t size) { return id == 0 || (uint32_t)id == 0xFFFFFFFFu ? caps(p, size, "WAV file input (stand-in)", 0) : MMSYSERR_BADDEVICEID; }
uint32_t waveInGetDevCaps(uintptr_t id, void *p, uint32_t size) { return waveInGetDevCapsW(id, p, size); }
uint32_t waveInOpen(void **ph, intptr_t id, const WAVEFORMAT *fmt, WAVECB cb, uintptr_t inst, uint32_t flags) { return open_dev(ph, id, fmt, cb, inst, flags, 0); }
uint32_t waveInClose(void *h) { return close_dev(h); }
uint32_t waveInPrepareHeader(void *h, WAVEHDR *hdr, uint32_t size) { return set_flags(h, hdr, 1); }
uint32_t waveInUnprepareHeader(void *h, WAVEHDR *hdr, uint32_t size) { return set_flags(h, hdr, 0); }
uint32_t waveInAddBuffer(void *h, WAVEHDR *hdr, uint32_t size) { return queue(h, hdr); }
uint32_t waveInStart(void *h) { return control(h, 1); }
uint32_t waveInStop(void *h) { return control(h, 0); }
uint32_t waveInReset(void *h) { return control(h, -1); }

/* wave out */
int waveOutGetNumDevs(void) { return 1; }
uint32_t waveOutGetDevCapsW(uintptr_t id, void *p, uint32_t size) { return id == 0 || (uint32_t)id == 0xFFFFFFFFu ? caps(p, size, "Silent output (stand-in)", 1) : MMSYSERR_BADDEVICEID; }
uint32_t waveOutGetDevCaps(uintptr_t id, void *p, uint32_t size) { return waveOutGetDevCapsW(id, p, size); }
uint32_t waveOutOpen(void **ph, intptr_t id, const WAVEFORMAT *fmt, WAVECB cb, uintptr_t inst, uint32_t flags) { return open_dev(ph, id, fmt, cb, inst, flags, 1); }
uint32_t waveOutClose(void *h) { return close_dev(h); }
uint32_t waveOutPrepareHeader(void *h, WAVEHDR *hdr, uint32_t size) { return set_flags(h, hdr, 1); }
uint32_t waveOutUnprepareHeader(void *h, WAVEHDR *hdr, uint32_t size) { return set_flags(h, hdr, 0); }
uint32_t waveOutWrite(void *h, WAVEHDR *hdr, uint32_t size) { return queue(h, hdr); }
uint32_t waveOutReset(void *h) { return control(h, -1); }

/* mixer: no driver */
uint32_t mixerGetLineInfo(void *h, void *line, uint32_t flags) { return MMSYSERR_NODRIVER; }
