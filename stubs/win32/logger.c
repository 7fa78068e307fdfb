/* Stand-in for the data logger behind the USB interface (a rotating-disk acceleration logger).
 * It parses the SolnoRel frames the host writes and queues the replies the host reads, framed,
 * escaped and checksummed as 001_Rotator/src/SolnoRel/communication.cs does it. It keeps a clock
 * (seconds since 2000-01-01, local time), an E2ROM and a flash of 4-byte samples; a started mission
 * takes one sample every `period` seconds while a simulated disk turns STEP_DEG degrees a sample.
 * Environment: STUB_LOGGER_SERIAL [4100010001], STUB_LOGGER_VOLTS [3.0], STUB_LOGGER_SAMPLES [600]
 * (samples of the stopped mission held at power-up). */
#define _GNU_SOURCE
#include "logger.h"

#include <math.h>
#include <pthread.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>

#define MODEL 0x0109            /* IncliDisk (low nibble 9) with battery measure (0x100) */
#define VERSION 0x0301
#define FLASH_SIZE 131072u
#define E2ROM_SIZE 1024u
#define SLOTS (FLASH_SIZE / 4 - 1) /* the last slot stays erased: two 0xFFFF words end the data */
#define NEVER 0xFFFFFFFFu
#define STEP_DEG 30.0
#define PI 3.14159265358979323846
#define POWERUP_PERIOD 10u
#define T_COUNTS 1884           /* 1884 * -0.11049724 + 229.64 = 21.46 C */

#define FLAG_STARTED 0x8000
#define FLAG_STOPPED 0x4000
#define FLAG_MEMFULL 0x2000

#define MAX_CONTENT 2048
#define OUT_MAX 65536

enum { stWaitStart, stWaitDest, stWaitSource, stWaitType, stWaitSize1, stWaitSize2, stWaitSeq1,
       stWaitSeq2, stWaitData, stWaitSum1, stWaitSum2 };

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static pthread_once_t once = PTHREAD_ONCE_INIT;

static double volts;
static uint32_t clock0;         /* seconds since 2000 at init */
static struct timespec mono0;

static unsigned char e2rom[E2ROM_SIZE];
static unsigned char flash[FLASH_SIZE];
static uint32_t disk;           /* samples taken so far: the disk has turned disk * STEP_DEG */

static struct {
    uint32_t start, period, epoch, stop, count;
    uint16_t flags, averages, checkPeriod, checkTrigger;
} m;

/* receiver, as communication.getPacket but taking any destination */
static int rcvState, rcvEscapeNext;
static unsigned rcvSub, rcvSum1, rcvSum2;
static unsigned char rcvType;
static unsigned rcvSize, rcvSeq;
static unsigned char rcvContent[MAX_CONTENT];

static unsigned char out[OUT_MAX];
static int outLen;

static uint32_t now(void)
{
    struct timespec t;
    clock_gettime(CLOCK_MONOTONIC, &t);
    return clock0 + (uint32_t) (t.tv_sec - mono0.tv_sec - (t.tv_nsec < mono0.tv_nsec));
}

static void put16(unsigned char *p, unsigned v)
{
    p[0] = (unsigned char) v;
    p[1] = (unsigned char) (v >> 8);
}

static void put32(unsigned char *p, uint32_t v)
{
    put16(p, v & 0xFFFF);
    put16(p + 2, v >> 16);
}

static unsigned get16(const unsigned char *p)
{
    return p[0] | (unsigned) p[1] << 8;
}

static uint32_t get32(const unsigned char *p)
{
    return get16(p) | (uint32_t) get16(p + 2) << 16;
}

/* One 4-byte flash record for disk position k: T (13 bits), x, y, z (6-bit two's complement at
 * 31.25 counts per g). The disk turns about its own z axis, so gravity runs round x and y. */
static void encodeSample(uint32_t k, unsigned char *b)
{
    double a = fmod(k * STEP_DEG, 360.0) * PI / 180.0;
    unsigned x = (unsigned) lround(31.0 * cos(a)) & 63;
    unsigned y = (unsigned) lround(31.0 * sin(a)) & 63;
    unsigned z = 2;
    unsigned T = (unsigned) (T_COUNTS + lround(9.0 * sin(2.0 * PI * (k % 300) / 300.0)));

    b[0] = (unsigned char) ((T & 31) << 3 | (x & 1) << 2 | (y & 1) << 1 | (z & 1));
    b[1] = (unsigned char) (T >> 5);
    b[2] = (unsigned char) (((y >> 1) & 7) << 5 | ((z >> 1) & 31));
    b[3] = (unsigned char) (((x >> 1) & 31) << 2 | ((y >> 4) & 3));
}

