/* Stand-in for DpHelper.dll, the licence provider native library of the product, which can't be
 * had. It is a provider with no key and no provision: every query answers "none" (0, false or no
 * text) and every write is refused, so the licence checks that use it refuse. Built as
 * libDpHelper.so next to the assemblies, where Mono finds it for DllImport("DpHelper.dll"). */
#include <stdint.h>

uint32_t GetNetProv(void) { return 0; }
uint32_t GetArxProv(uint32_t nProgram, uint32_t nPar) { return 0; }
uint32_t GetDayProv(uint32_t nDay, uint32_t nProgram) { return 0; }
/* BSTR results: no name and no id (a null string). */
void *GetName(void) { return 0; }
void *GetId(void) { return 0; }
int32_t _hChk(void) { return 0; }
int32_t SetValue(int32_t idx, uint8_t par0) { return 0; }
int32_t SetValue16(int32_t idx, uint16_t par0) { return 0; }
int64_t GetDate(uint32_t nDay, uint32_t nMonth) { return 0; }
int32_t SetDate(uint64_t seconds) { return 0; }
