/*
 * Stand-in for the IC card reader driver mwrf32.dll (not the real driver).
 * No reader hardware: one Mifare 1K card is kept in a file named by the
 * environment variable MWRF32_CARD_FILE (default: card.bin in the current
 * directory): 16 sectors x 4 blocks x 16 bytes, then the 4-byte card serial
 * number. A missing file is created as a blank card (keys FF FF FF FF FF FF).
 * Exports the rf_* functions that RW_X86_MW_RF35LT_M1.cs imports.
 * Build: gcc -shared -fPIC -o libmwrf32.so mwrf32.c
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define BLOCKS 64
#define CARD_SIZE (BLOCKS * 16)

static unsigned char card[CARD_SIZE + 4];
static unsigned char keys[2][16][6];     /* keys loaded by rf_load_key: [A/B][sector] */
static int auth_sector = -1;            /* sector authenticated by rf_authentication */
static int card_on = 0;                 /* rf_card has selected the card */
static int dev_open = 0;

static const char *card_file(void)
{
    const char *f = getenv("MWRF32_CARD_FILE");
    return (f && *f) ? f : "card.bin";
}

static int save_card(void)
{
    FILE *fp = fopen(card_file(), "wb");
    if (!fp) return -1;
    size_t n = fwrite(card, 1, sizeof(card), fp);
    fclose(fp);
    return n == sizeof(card) ? 0 : -1;
}

static int load_card(void)
{
    FILE *fp = fopen(card_file(), "rb");
    if (fp) {
        size_t n = fread(card, 1, sizeof(card), fp);
        fclose(fp);
        return n == sizeof(card) ? 0 : -1;
    }
    /* blank card: zero data, trailer = key A FF.., access bits FF 07 80 69, key B FF.. */
    memset(card, 0, sizeof(card));
    for (int s = 0; s < 16; s++) {
        unsigned char *t = card + (s * 4 + 3) * 16;
        memset(t, 0xFF, 6);
        t[6] = 0xFF; t[7] = 0x07; t[8] = 0x80; t[9] = 0x69;
        memset(t + 10, 0xFF, 6);
    }
    card[CARD_SIZE] = 0x78; card[CARD_SIZE + 1] = 0x56;
    card[CARD_SIZE + 2] = 0x34; card[CARD_SIZE + 3] = 0x12;
    memcpy(card, card + CARD_SIZE, 4);
    return save_card();
}

static unsigned int serial_no(void)
{
    return card[CARD_SIZE] | (card[CARD_SIZE + 1] << 8) |
           (card[CARD_SIZE + 2] << 16) | ((unsigned int)card[CARD_SIZE + 3] << 24);
}

/* block usable: device open, card selected, its sector authenticated, not a trailer */
static int block_ok(short icdev, unsigned char adr)
{
    return dev_open && icdev == 0 && card_on && adr < BLOCKS &&
           adr / 4 == auth_sector && adr % 4 != 3;
}

short rf_init(short port, int baud)
{
    (void)port; (void)baud;
    dev_open = 1;
    card_on = 0;
    auth_sector = -1;
    return 0;
}

short rf_exit(short icdev)
{
    if (!dev_open || icdev != 0) return -1;
    dev_open = 0;
    card_on = 0;
    auth_sector = -1;
    return 0;
}

short rf_load_key(short icdev, unsigned char mode, unsigned char sec, unsigned char *key)
{
    if (!dev_open || icdev != 0 || sec >= 16 || key == NULL) return -1;
    memcpy(keys[(mode & 4) ? 1 : 0][sec], key, 6);
    return 0;
}

short rf_card(short icdev, unsigned char mode, unsigned int *snr)
{
    (void)mode;
    if (!dev_open || icdev != 0) return -1;
    if (load_card() != 0) return 1;
    card_on = 1;
    auth_sector = -1;
    if (snr) *snr = serial_no();
    return 0;
}

short rf_authentication(short icdev, unsigned char mode, unsigned char sec)
{
    if (!dev_open || icdev != 0 || !card_on || sec >= 16) return -1;
    int b = (mode & 4) ? 1 : 0;
    unsigned char *t = card + (sec * 4 + 3) * 16;
    if (memcmp(keys[b][sec], b ? t + 10 : t, 6) != 0) {
        auth_sector = -1;
        return 4;
    }
    auth_sector = sec;
    return 0;
}

short rf_read(short icdev, unsigned char adr, unsigned char *data)
{
    if (!block_ok(icdev, adr) || data == NULL) return 1;
    memcpy(data, card + adr * 16, 16);
    return 0;
}

short rf_write(short icdev, unsigned char adr, unsigned char *data)
{
    if (!block_ok(icdev, adr) || data == NULL || adr == 0) return 1;
    memcpy(card + adr * 16, data, 16);
    return save_card() == 0 ? 0 : 1;
}

short rf_check_write(short icdev, unsigned int snr, unsigned char mode, unsigned char adr, unsigned char *data)
{
    (void)mode;
    if (!block_ok(icdev, adr) || data == NULL || snr != serial_no()) return 1;
    if (load_card() != 0) return 1;
    return memcmp(card + adr * 16, data, 16) == 0 ? 0 : 1;
}

short rf_changeb3(short icdev, unsigned char sec, unsigned char *keyA,
                  unsigned char b0, unsigned char b1, unsigned char b2,
                  unsigned char b3, unsigned char bk, unsigned char *keyB)
{
    (void)b0; (void)b1; (void)b2; (void)b3; (void)bk;
    if (!dev_open || icdev != 0 || !card_on || sec >= 16 || sec != auth_sector) return 1;
    if (keyA == NULL || keyB == NULL) return 1;
    unsigned char *t = card + (sec * 4 + 3) * 16;
    memcpy(t, keyA, 6);          /* access bits (bytes 6-9) are left as they are */
    memcpy(t + 10, keyB, 6);
    return save_card() == 0 ? 0 : 1;
}

short rf_halt(short icdev)
{
    if (!dev_open || icdev != 0) return -1;
    card_on = 0;
    auth_sector = -1;
    return 0;
}

short rf_beep(short icdev, unsigned short msec)
{
    (void)msec;
    return (dev_open && icdev == 0) ? 0 : -1;
}

short rf_reset(short icdev, unsigned short msec)
{
    (void)msec;
    if (!dev_open || icdev != 0) return -1;
    card_on = 0;
    auth_sector = -1;
    return 0;
}
