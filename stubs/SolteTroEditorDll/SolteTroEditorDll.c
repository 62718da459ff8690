/* Stand-in for the vendor's SolteTroEditorDll_x64.dll audio-editing engine, which
 * cannot be had for Linux. Same exports, built as libSolteTroEditorDll_x64.so.
 *  - Samples are kept in memory in the fixed inner format: s16le, 44100 Hz, stereo,
 *    interleaved; a copy is mirrored to a per-instance raw cache file.
 *  - Debian's `ffmpeg` program does all decoding, encoding and filters.
 *  - Playback is a silent device stand-in: a thread advances the position in real
 *    time and fires the callbacks, but no sound is played.
 *  - RegisterGT (licence registration) is always refused and stores nothing.
 * Positions are frames (samples per channel); ranges are [begin, end).
 * All functions return 0 on success and non-zero on failure. */
#define _GNU_SOURCE
#include <errno.h>
#include <limits.h>
#include <pthread.h>
#include <spawn.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <sys/wait.h>
#include <time.h>
#include <unistd.h>

#define API __attribute__((visibility("default")))
#define RATE 44100
#define CHANS 2
#define FRAME_BYTES (CHANS * 2)
#define MAX_UNDO 64

enum { CMD_COPY = 100, CMD_CUT = 101, CMD_PASTE = 102, CMD_INSERT_FILE = 103,
       CMD_DELETE = 105, CMD_INSERT_SILENCE = 106 };

typedef void (*ProgressCb)(int processed, int total, int index, int count);
typedef void (*StatusCb)(int result, int sampleRate, int channels);
typedef void (*PlaybackCb)(uint64_t currentPos, uint64_t totalPos, int channels);

extern char **environ;

typedef struct { int16_t *d; size_t n; } Buf;          /* n = frames */
typedef struct { Buf *v; size_t n; } Stack;            /* whole-buffer snapshots */

typedef struct {
    /* Locking: `op` serialises every operation that changes (or must see a stable)
     * sample buffer, and is held across ffmpeg runs. `mu` guards the fields for
     * quick readers; writers of cur/clip/undo/redo hold both. `pmu` guards the
     * playback thread handle. No callback is ever called with any of them held. */
    pthread_mutex_t op, mu, pmu;
    Buf cur, clip;
    Stack undo, redo;
    uint64_t saved_begin, saved_end;
    char cache[PATH_MAX];
    /* playback stand-in */
    pthread_t th;
    int th_live;                 /* a thread exists that must be joined (pmu) */
    int playing, stop;           /* accessed with __atomic builtins */
    uint64_t pbegin, pend;
    ProgressCb pstep; StatusCb pfinish; PlaybackCb ppos;
} Editor;

/* ---------- strings ---------- */

/* UTF-16 (n units, stops early at NUL) -> malloc'd UTF-8; lone surrogates -> U+FFFD. */
static char *utf16_to_utf8(const uint16_t *s, int n)
{
    if (!s) return NULL;
    if (n < 0) for (n = 0; s[n]; n++) {}
    char *o = malloc((size_t)n * 3 + 1), *p = o;
    if (!o) return NULL;
    for (int i = 0; i < n && s[i]; i++) {
        uint32_t c = s[i];
        if (c >= 0xD800 && c <= 0xDBFF && i + 1 < n && s[i + 1] >= 0xDC00 && s[i + 1] <= 0xDFFF)
            c = 0x10000 + ((c - 0xD800) << 10) + (s[++i] - 0xDC00);
        else if (c >= 0xD800 && c <= 0xDFFF)
            c = 0xFFFD;
        if (c < 0x80) *p++ = (char)c;
        else if (c < 0x800) { *p++ = (char)(0xC0 | c >> 6); *p++ = (char)(0x80 | (c & 0x3F)); }
        else if (c < 0x10000) {
            *p++ = (char)(0xE0 | c >> 12); *p++ = (char)(0x80 | ((c >> 6) & 0x3F));
            *p++ = (char)(0x80 | (c & 0x3F));
        } else {
            *p++ = (char)(0xF0 | c >> 18); *p++ = (char)(0x80 | ((c >> 12) & 0x3F));
            *p++ = (char)(0x80 | ((c >> 6) & 0x3F)); *p++ = (char)(0x80 | (c & 0x3F));
        }
    }
    *p = 0;
    return o;
}

