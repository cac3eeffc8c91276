/*
 * Stand-in for Windows' MAPI32.DLL (Simple MAPI), the mail client's entry point, which is not on
 * this machine. MAPISendMail takes the message the program hands it and writes subject, body and
 * attachments to the file named by MAPI_STUB_OUT (else to stderr), as a mail client would receive
 * them, then answers SUCCESS_SUCCESS. No mail is sent and no dialog is shown.
 * Built by 014's project as libMAPI32.DLL.so next to Business.Services.dll.
 */
#include <stdio.h>
#include <stdint.h>
#include <stdlib.h>

typedef struct {
    uint32_t reserved, flags, position;
    char *path, *name;
    void *type;
} MapiFileDesc;

typedef struct {
    uint32_t reserved;
    char *subject, *noteText, *messageType, *dateReceived, *conversationID;
    uint32_t flags;
    void *originator;
    uint32_t recipCount;
    void *recips;
    uint32_t fileCount;
    MapiFileDesc *files;
} MapiMessage;

uint32_t MAPISendMail(void *session, void *uiParam, MapiMessage *msg, uint32_t flags, uint32_t reserved)
{
    const char *out = getenv("MAPI_STUB_OUT");
    FILE *f = out ? fopen(out, "a") : stderr;
    if (!f)
        return 2; /* MAPI_E_FAILURE */
    fprintf(f, "subject: %s\nbody: %s\nflags: %u\n", msg->subject ? msg->subject : "",
            msg->noteText ? msg->noteText : "", flags);
    for (uint32_t i = 0; i < msg->fileCount; i++)
        fprintf(f, "attachment: %s %s\n", msg->files[i].name, msg->files[i].path);
    if (f != stderr)
        fclose(f);
    return 0; /* SUCCESS_SUCCESS */
}
