/*
 * Stand-in for the vendor library WUSBLibx64.dll / WUSBLib.dll of the USB diagnosis adapter (a device
 * that cannot be had here). It offers the 15 entry points that 021's WUSBAdapter imports and plays one
 * adapter (USB device number 0, serial number WUSB_SERIAL) whose K-Line is the serial line named by the
 * environment variable WUSB_LINE (e.g. one end of a socat pty pair whose other end is the peer).
 * Without WUSB_LINE no adapter is connected.
 * W-Bus firmware: a sent frame is written to the line; the bytes read back from the line are handed
 * back as echo (state TXDATA), then complete W-BUS frames (header, length, data, XOR checksum) as
 * state RXDATA (CHKSUM on a wrong checksum). Neutral firmware: raw bytes, the echo is stripped.
 * Built for 64-bit Mono: gcc -shared -fPIC -o libWUSBLibx64.so WUSBLib.c
 */
#include <fcntl.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <termios.h>
#include <time.h>
#include <unistd.h>

#define DATA_LEN 260
#define WUSB_SERIAL 4711
enum { FW_WBUS = 1, FW_NEUTRAL = 3 };
enum { ST_IDLE = 0, ST_RXDATA = 2, ST_TXDATA = 3, ST_CHKSUM = 6, ST_NO_ECHO = 8, ST_RXTIMEOUT = 9 };
enum { N_IDLE = 0, N_WRONG_ECHO = 1, N_NO_ECHO = 2 };

typedef struct { uint32_t cb, dwDllVers, dwDrvVers, dwFWProgID, dwFWVers; } VersionRec;
typedef struct { uint64_t cb, dwState, ulTimestamp, cbData; uint8_t abData[DATA_LEN]; } RxRec;
typedef struct { uint64_t cb, cbData; uint8_t abData[DATA_LEN]; } TxRec;

static int fd = -1;                 /* line of the adapter, -1 = not open */
static uint8_t firmware = FW_WBUS;
static int baud = 2400, parity = 0;
static uint8_t line[4096];          /* bytes read from the line, not yet handed out */
static int lineCount = 0;
static uint8_t echo[DATA_LEN];      /* bytes sent, whose echo is awaited */
static int echoCount = 0;
static double echoSince = 0, lineSince = 0;

static double nowMs(void)
{
	struct timespec t;
	clock_gettime(CLOCK_MONOTONIC, &t);
	return t.tv_sec * 1000.0 + t.tv_nsec / 1e6;
}

static speed_t speedOf(int b)
{
	switch (b) {
	case 1200: return B1200; case 2400: return B2400; case 4800: return B4800; case 9600: return B9600;
	case 19200: return B19200; case 38400: return B38400; case 57600: return B57600; default: return B115200;
	}
}

static void setLine(void)
{
	struct termios t;
	if (tcgetattr(fd, &t) != 0) return;
	cfmakeraw(&t);
	cfsetispeed(&t, speedOf(baud));
	cfsetospeed(&t, speedOf(baud));
	tcsetattr(fd, TCSANOW, &t);     /* a pty ignores the speed; errors do not matter here */
}

static void readLine(void)
{
	int n;
	while (lineCount < (int)sizeof(line) && (n = read(fd, line + lineCount, sizeof(line) - lineCount)) > 0) {
		if (lineCount == 0) lineSince = nowMs();
		lineCount += n;
	}
}

static void dropLine(int n)
{
	memmove(line, line + n, lineCount - n);
	lineCount -= n;
	lineSince = nowMs();
}

static int present(uint64_t usbDeviceNo) { return usbDeviceNo == 0 && getenv("WUSB_LINE") != NULL; }

int WUSB_SelectFirmware(uint64_t usbDeviceNo, uint8_t firmwareID)
{
	if (!present(usbDeviceNo) || fd >= 0) return 0;
	firmware = firmwareID;
	return 1;
}

int WUSB_Open(uint64_t *deviceHandle, uint64_t usbDeviceNo)
{
	if (!present(usbDeviceNo) || fd >= 0) return 0;
	fd = open(getenv("WUSB_LINE"), O_RDWR | O_NOCTTY | O_NONBLOCK);
	if (fd < 0) return 0;
	baud = 2400;
	setLine();
	lineCount = echoCount = 0;
	*deviceHandle = 1;
	return 1;
}

int WUSB_OpenBySerNum(uint64_t *deviceHandle, uint64_t serialNo, uint64_t *usbDeviceNo)
{
	if (serialNo != WUSB_SERIAL) return 0;
	*usbDeviceNo = 0;
	return WUSB_Open(deviceHandle, 0);
}

int WUSB_Close(uint64_t *deviceHandle)
{
	if (fd < 0 || *deviceHandle != 1) return 0;
	close(fd);
	fd = -1;
	*deviceHandle = 0;
	return 1;
}