/* UTF-8 -> NUL-terminated UTF-16 in out[cap]; -1 if it does not fit. */
static int utf8_to_utf16(const char *s, uint16_t *out, int cap)
{
    const unsigned char *p = (const unsigned char *)s;
    int k = 0;
    while (*p) {
        uint32_t c = *p++;
        int more = 0;
        if (c >= 0xF0) { more = 3; c &= 0x07; }
        else if (c >= 0xE0) { more = 2; c &= 0x0F; }
        else if (c >= 0xC0) { more = 1; c &= 0x1F; }
        else if (c >= 0x80) c = 0xFFFD;          /* stray continuation byte */
        for (; more && (*p & 0xC0) == 0x80; more--) c = (c << 6) | (*p++ & 0x3F);
        if (more || c > 0x10FFFF) c = 0xFFFD;     /* truncated sequence */
        if (c >= 0x10000) {
            if (k + 2 >= cap) return -1;
            c -= 0x10000;
            out[k++] = (uint16_t)(0xD800 | (c >> 10));
            out[k++] = (uint16_t)(0xDC00 | (c & 0x3FF));
        } else {
            if (k + 1 >= cap) return -1;
            out[k++] = (uint16_t)c;
        }
    }
    if (k >= cap) return -1;
    out[k] = 0;
    return 0;
}

/* ---------- buffers and files ---------- */

static void buf_free(Buf *b) { free(b->d); b->d = NULL; b->n = 0; }

static void stack_clear(Stack *s)
{
    for (size_t i = 0; i < s->n; i++) buf_free(&s->v[i]);
    free(s->v); s->v = NULL; s->n = 0;
}

static int stack_push(Stack *s, Buf b)
{
    if (s->n == MAX_UNDO) {                      /* drop the oldest snapshot */
        buf_free(&s->v[0]);
        memmove(s->v, s->v + 1, (s->n - 1) * sizeof(Buf));
        s->n--;
    }
    Buf *v = realloc(s->v, (s->n + 1) * sizeof(Buf));
    if (!v) return -1;
    s->v = v;
    s->v[s->n++] = b;
    return 0;
}

/* out = src[0,at) + ins (nins frames; zeros if ins is NULL) + src[at+del, end) */
static int splice(const Buf *src, size_t at, size_t del, const int16_t *ins, size_t nins, Buf *out)
{
    size_t n = src->n - del + nins;
    out->d = malloc(n ? n * FRAME_BYTES : 1);
    if (!out->d) return -1;
    out->n = n;
    if (at) memcpy(out->d, src->d, at * FRAME_BYTES);
    if (ins) memcpy(out->d + at * CHANS, ins, nins * FRAME_BYTES);
    else memset(out->d + at * CHANS, 0, nins * FRAME_BYTES);
    if (src->n > at + del)
        memcpy(out->d + (at + nins) * CHANS, src->d + (at + del) * CHANS, (src->n - at - del) * FRAME_BYTES);
    return 0;
}

static int copy_range(const Buf *src, size_t b, size_t e, Buf *out)
{
    if (!(out->d = malloc((e - b) * FRAME_BYTES))) return -1;
    out->n = e - b;
    memcpy(out->d, src->d + b * CHANS, (e - b) * FRAME_BYTES);
    return 0;
}

static int write_raw(const char *path, const int16_t *d, size_t frames)
{
    FILE *f = fopen(path, "wb");
    if (!f) return -1;
    size_t w = frames ? fwrite(d, FRAME_BYTES, frames, f) : 0;
    return (fclose(f) == 0 && w == frames) ? 0 : -1;
}