static void takeSample(void)
{
    encodeSample(disk++, flash + 4 * m.count++);
}

/* Takes the samples that fell due since the last call. */
static void advance(void)
{
    uint32_t t;
    uint64_t due;

    if (!(m.flags & FLAG_STARTED) || (m.flags & (FLAG_STOPPED | FLAG_MEMFULL)) || m.period == 0
        || m.start == NEVER)
        return;
    t = now() - m.epoch;
    while (m.count < SLOTS) {
        due = m.start + (uint64_t) m.period * m.count;
        if (due > t || (m.stop != NEVER && due >= m.stop))
            break;
        takeSample();
    }
    if (m.count == SLOTS)
        m.flags |= FLAG_MEMFULL;
    else if (m.stop != NEVER && t >= m.stop)
        m.flags |= FLAG_STOPPED;
}

static void init(void)
{
    const char *s;
    unsigned long serial = 4100010001UL, samples = 600;
    time_t wall = time(NULL);
    struct tm lt;

    if ((s = getenv("STUB_LOGGER_SERIAL")) && *s)
        serial = strtoul(s, NULL, 10);
    volts = 3.0;
    if ((s = getenv("STUB_LOGGER_VOLTS")) && *s)
        volts = strtod(s, NULL);
    if ((s = getenv("STUB_LOGGER_SAMPLES")) && *s)
        samples = strtoul(s, NULL, 10);
    if (samples > SLOTS)
        samples = SLOTS;

    localtime_r(&wall, &lt);
    clock0 = (uint32_t) (wall + lt.tm_gmtoff - 946684800);
    clock_gettime(CLOCK_MONOTONIC, &mono0);

    put32(e2rom, (uint32_t) serial);
    {
        float intercept = 229.64f, slope = -0.11049724f;
        memcpy(e2rom + 4, &intercept, 4);
        memcpy(e2rom + 8, &slope, 4);
    }
    put32(e2rom + 80, clock0 - 30u * 86400u);  /* calibrated a month ago */
    put32(e2rom + 84, clock0 + 335u * 86400u); /* valid for a year */
    memset(e2rom + 236, 0xFF, 8);              /* no recovery data */
    memcpy(e2rom + 514, "Rotator", 7);

    memset(flash, 0xFF, sizeof flash);
    m.start = 0;
    m.period = POWERUP_PERIOD;
    m.epoch = clock0 - (uint32_t) samples * POWERUP_PERIOD;
    m.stop = NEVER;
    m.flags = FLAG_STARTED | FLAG_STOPPED;
    m.averages = 3;
    m.checkPeriod = 60;
    while (m.count < samples)
        takeSample();
}

void logger_init(void)
{
    pthread_once(&once, init);
}

/* Frame writer, as communication.putPacket. */
static unsigned char frame[2 * MAX_CONTENT + 64];
static int frameLen;
static unsigned sndSum1, sndSum2;
static unsigned char sndEscape;

static void putRaw(unsigned char b)
{
    frame[frameLen++] = b;
}

static void putBytes(const unsigned char *p, unsigned n)
{
    unsigned char b;
    while (n--) {
        b = *p++;
        sndSum1 += b;
        if (sndSum1 >= 0xff) sndSum1 -= 0xff;
        sndSum2 += sndSum1;
        if (sndSum2 >= 0xff) sndSum2 -= 0xff;
        if (b >= 0xfe) {
            if (sndEscape == 0)
                putRaw(0xfe);
            sndEscape = (unsigned char) (sndEscape << 2 | ((b & 3) - 1));
            if (sndEscape & 0xc0) {
                putRaw(sndEscape);
                sndEscape = 0;
            }
        } else {
            if (sndEscape != 0) {
                putRaw(sndEscape);
                sndEscape = 0;
            }
            putRaw(b);
        }
    }
}

static void putByte(unsigned char b)
{
    putBytes(&b, 1);
}

