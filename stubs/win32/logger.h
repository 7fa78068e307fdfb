/* Stand-in for the data logger that sits behind the USB interface: it answers the SolnoRel
 * packets the Rotator program sends (see STANDIN.md). The USB plumbing in this folder passes it
 * the raw byte stream in both directions. */
#ifndef STUB_LOGGER_H
#define STUB_LOGGER_H

/* Reads STUB_LOGGER_SERIAL, STUB_LOGGER_VOLTS and STUB_LOGGER_SAMPLES; idempotent. */
void logger_init(void);
/* Bytes the host sent to the logger (raw SolnoRel stream, any chunking). */
void logger_rx(const unsigned char *bytes, int n);
/* Bytes the logger has for the host, at most max; returns the count (0 = none). */
int logger_tx(unsigned char *out, int max);

#endif
