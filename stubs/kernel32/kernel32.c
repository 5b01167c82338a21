/* Stand-in for the two kernel32 profile functions that RenlaNor.IniFile calls
 * (GetPrivateProfileString, WritePrivateProfileString), for systems without Windows.
 * Built by 005_RenlaNor/RenlaNor.csproj with gcc as libkernel32.so beside each program.
 * INI rules: [section] and key=value lines, names compared without case; a missing file,
 * section or key gives the default; a write creates the file, the section and the key, or
 * replaces the key's value; as on Windows, a null value deletes the key and a null key deletes
 * the section. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <ctype.h>

static char *recorta(char *s)
{
    char *fin;
    while (isspace((unsigned char)*s)) s++;
    fin = s + strlen(s);
    while (fin > s && isspace((unsigned char)fin[-1])) *--fin = '\0';
    return s;
}

/* Section name of a "[name]" line, or NULL. */
static char *seccion_de(char *linea)
{
    char *s = recorta(linea), *c;
    if (*s != '[' || (c = strchr(s, ']')) == NULL) return NULL;
    *c = '\0';
    return recorta(s + 1);
}

/* Key of a "key=value" line (value through *valor), or NULL. */
static char *clave_de(char *linea, char **valor)
{
    char *igual = strchr(linea, '=');
    if (igual == NULL) return NULL;
    *igual = '\0';
    *valor = recorta(igual + 1);
    return recorta(linea);
}

int GetPrivateProfileString(const char *section, const char *key, const char *def,
                            char *ret, int size, const char *path)
{
    char linea[4096], copia[4096], *nombre, *valor;
    const char *resultado = def ? def : "";
    int dentro = 0;
    FILE *f = fopen(path, "r");
    if (f != NULL) {
        while (fgets(linea, sizeof linea, f) != NULL) {
            strcpy(copia, linea);
            if ((nombre = seccion_de(copia)) != NULL) {
                dentro = strcasecmp(nombre, section) == 0;
                continue;
            }
            if (dentro && (nombre = clave_de(linea, &valor)) != NULL && strcasecmp(nombre, key) == 0) {
                resultado = valor;
                break;
            }
        }
    }
    if (size > 0) {
        strncpy(ret, resultado, size - 1);
        ret[size - 1] = '\0';
    }
    if (f != NULL) fclose(f);
    return size > 0 ? (int)strlen(ret) : 0;
}

long WritePrivateProfileString(const char *section, const char *key, const char *val, const char *path)
{
    char linea[4096], copia[4096], *nombre, *valor, *salida;
    size_t largo = 0, capacidad = 4096;
    int dentro = 0, hecho = 0, vista = 0;
    FILE *f = fopen(path, "r");
    salida = malloc(capacidad);
    salida[0] = '\0';
#define ANYADE(texto) do { size_t n = strlen(texto); \
        while (largo + n + 1 > capacidad) salida = realloc(salida, capacidad *= 2); \
        memcpy(salida + largo, texto, n + 1); largo += n; } while (0)
    if (f != NULL) {
        while (fgets(linea, sizeof linea, f) != NULL) {
            strcpy(copia, linea);
            if ((nombre = seccion_de(copia)) != NULL) {
                if (dentro && !hecho && key != NULL && val != NULL) {
                    /* The key was not in its section: it goes at the section's end. */
                    ANYADE(key); ANYADE("="); ANYADE(val); ANYADE("\n");
                    hecho = 1;
                }
                dentro = strcasecmp(nombre, section) == 0;
                vista |= dentro;
                if (dentro && key == NULL) continue;
            } else if (dentro && key == NULL) {
                continue;
            } else if (dentro && !hecho) {
                strcpy(copia, linea);
                if ((nombre = clave_de(copia, &valor)) != NULL && strcasecmp(nombre, key) == 0) {
                    if (val != NULL) { ANYADE(key); ANYADE("="); ANYADE(val); ANYADE("\n"); }
                    hecho = 1;
                    continue;
                }
            }
            ANYADE(linea);
            if (largo > 0 && salida[largo - 1] != '\n') ANYADE("\n");
        }
        fclose(f);
    }
    if (!hecho && key != NULL && val != NULL) {
        if (!vista) { ANYADE("["); ANYADE(section); ANYADE("]\n"); }
        ANYADE(key); ANYADE("="); ANYADE(val); ANYADE("\n");
    }
#undef ANYADE
    f = fopen(path, "w");
    if (f == NULL) { free(salida); return 0; }
    fputs(salida, f);
    fclose(f);
    free(salida);
    return 1;
}