static int read_raw(const char *path, Buf *out)
{
    struct stat st;
    FILE *f = fopen(path, "rb");
    if (!f) return -1;
    if (fstat(fileno(f), &st) != 0 || !S_ISREG(st.st_mode)) { fclose(f); return -1; }
    size_t n = (size_t)st.st_size / FRAME_BYTES;
    int16_t *d = malloc(n ? n * FRAME_BYTES : 1);
    if (!d || (n && fread(d, FRAME_BYTES, n, f) != n)) { free(d); fclose(f); return -1; }
    fclose(f);
    out->d = d; out->n = n;
    return 0;
}

static int is_file(const char *path)
{
    struct stat st;
    return path && stat(path, &st) == 0 && S_ISREG(st.st_mode);
}

/* Unique name in $TMPDIR (or /tmp): soltetro_<pid>_<counter>.<ext> */
static void tmp_path(char *out, const char *ext)
{
    static unsigned counter;
    const char *dir = getenv("TMPDIR");
    if (!dir || !*dir) dir = "/tmp";
    snprintf(out, PATH_MAX, "%s/soltetro_%d_%u.%s", dir, (int)getpid(),
             __atomic_fetch_add(&counter, 1, __ATOMIC_RELAXED), ext);
}

/* ---------- ffmpeg ---------- */

/* Runs `ffmpeg -nostdin -hide_banner -loglevel error -y <args...>` without a shell. */
static int ffmpeg(const char *const *args)
{
    const char *argv[40] = { "ffmpeg", "-nostdin", "-hide_banner", "-loglevel", "error", "-y" };
    int n = 6, st = 0;
    while (*args && n < 39) argv[n++] = *args++;
    argv[n] = NULL;
    pid_t pid, w;
    if (posix_spawnp(&pid, "ffmpeg", NULL, NULL, (char *const *)argv, environ) != 0) return -1;
    while ((w = waitpid(pid, &st, 0)) < 0 && errno == EINTR) {}
    /* ECHILD: a host runtime's SIGCHLD handler reaped it first; the caller's check
     * of the output file decides. */
    if (w < 0) return errno == ECHILD ? 0 : -1;
    return (WIFEXITED(st) && WEXITSTATUS(st) == 0) ? 0 : -1;
}

/* Any audio file -> samples in the inner format (a mono source goes into both channels at its own level). */
static int decode_file(const char *path, Buf *out)
{
    char raw[PATH_MAX];
    if (!is_file(path)) return -1;
    tmp_path(raw, "raw");
    const char *a[] = { "-i", path, "-vn", "-af", "pan=stereo|FL<FL+FC|FR<FR+FC", "-f", "s16le", "-ar", "44100", "-ac", "2", raw, NULL };
    int r = ffmpeg(a) == 0 ? read_raw(raw, out) : -1;
    unlink(raw);
    return r;
}

/* Frames [b,e) of src -> audio file `path` (format by extension; .pcm/.raw written as-is). */
static int encode_file(const Buf *src, size_t b, size_t e, const char *path)
{
    char raw[PATH_MAX];
    const char *ext = strrchr(path, '.');
    if (ext && (!strcasecmp(ext, ".pcm") || !strcasecmp(ext, ".raw")))
        return write_raw(path, src->d + b * CHANS, e - b);
    tmp_path(raw, "raw");
    const char *a[] = { "-f", "s16le", "-ar", "44100", "-ac", "2", "-i", raw, path, NULL };
    int r = (write_raw(raw, src->d + b * CHANS, e - b) == 0 && ffmpeg(a) == 0 && is_file(path)) ? 0 : -1;
    unlink(raw);
    return r;
}

/* ---------- editing core (called with e->op held) ---------- */

static void write_cache(Editor *e) { write_raw(e->cache, e->cur.d, e->cur.n); }

/* Installs nb as the new samples. undoable: push the old buffer on undo and clear
 * redo; otherwise (import/restore) clear the whole history. */
