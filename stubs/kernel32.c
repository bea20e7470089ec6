/*
 * Stand-in for the two Windows kernel32 private-profile functions that IniFile calls, for Linux,
 * where kernel32 does not exist. It works on a plain INI text file: "[Section]" lines followed by
 * "Key=Value" lines; section and key names match without regard to case.
 * Built into libkernel32.so beside the assemblies by stubs.targets.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <ctype.h>

/* Reads the whole file into a NUL-terminated buffer; an empty one when the file is missing. */
static char *read_file(const char *path, size_t *length)
{
    FILE *f = fopen(path, "rb");
    char *text;
    *length = 0;
    if (f == NULL)
        return calloc(1, 1);
    fseek(f, 0, SEEK_END);
    *length = (size_t)ftell(f);
    fseek(f, 0, SEEK_SET);
    text = malloc(*length + 1);
    *length = fread(text, 1, *length, f);
    text[*length] = '\0';
    fclose(f);
    return text;
}

/* Copies the trimmed part of [start, end) into out, at most size - 1 characters. */
static void trim_copy(const char *start, const char *end, char *out, size_t size)
{
    size_t n;
    while (start < end && isspace((unsigned char)*start))
        start++;
    while (end > start && isspace((unsigned char)end[-1]))
        end--;
    n = (size_t)(end - start);
    if (n >= size)
        n = size - 1;
    memcpy(out, start, n);
    out[n] = '\0';
}

/* Scans the file text for the section and key. On return, *section_end points just past the
 * section's last non-blank line (or NULL when the section is missing), and *line and *line_end
 * bound the key's line (or *line is NULL when the key is missing). */
static void find_key(const char *text, const char *section, const char *key, const char **section_end,
                     const char **line, const char **line_end)
{
    const char *p = text;
    int in_section = 0;
    char name[1024];
    *section_end = NULL;
    *line = NULL;
    while (*p != '\0')
    {
        const char *end = strchr(p, '\n');
        const char *next = end ? end + 1 : p + strlen(p);
        const char *s = p, *equals;
        if (end == NULL)
            end = next;
        while (s < end && isspace((unsigned char)*s))
            s++;
        if (s < end && *s == '[')
        {
            const char *close = memchr(s, ']', (size_t)(end - s));
            trim_copy(s + 1, close ? close : end, name, sizeof name);
            in_section = strcasecmp(name, section) == 0;
            if (in_section)
                *section_end = next;
        }
        else if (in_section)
        {
            if (s < end)
                *section_end = next;
            equals = memchr(s, '=', (size_t)(end - s));
            if (equals != NULL && *line == NULL)
            {
                trim_copy(s, equals, name, sizeof name);
                if (strcasecmp(name, key) == 0)
                {
                    *line = p;
                    *line_end = next;
                }
            }
        }
        p = next;
    }
}

long WritePrivateProfileString(const char *section, const char *key, const char *value, const char *path)
{
    size_t length;
    char *text;
    const char *section_end, *line, *line_end, *cut, *resume;
    FILE *f;
    if (section == NULL || key == NULL || value == NULL || path == NULL)
        return 0;
    text = read_file(path, &length);
    find_key(text, section, key, &section_end, &line, &line_end);
    f = fopen(path, "wb");
    if (f == NULL)
    {
        free(text);
        return 0;
    }
    if (line != NULL)
    {
        cut = line;           /* replace the key's line */
        resume = line_end;
    }
    else if (section_end != NULL)
    {
        cut = section_end;    /* add the key at the end of its section */
        resume = section_end;
    }
    else
    {
        cut = text + length;  /* append the section with the key */
        resume = cut;
    }
    fwrite(text, 1, (size_t)(cut - text), f);
    if (cut > text && cut[-1] != '\n')
        fputc('\n', f);
    if (line == NULL && section_end == NULL)
        fprintf(f, "[%s]\n", section);
    fprintf(f, "%s=%s\n", key, value);
    fwrite(resume, 1, strlen(resume), f);
    free(text);
    return fclose(f) == 0;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def, char *buffer, int size,
                            const char *path)
{
    size_t length;
    char *text;
    const char *section_end, *line, *line_end;
    if (buffer == NULL || size <= 0)
        return 0;
    text = read_file(path != NULL ? path : "", &length);
    if (section != NULL && key != NULL)
        find_key(text, section, key, &section_end, &line, &line_end);
    else
        line = NULL;
    if (line != NULL)
        trim_copy(strchr(line, '=') + 1, line_end, buffer, (size_t)size);
    else
        trim_copy(def ? def : "", def ? def + strlen(def) : "", buffer, (size_t)size);
    free(text);
    return (int)strlen(buffer);
}