static void reply(int leadingZero, const unsigned char *content, unsigned size)
{
    unsigned char h[7];
    unsigned right;

    frameLen = 0;
    sndSum1 = sndSum2 = 0;
    sndEscape = 0;
    if (leadingZero)
        putRaw(0x00);
    putRaw(0xff);
    h[0] = 0xff;                /* dest: the host */
    h[1] = 0x01;                /* source */
    h[2] = rcvType;
    put16(h + 3, size);
    put16(h + 5, rcvSeq);
    putBytes(h, 7);
    putBytes(content, size);
    right = sndSum1 + sndSum2;
    if (right >= 0xff) right -= 0xff;
    {
        unsigned char left = (unsigned char) sndSum2;
        putByte((unsigned char) (0xff - right));
        putByte(left);
    }
    if (sndEscape != 0)
        putRaw(sndEscape);
    if (outLen + frameLen <= OUT_MAX) {
        memcpy(out + outLen, frame, frameLen);
        outLen += frameLen;
    }
}

static void copyOrErased(unsigned char *dst, const unsigned char *src, uint32_t srcSize,
                         uint32_t ofs, unsigned n)
{
    unsigned i;
    for (i = 0; i < n; i++)
        dst[i] = ofs + i < srcSize ? src[ofs + i] : 0xFF;
}

static void storeE2rom(uint32_t ofs)
{
    unsigned i;
    for (i = 0; i < 64 && i < rcvSize && ofs + i < E2ROM_SIZE; i++)
        e2rom[ofs + i] = rcvContent[i];
}

static void handle(void)
{
    unsigned char c[MAX_CONTENT];
    const unsigned char *q = rcvContent;
    uint32_t t;

    memset(c, 0, sizeof c);
    advance();
    t = now();
    switch (rcvType) {
    case 0x01: /* NET_CONNECT: 0x5AA5 check, 0 link/unlink, 0xFFFF link step 2 */
        put16(c, rcvSize >= 2 ? get16(q) : 0);
        put16(c + 2, MODEL);
        put16(c + 4, VERSION);
        put32(c + 6, clock0);
        put32(c + 10, t - clock0);
        put32(c + 14, FLASH_SIZE);
        put32(c + 18, E2ROM_SIZE);
        put32(c + 22, m.count);
        memcpy(c + 26, e2rom, 4);
        memcpy(c + 30, e2rom + 514, 16);
        reply(0, c, 46);
        break;
    case 0x10: /* NET_READ_E2ROM */
        copyOrErased(c, e2rom, E2ROM_SIZE, 256u * rcvSeq, 256);
        reply(0, c, 256);
        break;
    case 0x11: /* NET_WRITE_E2ROM */
        storeE2rom(64u * rcvSeq);
        reply(0, rcvContent, 64);
        break;
    case 0x12: /* NET_WRITE_CALIBRATION: sequences 0x55AA..0x55AD */
        if (rcvSeq >= 0x55AA && rcvSeq <= 0x55AD)
            storeE2rom(64u * (rcvSeq - 0x55AA));
        reply(0, rcvContent, 64);
        break;
    case 0x20: /* NET_READ_FLASH */
        copyOrErased(c, flash, FLASH_SIZE, 255u * rcvSeq, 255);
        reply(0, c, 255);
        break;
    case 0x30: /* NET_START_MISSION: size 0 asks, otherwise a new mission */
        if (rcvSize >= 8) {
            m.start = get32(q);
            m.period = get32(q + 4);
            m.flags = (uint16_t) ((rcvSize >= 10 ? get16(q + 8) : 0) | FLAG_STARTED);
            m.flags &= (uint16_t) ~(FLAG_STOPPED | FLAG_MEMFULL);
            m.epoch = t;        /* the logger's own clock; start and stop count from here */
            m.stop = rcvSize >= 26 ? get32(q + 22) : NEVER;
            m.averages = rcvSize >= 28 ? (uint16_t) get16(q + 26) : 3;
            m.checkPeriod = rcvSize >= 30 ? (uint16_t) get16(q + 28) : 60;
            m.checkTrigger = rcvSize >= 32 ? (uint16_t) get16(q + 30) : 0;
            memset(flash, 0xFF, 4u * m.count);
            m.count = 0;
            advance();
        }
        put32(c, m.start);
        put32(c + 4, m.period);
        put16(c + 8, m.flags);
        put32(c + 10, m.epoch);
        put32(c + 14, t - m.epoch);
        put32(c + 18, m.start == NEVER ? NEVER : m.start + m.period * m.count);
        put32(c + 22, m.stop);
        put16(c + 26, m.averages);
        put16(c + 28, m.checkPeriod);
        put16(c + 30, m.checkTrigger);
        reply(0, c, 32);
        break;
    case 0x31: /* NET_STOP_MISSION: keeps the samples */
        m.flags |= FLAG_STOPPED;
        put16(c, m.flags);
        reply(0, c, 2);
        break;
    case 0x40: /* NET_SPOT_READ: the record as b2 b3 b0 b1, then done = 1 */
        {
            unsigned char b[4];
            encodeSample(t - clock0, b);
            c[0] = b[2];
            c[1] = b[3];
            c[2] = b[0];
            c[3] = b[1];
            c[4] = 1;
            reply(0, c, 8);
        }
        break;
    case 0xBA: /* battery: volts = 1248.06 / N; the host drops one byte before the frame */
        put16(c, volts > 0 ? (unsigned) lround(1248.06 / volts) : 0);
        reply(1, c, 2);
        break;
    default:
        break;
    }
}

