/* Stand-in for the USB HID devices that hang on a Windows PC running the Rotator program: the
 * barometer and the logger interface (see STANDIN.md). win32.c presents them through the
 * setupapi.dll / hid.dll / kernel32.dll calls; devices.c answers their reports. */
#ifndef STUB_DEVICES_H
#define STUB_DEVICES_H

#define REPORT_SIZE 65 /* report ID byte + 64 bytes, both ways */

struct hid_device {
    const char *path;    /* device interface path, as SetupDiGetDeviceInterfaceDetail gives it */
    const char *product; /* HidD_GetProductString */
    unsigned short vid, pid, version;
    /* One report each way; read waits briefly and then gives an idle report. */
    void (*write)(const unsigned char *report, int n);
    void (*read)(unsigned char *report);
};

extern const struct hid_device hid_devices[];
extern const int hid_device_count;

#endif