static int commit(Editor *e, Buf nb, int undoable)
{
    int r = 0;
    pthread_mutex_lock(&e->mu);
    if (undoable) {
        if (stack_push(&e->undo, e->cur) != 0) r = -1;
        else stack_clear(&e->redo);
    } else {
        stack_clear(&e->undo);
        stack_clear(&e->redo);
        buf_free(&e->cur);
    }
    if (r == 0) e->cur = nb;
    pthread_mutex_unlock(&e->mu);
    if (r != 0) { buf_free(&nb); return r; }
    write_cache(e);
    return 0;
}

static int edit_splice(Editor *e, size_t at, size_t del, const int16_t *ins, size_t nins)
{
    Buf nb;
    if (splice(&e->cur, at, del, ins, nins, &nb) != 0) return -1;
    return commit(e, nb, 1);
}

static int set_clipboard(Editor *e, uint64_t b, uint64_t en)
{
    Buf c;
    if (copy_range(&e->cur, b, en, &c) != 0) return -1;
    pthread_mutex_lock(&e->mu);
    buf_free(&e->clip);
    e->clip = c;
    pthread_mutex_unlock(&e->mu);
    return 0;
}

/* Runs the ffmpeg audio filter string on frames [b,en) and splices the result in. */
static int apply_filter(Editor *e, uint64_t b, uint64_t en, const char *flt)
{
    char in[PATH_MAX], out[PATH_MAX];
    Buf seg = { NULL, 0 };
    int r = -1;
    if (!flt || !*flt || b >= en || en > e->cur.n) return -1;
    tmp_path(in, "raw");
    tmp_path(out, "raw");
    const char *a[] = { "-f", "s16le", "-ar", "44100", "-ac", "2", "-i", in, "-af", flt,
                        "-f", "s16le", "-ar", "44100", "-ac", "2", out, NULL };
    if (write_raw(in, e->cur.d + b * CHANS, en - b) == 0 && ffmpeg(a) == 0 && read_raw(out, &seg) == 0)
        r = edit_splice(e, b, en - b, seg.d, seg.n);
    buf_free(&seg);
    unlink(in);
    unlink(out);
    return r;
}

/* Reports the outcome: progress(100,0,1,1) on success, then finish(result,44100,2). */
static int done(int r, ProgressCb progress, StatusCb finish)
{
    if (r == 0 && progress) progress(100, 0, 1, 1);
    if (finish) finish(r, RATE, CHANS);
    return r;
}

/* ---------- instance ---------- */

API int RegisterGT(const uint16_t *sPath, int nPath, const uint16_t *sPwd, int nPwd)
{
    (void)sPath; (void)nPath; (void)sPwd; (void)nPwd;
    return -1;                                   /* licence registration: always refused */
}

API void *NewAudioEditorInstance(void)
{
    Editor *e = calloc(1, sizeof *e);
    if (!e) return NULL;
    pthread_mutex_init(&e->op, NULL);
    pthread_mutex_init(&e->mu, NULL);
    pthread_mutex_init(&e->pmu, NULL);
    tmp_path(e->cache, "pcm");
    return e;
}

API int StopPlay(void *h);

API int FreeAudioEditorInstance(void *h)
{
    Editor *e = h;
    if (!e) return -1;
    StopPlay(e);
    pthread_mutex_lock(&e->op);                  /* wait for a running command */
    unlink(e->cache);
    buf_free(&e->cur);
    buf_free(&e->clip);
    stack_clear(&e->undo);
    stack_clear(&e->redo);
    pthread_mutex_unlock(&e->op);
    pthread_mutex_destroy(&e->op);
    pthread_mutex_destroy(&e->mu);
    pthread_mutex_destroy(&e->pmu);
    free(e);
    return 0;
}

API int GetEditorInnerSampleRate(void *h) { (void)h; return RATE; }
API int GetEditorInnerChannels(void *h) { (void)h; return CHANS; }
API int GetEditorInnerByteSizePerSample(void *h) { (void)h; return 2; }

API int GetEditorLocalCacheFile(void *h, uint16_t *buf, int bufLen)
{
    Editor *e = h;
    if (!e || !buf || bufLen <= 0) return -1;
    return utf8_to_utf16(e->cache, buf, bufLen);
}

