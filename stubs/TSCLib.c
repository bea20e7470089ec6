/*
 * Stand-in for the TSC label printer driver (TSCLib.dll) on Linux, where there is no printer:
 * the functions that PrintBarcode calls, with the signatures that BaseTSCPrint declares. openport
 * opens for appending the file named by its argument, and each later call writes to it, one line
 * a command, the printer command that it stands for with its arguments. Each call returns 1, or
 * 0 when no port is open. Built into libTSCLib.so beside the assemblies by stubs.targets.
 */
#include <stdio.h>
#include <string.h>

static FILE *port_file = NULL;

int openport(const char *port)
{
    if (port_file != NULL)
        fclose(port_file);
    port_file = port != NULL ? fopen(port, "a") : NULL;
    return port_file != NULL;
}

int setup(const char *width, const char *height, const char *speed, const char *density, const char *sensor,
          const char *vertical, const char *pchar)
{
    if (port_file == NULL)
        return 0;
    fprintf(port_file, "SIZE %s mm, %s mm\n", width, height);
    fprintf(port_file, "SPEED %s\n", speed);
    fprintf(port_file, "DENSITY %s\n", density);
    fprintf(port_file, "%s %s mm, %s mm\n", sensor != NULL && strcmp(sensor, "1") == 0 ? "BLINE" : "GAP", vertical, pchar);
    return 1;
}

int clearbuffer(void)
{
    if (port_file == NULL)
        return 0;
    fprintf(port_file, "CLS\n");
    return 1;
}

int barcode(const char *x, const char *y, const char *code_type, const char *height, const char *readable,
            const char *rotation, const char *narrow, const char *wide, const char *code)
{
    if (port_file == NULL)
        return 0;
    fprintf(port_file, "BARCODE %s,%s,\"%s\",%s,%s,%s,%s,%s,\"%s\"\n", x, y, code_type, height, readable, rotation,
            narrow, wide, code);
    return 1;
}

int windowsfont(int x, int y, int font_height, int rotation, int font_style, int font_underline,
                const char *face_name, const char *content)
{
    if (port_file == NULL)
        return 0;
    fprintf(port_file, "WINDOWSFONT %d,%d,%d,%d,%d,%d,\"%s\",\"%s\"\n", x, y, font_height, rotation, font_style,
            font_underline, face_name, content);
    return 1;
}

int printlabel(const char *sets, const char *copies)
{
    if (port_file == NULL)
        return 0;
    fprintf(port_file, "PRINT %s,%s\n", sets, copies);
    return 1;
}

int closeport(void)
{
    if (port_file == NULL)
        return 0;
    fclose(port_file);
    port_file = NULL;
    return 1;
}
