/* Stand-in for the card reader maker's photo decoders, which can't be had: WLTDDL.dll's
 * Unpack(wlt, bmp) (built as libWLTDDL.so, the name Mono tries for WLTDDL.dll) and, built with
 * -DWLTCE, the program \WltCE.exe that turns \zp.wlt into \zp.bmp. Neither decodes the card's
 * photo: each gives a 102x126 24-bit placeholder picture (38862 bytes), a plain grey face shape
 * whose shade comes from the photo bytes, so two cards give two pictures. */
#include <stdio.h>
#include <string.h>

#define WIDTH 102
#define HEIGHT 126
#define ROW 308 /* 102 * 3 bytes, padded to 4 */
#define BMP_SIZE (54 + ROW * HEIGHT)
#define WLT_SIZE 1024

static void put32(unsigned char *p, unsigned int v)
{
    p[0] = v & 0xFF; p[1] = (v >> 8) & 0xFF; p[2] = (v >> 16) & 0xFF; p[3] = (v >> 24) & 0xFF;
}

int Unpack(const unsigned char *wlt, unsigned char *bmp)
{
    unsigned int sum = 0, i, x, y;
    for (i = 0; i < WLT_SIZE; i++)
        sum = sum * 31 + wlt[i];
    memset(bmp, 0, BMP_SIZE);
    bmp[0] = 'B'; bmp[1] = 'M';
    put32(bmp + 2, BMP_SIZE);
    put32(bmp + 10, 54);
    put32(bmp + 14, 40);
    put32(bmp + 18, WIDTH);
    put32(bmp + 22, HEIGHT);
    bmp[26] = 1; bmp[28] = 24;
    put32(bmp + 34, ROW * HEIGHT);
    for (y = 0; y < HEIGHT; y++)
        for (x = 0; x < WIDTH; x++)
        {
            /* rows run bottom-up: a head (circle) over shoulders (lower half-ellipse) */
            int dx = (int)x - WIDTH / 2, hy = (int)y - 80, sy = (int)y - 10;
            int face = dx * dx + hy * hy < 22 * 22 || (sy < 30 && dx * dx * 4 + sy * sy * 9 < 90 * 90);
            unsigned char *p = bmp + 54 + y * ROW + x * 3;
            p[0] = face ? 96 + (sum & 63) : 240;
            p[1] = face ? 96 + ((sum >> 6) & 63) : 240;
            p[2] = face ? 96 + ((sum >> 12) & 63) : 240;
        }
    return 1;
}

#ifdef WLTCE
int main(void)
{
    static unsigned char wlt[WLT_SIZE], bmp[BMP_SIZE];
    FILE *f = fopen("/zp.wlt", "rb");
    if (f == NULL)
        return 1;
    if (fread(wlt, 1, WLT_SIZE, f) != WLT_SIZE)
    {
        fclose(f);
        return 1;
    }
    fclose(f);
    Unpack(wlt, bmp);
    f = fopen("/zp.bmp", "wb");
    if (f == NULL)
        return 1;
    fwrite(bmp, 1, BMP_SIZE, f);
    return fclose(f) != 0;
}
#endif