API int ClearCache(void *h)
{
    Editor *e = h;
    if (!e) return -1;
    pthread_mutex_lock(&e->op);
    unlink(e->cache);
    pthread_mutex_unlock(&e->op);
    return 0;
}

/* Small lock-protected getters/setters. */
#define LOCKED(type, expr) \
    Editor *e = h; type v; if (!e) return 0; \
    pthread_mutex_lock(&e->mu); v = (expr); pthread_mutex_unlock(&e->mu); return v

API int SetCurrentSavedBeginPos(void *h, uint64_t begin) { LOCKED(int, (e->saved_begin = begin, 0)); }
API uint64_t GetCurrentSavedBeginPos(void *h) { LOCKED(uint64_t, e->saved_begin); }
API int SetCurrentSavedEndPos(void *h, uint64_t end) { LOCKED(int, (e->saved_end = end, 0)); }
API uint64_t GetCurrentSavedEndPos(void *h) { LOCKED(uint64_t, e->saved_end); }
API int IsEnablePaste(void *h) { LOCKED(int, e->clip.n > 0); }
API uint64_t GetClipboardSamplesPerChannel(void *h) { LOCKED(uint64_t, e->clip.n); }
API uint64_t GetEditorSamplesPerChannel(void *h) { LOCKED(uint64_t, e->cur.n); }
API int IsEnableUndo(void *h) { LOCKED(int, e->undo.n > 0); }
API int IsEnableRedo(void *h) { LOCKED(int, e->redo.n > 0); }

/* Undo/Redo: move the current buffer onto `to`, pop `from` as current. */
static int swap_history(Editor *e, Stack *from, Stack *to)
{
    int r = -1;
    if (!e) return -1;
    pthread_mutex_lock(&e->op);
    pthread_mutex_lock(&e->mu);
    if (from->n > 0 && stack_push(to, e->cur) == 0) {
        e->cur = from->v[--from->n];
        r = 0;
    }
    pthread_mutex_unlock(&e->mu);
    if (r == 0) write_cache(e);
    pthread_mutex_unlock(&e->op);
    return r;
}

API int Undo(void *h) { Editor *e = h; return e ? swap_history(e, &e->undo, &e->redo) : -1; }
API int Redo(void *h) { Editor *e = h; return e ? swap_history(e, &e->redo, &e->undo) : -1; }

/* ---------- files ---------- */

/* Import (decode=1) or restore from a raw inner-format file (decode=0). */
static int load(void *h, const uint16_t *file, int n, int decode, ProgressCb progress, StatusCb finish)
{
    Editor *e = h;
    char *path = utf16_to_utf8(file, n);
    Buf nb = { NULL, 0 };
    int r = -1;
    if (e && is_file(path)) {
        pthread_mutex_lock(&e->op);
        r = decode ? decode_file(path, &nb) : read_raw(path, &nb);
        if (r == 0) r = commit(e, nb, 0);
        pthread_mutex_unlock(&e->op);
    }
    free(path);
    return done(r, progress, finish);
}

API int ImportAudioFile(void *h, const uint16_t *file, int n, ProgressCb progress, StatusCb finish)
{
    return load(h, file, n, 1, progress, finish);
}

API int RestoreEditorFromPCMFile(void *h, const uint16_t *pcm, int n, ProgressCb progress, StatusCb finish)
{
    return load(h, pcm, n, 0, progress, finish);
}

/* whole=1: save everything; otherwise frames [b,en). */
static int save(void *h, const uint16_t *file, int n, int whole, uint64_t b, uint64_t en,
                ProgressCb progress, StatusCb finish)
{
    Editor *e = h;
    char *path = utf16_to_utf8(file, n);
    int r = -1;
    if (e && path && *path) {
        pthread_mutex_lock(&e->op);
        if (whole) { b = 0; en = e->cur.n; }
        if (b < en && en <= e->cur.n) r = encode_file(&e->cur, b, en, path);
        pthread_mutex_unlock(&e->op);
    }
    free(path);
    return done(r, progress, finish);
}

