/*
 * Stand-in for SandApi.dll of SNS, the host security product: SandCheckSystem, its check of the
 * SNS configuration, where 0 means valid. For Mono on Linux, where SNS does not exist:
 * StateNotifierForSns.dll.config maps SandApi.dll to this library (Mono's dllmap; Windows
 * ignores it). The answer is the number in the environment variable SNS_CHECK_SYSTEM, read at
 * every call (decimal, or hexadecimal after 0x); unset or empty, it is 0.
 */
#include <stdint.h>
#include <stdlib.h>

uint32_t SandCheckSystem(void)
{
    const char *status = getenv("SNS_CHECK_SYSTEM");
    return status ? (uint32_t)strtoul(status, NULL, 0) : 0;
}
