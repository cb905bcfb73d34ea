/*
 * Stand-in for GetTokenInformation of the Windows advapi32.dll, for Mono on Linux, where that
 * DLL does not exist. EventSnsWrapper asks it for the user of the process token (TokenUser), the
 * SID that it sends to SNS with its events and alerts; EventSnsWrapper.dll.config maps
 * advapi32.dll to this library (Mono's dllmap; Windows ignores it). The user is the process's
 * Unix user, as the SID S-1-22-1-<uid> (the form Samba gives Unix users). Other classes of
 * information fail; the Win32 error is left in errno, where Mono reads it.
 */
#include <errno.h>
#include <stdint.h>
#include <string.h>
#include <unistd.h>

#define TOKEN_USER 1
#define ERROR_INVALID_PARAMETER 87
#define ERROR_INSUFFICIENT_BUFFER 122

typedef struct {
    uint8_t revision;
    uint8_t sub_authority_count;
    uint8_t authority[6];
    uint32_t sub_authority[2];
} unix_user_sid;

typedef struct {
    void *sid;
    uint32_t attributes;
} token_user;

int GetTokenInformation(void *token, int information_class, void *information, uint32_t length,
                        uint32_t *return_length)
{
    (void)token;
    if (information_class != TOKEN_USER) {
        errno = ERROR_INVALID_PARAMETER;
        return 0;
    }
    *return_length = sizeof(token_user) + sizeof(unix_user_sid);
    if (!information || length < *return_length) {
        errno = ERROR_INSUFFICIENT_BUFFER;
        return 0;
    }
    token_user *user = information;
    unix_user_sid *sid = (unix_user_sid *)(user + 1);
    memset(sid, 0, sizeof *sid);
    sid->revision = 1;
    sid->sub_authority_count = 2;
    sid->authority[5] = 22;
    sid->sub_authority[0] = 1;
    sid->sub_authority[1] = (uint32_t)getuid();
    user->sid = sid;
    user->attributes = 0;
    errno = 0;
    return 1;
}