API int SaveToAudioFile(void *h, const uint16_t *file, int n, ProgressCb progress, StatusCb finish)
{
    return save(h, file, n, 1, 0, 0, progress, finish);
}

API int SaveSelectedToAudioFile(void *h, const uint16_t *file, int n, uint64_t begin, uint64_t end,
                                ProgressCb progress, StatusCb finish)
{
    return save(h, file, n, 0, begin, end, progress, finish);
}

/* ---------- playback stand-in ---------- */

static void *play_thread(void *arg)
{
    Editor *e = arg;
    struct timespec t0, t, tick = { 0, 20 * 1000 * 1000 };
    uint64_t b = e->pbegin, en = e->pend, pos = b;
    clock_gettime(CLOCK_MONOTONIC, &t0);
    while (!__atomic_load_n(&e->stop, __ATOMIC_ACQUIRE) && pos < en) {
        nanosleep(&tick, NULL);
        if (__atomic_load_n(&e->stop, __ATOMIC_ACQUIRE)) break;
        clock_gettime(CLOCK_MONOTONIC, &t);
        double secs = (double)(t.tv_sec - t0.tv_sec) + (double)(t.tv_nsec - t0.tv_nsec) / 1e9;
        pos = b + (uint64_t)(secs * RATE);
        if (pos > en) pos = en;
        if (e->ppos) e->ppos(pos, en, CHANS);
        if (e->pstep && !__atomic_load_n(&e->stop, __ATOMIC_ACQUIRE))
            e->pstep((int)((pos - b) * 100 / (en - b)), 0, 1, 1);
    }
    __atomic_store_n(&e->playing, 0, __ATOMIC_RELEASE);
    /* Only the end of the range is reported: after StopPlay the caller's window may
     * already be gone (a dialog closed during playback), so nothing is called back. */
    if (e->pfinish && !__atomic_load_n(&e->stop, __ATOMIC_ACQUIRE)) e->pfinish(0, RATE, CHANS);
    return NULL;
}

API int IsPlaying(void *h)
{
    Editor *e = h;
    return e ? __atomic_load_n(&e->playing, __ATOMIC_ACQUIRE) : 0;
}

/* Called with pmu held. Joins the thread, so it waits for a callback in progress:
 * never call it from the playback thread itself (i.e. from a playback callback). */
static void stop_locked(Editor *e)
{
    if (!e->th_live) return;
    __atomic_store_n(&e->stop, 1, __ATOMIC_RELEASE);
    pthread_join(e->th, NULL);
    e->th_live = 0;
}

API int StopPlay(void *h)
{
    Editor *e = h;
    if (!e) return -1;
    pthread_mutex_lock(&e->pmu);
    stop_locked(e);
    pthread_mutex_unlock(&e->pmu);
    return 0;
}

API int Play(void *h, uint64_t begin, uint64_t end, ProgressCb step, StatusCb finish, PlaybackCb poschanged)
{
    Editor *e = h;
    if (!e || begin >= end || end > GetEditorSamplesPerChannel(e)) return -1;
    pthread_mutex_lock(&e->pmu);
    stop_locked(e);
    e->pbegin = begin; e->pend = end;
    e->pstep = step; e->pfinish = finish; e->ppos = poschanged;
    __atomic_store_n(&e->stop, 0, __ATOMIC_RELEASE);
    __atomic_store_n(&e->playing, 1, __ATOMIC_RELEASE);
    int r = pthread_create(&e->th, NULL, play_thread, e) == 0 ? 0 : -1;
    if (r == 0) e->th_live = 1;
    else __atomic_store_n(&e->playing, 0, __ATOMIC_RELEASE);
    pthread_mutex_unlock(&e->pmu);
    return r;
}

/* ---------- waveform ---------- */