int WUSB_GetVersion(uint64_t deviceHandle, VersionRec *v)
{
	if (fd < 0) return 0;
	v->cb = sizeof(VersionRec);
	v->dwDllVers = v->dwDrvVers = v->dwFWVers = 0x00010000;
	v->dwFWProgID = firmware;
	return 1;
}

int WUSB_Reset(uint64_t deviceHandle)
{
	if (fd < 0) return 0;
	tcflush(fd, TCIOFLUSH);
	lineCount = echoCount = 0;
	return 1;
}

int WUSB_Start(uint64_t deviceHandle) { return fd >= 0; }

int WUSB_GetDeviceInfo(uint64_t deviceHandle, int32_t *pfDongle, uint64_t *serialNo, uint64_t *data1, uint64_t *data2)
{
	if (fd < 0) return 0;
	*pfDongle = 0;
	*serialNo = WUSB_SERIAL;
	*data1 = parity;
	*data2 = baud;
	return 1;
}

static int writeAll(const uint8_t *p, int n)
{
	if (fd < 0 || echoCount + n > DATA_LEN) return 0;
	memcpy(echo + echoCount, p, n);     /* a second part sent before the echo came adds to it */
	echoCount += n;
	echoSince = nowMs();
	while (n > 0) {
		int w = write(fd, p, n);
		if (w < 0) return 0;
		p += w; n -= w;
	}
	return 1;
}

int WUSB_TxData(uint64_t deviceHandle, TxRec *tx) { return writeAll(tx->abData, (int)tx->cbData); }

/* time the line needs for n characters of 11 bits, plus 200 ms */
static double lineTime(int n) { return 200 + n * 11000.0 / baud; }

int WUSB_RxData(uint64_t deviceHandle, RxRec *rx)
{
	if (fd < 0) return 0;
	readLine();
	rx->ulTimestamp = (uint64_t)nowMs();
	rx->cbData = 0;
	rx->dwState = ST_IDLE;
	if (echoCount > 0) {
		if (lineCount >= echoCount) {
			memcpy(rx->abData, line, echoCount);
			rx->cbData = echoCount;
			rx->dwState = ST_TXDATA;
			dropLine(echoCount);
			echoCount = 0;
		} else if (nowMs() - echoSince > lineTime(echoCount)) {
			rx->dwState = ST_NO_ECHO;
			echoCount = 0;
		}
		return 1;
	}
	if (lineCount >= 2 && lineCount >= 2 + line[1]) {
		int n = 2 + line[1], i;
		uint8_t cs = 0;
		for (i = 0; i < n - 1; i++) cs ^= line[i];
		memcpy(rx->abData, line, n);
		rx->cbData = n;
		rx->dwState = (cs == line[n - 1]) ? ST_RXDATA : ST_CHKSUM;
		dropLine(n);
	} else if (lineCount > 0 && nowMs() - lineSince > lineTime(2)) {
		rx->dwState = ST_RXTIMEOUT;     /* a started frame that never completes */
		lineCount = 0;
	}
	return 1;
}

int WUSB_WBUS_SetBlock(uint64_t deviceHandle, uint8_t wbusVersion, uint16_t baudrate)
{
	if (fd < 0) return 0;
	baud = baudrate == 0 ? 2400 : baudrate;
	setLine();
	return 1;
}

int WUSB_Neutral_SetBaud(uint64_t deviceHandle, uint16_t baudrate, uint8_t neutralParity)
{
	if (fd < 0) return 0;
	baud = baudrate;
	parity = neutralParity;
	setLine();
	return 1;
}

int WUSB_Neutral_Status(uint64_t deviceHandle, uint8_t *state, uint8_t *freeTx, uint8_t *countRx)
{
	if (fd < 0) return 0;
	readLine();
	*state = N_IDLE;
	if (echoCount > 0) {
		int n = lineCount < echoCount ? lineCount : echoCount;
		if (memcmp(line, echo, n) != 0) { *state = N_WRONG_ECHO; echoCount = 0; }
		else if (n == echoCount) { dropLine(n); echoCount = 0; }
		else if (nowMs() - echoSince > lineTime(echoCount)) { *state = N_NO_ECHO; echoCount = 0; }
	}
	*freeTx = 255;
	*countRx = echoCount > 0 ? 0 : (lineCount > 255 ? 255 : lineCount);
	return 1;
}

int WUSB_Neutral_Tx(uint64_t deviceHandle, uint8_t *buffer, uint8_t count) { return writeAll(buffer, count); }

int WUSB_Neutral_Rx(uint64_t deviceHandle, uint8_t *buffer, uint8_t *count)
{
	int n = *count < lineCount ? *count : lineCount;
	if (fd < 0) return 0;
	memcpy(buffer, line, n);
	dropLine(n);
	*count = (uint8_t)n;
	return 1;
}