static void rxData(unsigned char b)
{
    rcvSum1 += b;
    if (rcvSum1 >= 0xff) rcvSum1 -= 0xff;
    rcvSum2 += rcvSum1;
    if (rcvSum2 >= 0xff) rcvSum2 -= 0xff;

    switch (rcvState) {
    case stWaitDest:
        rcvState = stWaitSource;
        break;
    case stWaitSource:
        rcvState = stWaitType;
        break;
    case stWaitType:
        rcvType = b;
        rcvState = stWaitSize1;
        break;
    case stWaitSize1:
        rcvSize = b;
        rcvState = stWaitSize2;
        break;
    case stWaitSize2:
        rcvSize += (unsigned) b << 8;
        rcvState = rcvSize <= MAX_CONTENT ? stWaitSeq1 : stWaitStart;
        break;
    case stWaitSeq1:
        rcvSeq = b;
        rcvState = stWaitSeq2;
        break;
    case stWaitSeq2:
        rcvSeq += (unsigned) b << 8;
        rcvSub = 0;
        rcvState = rcvSize != 0 ? stWaitData : stWaitSum1;
        break;
    case stWaitData:
        rcvContent[rcvSub++] = b;
        if (rcvSub == rcvSize)
            rcvState = stWaitSum1;
        break;
    case stWaitSum1:
        rcvState = stWaitSum2;
        break;
    case stWaitSum2:
        rcvState = stWaitStart;
        if ((rcvSum1 == 0xff || rcvSum1 == 0) && (rcvSum2 == 0xff || rcvSum2 == 0))
            handle();
        break;
    default:
        rcvState = stWaitStart;
        break;
    }
}

void logger_rx(const unsigned char *bytes, int n)
{
    unsigned char b, code;
    int i, k;

    logger_init();
    pthread_mutex_lock(&lock);
    for (i = 0; i < n; i++) {
        b = bytes[i];
        if (b == 0xff) {
            rcvState = stWaitDest;
            rcvEscapeNext = 0;
            rcvSum1 = rcvSum2 = 0;
            continue;
        }
        if (b == 0xfe) {
            rcvEscapeNext = 1;
            continue;
        }
        if (rcvEscapeNext) {
            /* a code byte: each pair from the top, 01 = 0xfe, 10 = 0xff, 00 unused */
            rcvEscapeNext = 0;
            for (code = b, k = 0; k < 4; k++, code = (unsigned char) (code << 2)) {
                if ((code & 0xc0) == 0x40)
                    rxData(0xfe);
                else if ((code & 0xc0) == 0x80)
                    rxData(0xff);
            }
            continue;
        }
        rxData(b);
    }
    pthread_mutex_unlock(&lock);
}

int logger_tx(unsigned char *outBytes, int max)
{
    int n;

    logger_init();
    pthread_mutex_lock(&lock);
    n = outLen < max ? outLen : max;
    if (n > 0) {
        memcpy(outBytes, out, n);
        memmove(out, out + n, outLen - n);
        outLen -= n;
    }
    pthread_mutex_unlock(&lock);
    return n < 0 ? 0 : n;
}
