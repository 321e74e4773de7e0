/* Stand-in for DpHelper.dll, the licence provider native library of the product, which can't be
 * had. It is a provider with no key and no provision: every query answers "none" (0, false or no
 * text) and every write is refused, so the licence checks that use it refuse. Built as
 * libDpHelper.so next to the assemblies, where Mono finds it for DllImport("DpHelper.dll"). */
#include <stdint.h>
#include <stdlib.h>

uint32_t GetNetProv(void) { return 0; }
uint32_t GetArxProv(uint32_t nProgram, uint32_t nPar) { return 0; }
uint32_t GetDayProv(uint32_t nDay, uint32_t nProgram) { return 0; }
/* BSTR results: no name and no id, an empty text (as Mono lays a BSTR out: a 4-byte length before
 * the characters, the pointer past it; the caller frees it). */
static void *EmptyBstr(void) { uint32_t *p = malloc(sizeof(uint32_t) + 2); p[0] = 0; *(uint16_t *)(p + 1) = 0; return p + 1; }
void *GetName(void) { return EmptyBstr(); }
void *GetId(void) { return EmptyBstr(); }
int32_t _hChk(void) { return 0; }
int32_t SetValue(int32_t idx, uint8_t par0) { return 0; }
int32_t SetValue16(int32_t idx, uint16_t par0) { return 0; }
int64_t GetDate(uint32_t nDay, uint32_t nMonth) { return 0; }
int32_t SetDate(uint64_t seconds) { return 0; }