/* n peak values (|sample|/32768) of channel ch over the whole buffer. */
static void peaks(const Buf *b, int ch, double *out, int n)
{
    for (int i = 0; i < n; i++) {
        size_t s = (size_t)((unsigned __int128)b->n * i / n);
        size_t t = (size_t)((unsigned __int128)b->n * (i + 1) / n);
        if (t <= s) t = s + 1;                   /* fewer frames than buckets */
        int m = 0;
        for (size_t f = s; f < t && f < b->n; f++) {
            int v = abs(b->d[f * CHANS + ch]);
            if (v > m) m = v;
        }
        out[i] = m / 32768.0;
    }
}

API int GetDrawData(void *h, double *left, int nLeft, double *right, int nRight,
                    ProgressCb progress, StatusCb finish)
{
    Editor *e = h;
    if (!e) return done(-1, progress, finish);
    pthread_mutex_lock(&e->mu);
    if (left && nLeft > 0) peaks(&e->cur, 0, left, nLeft);
    if (right && nRight > 0) peaks(&e->cur, 1, right, nRight);
    pthread_mutex_unlock(&e->mu);
    return done(0, progress, finish);
}

/* ---------- commands ---------- */

API int RunCommand0(void *h, int cmd, uint64_t p1, uint64_t p2, ProgressCb progress, StatusCb finish)
{
    Editor *e = h;
    int r = -1;
    if (!e) return done(-1, progress, finish);
    pthread_mutex_lock(&e->op);
    size_t n = e->cur.n;
    int range_ok = p1 < p2 && p2 <= n;
    switch (cmd) {
    case CMD_COPY:
        if (range_ok) r = set_clipboard(e, p1, p2);
        break;
    case CMD_CUT:
        if (range_ok && set_clipboard(e, p1, p2) == 0) r = edit_splice(e, p1, p2 - p1, NULL, 0);
        break;
    case CMD_PASTE:
        if (p1 <= n && e->clip.n > 0) r = edit_splice(e, p1, 0, e->clip.d, e->clip.n);
        break;
    case CMD_DELETE:
        if (range_ok) r = edit_splice(e, p1, p2 - p1, NULL, 0);
        break;
    }
    pthread_mutex_unlock(&e->op);
    return done(r, progress, finish);
}

API int RunCommand1S(void *h, int cmd, uint64_t p1, uint64_t p2, const uint16_t *s1, int nS1,
                     ProgressCb progress, StatusCb finish)
{
    Editor *e = h;
    char *s = utf16_to_utf8(s1, nS1);
    int r = -1;
    if (e && s) {
        pthread_mutex_lock(&e->op);
        if (cmd == CMD_INSERT_FILE) {
            Buf ins = { NULL, 0 };
            if (p1 <= e->cur.n && decode_file(s, &ins) == 0) r = edit_splice(e, p1, 0, ins.d, ins.n);
            buf_free(&ins);
        } else {
            r = apply_filter(e, p1, p2, s);
        }
        pthread_mutex_unlock(&e->op);
    }
    free(s);
    return done(r, progress, finish);
}

API int RunCommand1D(void *h, int cmd, uint64_t p1, uint64_t p2, double d1,
                     ProgressCb progress, StatusCb finish)
{
    Editor *e = h;
    int r = -1;
    (void)p2;
    if (e && cmd == CMD_INSERT_SILENCE && d1 > 0 && d1 < 1e6) {
        pthread_mutex_lock(&e->op);
        size_t frames = (size_t)(d1 * RATE + 0.5);
        if (p1 <= e->cur.n && frames > 0) r = edit_splice(e, p1, 0, NULL, frames);
        pthread_mutex_unlock(&e->op);
    }
    return done(r, progress, finish);
}

API int RunCommand4SIII(void *h, int cmd, uint64_t p1, uint64_t p2, const uint16_t *s1, int nS1,
                        int i1, int i2, int i3, ProgressCb progress, StatusCb finish)
{
    Editor *e = h;
    char *s = utf16_to_utf8(s1, nS1);
    int r = -1;
    (void)cmd; (void)i1; (void)i2; (void)i3;
    if (e && s) {
        pthread_mutex_lock(&e->op);
        r = apply_filter(e, p1, p2, s);
        pthread_mutex_unlock(&e->op);
    }
    free(s);
    return done(r, progress, finish);
}
