/* Stand-in for the two USB HID devices of the Rotator bench (see STANDIN.md):
 *  - the barometer, VID 0x04D8 PID 0x003F: report [0] id 0, [1] type, [2..] data; type 0x00 (ID)
 *    answers its name, type 0x01 (VALUES) answers temperature and pressure in signed
 *    little-endian tenths from STUB_BAROMETER_C [21.5] and STUB_BAROMETER_HPA [1013.2];
 *    with nothing to answer a read waits briefly and gives a report of type 0xFF;
 *  - the logger interface, product string "SDI ...": report [0] id 0, [1] byte count 0..63, then
 *    that many bytes of the SolnoRel stream, handed to and taken from the simulated logger
 *    (logger.c); with nothing to send a read waits briefly and gives a report with count 0. */
#include <math.h>
#include <pthread.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>

#include "devices.h"
#include "logger.h"

#define BAROMETER_IDLE_MS 100
#define INTERFACE_IDLE_MS 20
#define QUEUE_SIZE 16

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static pthread_cond_t barometer_ready = PTHREAD_COND_INITIALIZER;
static pthread_cond_t interface_ready = PTHREAD_COND_INITIALIZER;

static void deadline(struct timespec *t, int ms)
{
    clock_gettime(CLOCK_REALTIME, t);
    t->tv_nsec += (long)ms * 1000000L;
    t->tv_sec += t->tv_nsec / 1000000000L;
    t->tv_nsec %= 1000000000L;
}

/* ---- barometer ---- */

static unsigned char barometer_queue[QUEUE_SIZE][REPORT_SIZE];
static int barometer_head, barometer_count;

static double env_value(const char *name, double fallback)
{
    const char *s = getenv(name);
    return s && *s ? atof(s) : fallback;
}

static void put_tenths(unsigned char *p, double value)
{
    short t = (short)lround(value * 10.0);
    p[0] = (unsigned char)(t & 0xFF);
    p[1] = (unsigned char)((t >> 8) & 0xFF);
}

static void barometer_write(const unsigned char *report, int n)
{
    unsigned char reply[REPORT_SIZE];
    if (n < 2)
        return;
    memset(reply, 0, sizeof reply);
    reply[1] = report[1];
    switch (report[1]) {
    case 0x00:
        strcpy((char *)reply + 2, "USB Barometer");
        break;
    case 0x01:
        reply[2] = 1;
        put_tenths(reply + 3, env_value("STUB_BAROMETER_C", 21.5));
        put_tenths(reply + 5, env_value("STUB_BAROMETER_HPA", 1013.2));
        break;
    default:
        return;
    }
    pthread_mutex_lock(&lock);
    if (barometer_count < QUEUE_SIZE) {
        memcpy(barometer_queue[(barometer_head + barometer_count) % QUEUE_SIZE], reply, REPORT_SIZE);
        barometer_count++;
        pthread_cond_broadcast(&barometer_ready);
    }
    pthread_mutex_unlock(&lock);
}

static void barometer_read(unsigned char *report)
{
    struct timespec until;
    deadline(&until, BAROMETER_IDLE_MS);
    pthread_mutex_lock(&lock);
    while (barometer_count == 0)
        if (pthread_cond_timedwait(&barometer_ready, &lock, &until) != 0)
            break;
    if (barometer_count > 0) {
        memcpy(report, barometer_queue[barometer_head], REPORT_SIZE);
        barometer_head = (barometer_head + 1) % QUEUE_SIZE;
        barometer_count--;
    } else {
        memset(report, 0, REPORT_SIZE);
        report[1] = 0xFF;
    }
    pthread_mutex_unlock(&lock);
}

/* ---- logger interface ---- */

static void interface_write(const unsigned char *report, int n)
{
    int count = n >= 2 ? report[1] : 0;
    if (count > n - 2)
        count = n - 2;
    if (count > REPORT_SIZE - 2)
        count = REPORT_SIZE - 2;
    pthread_mutex_lock(&lock);
    logger_init();
    logger_rx(report + 2, count);
    pthread_cond_broadcast(&interface_ready);
    pthread_mutex_unlock(&lock);
}

static void interface_read(unsigned char *report)
{
    struct timespec until;
    int count;
    memset(report, 0, REPORT_SIZE);
    deadline(&until, INTERFACE_IDLE_MS);
    pthread_mutex_lock(&lock);
    logger_init();
    while ((count = logger_tx(report + 2, REPORT_SIZE - 2)) == 0)
        if (pthread_cond_timedwait(&interface_ready, &lock, &until) != 0) {
            count = logger_tx(report + 2, REPORT_SIZE - 2);
            break;
        }
    pthread_mutex_unlock(&lock);
    report[1] = (unsigned char)count;
}

const struct hid_device hid_devices[] = {
    { "\\\\?\\hid#vid_04d8&pid_003f#7&2a1f0c3b&0&0000#{4d1e55b2-f16f-11cf-88cb-001111000030}",
      "USB Barometer", 0x04D8, 0x003F, 0x0100, barometer_write, barometer_read },
    { "\\\\?\\hid#vid_04d8&pid_f2c1#7&11d3a9e0&0&0000#{4d1e55b2-f16f-11cf-88cb-001111000030}",
      "SDI USB Interface", 0x04D8, 0xF2C1, 0x0100, interface_write, interface_read },
};
const int hid_device_count = sizeof hid_devices / sizeof hid_devices[0];
