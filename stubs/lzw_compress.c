/*
 * Stand-in for Compress32.dll / Compress64.dll, the native LZW codec that the WUC files
 * (006 LzwParser) are read through; it is not in the tree and its LZW variant is unknown.
 * fDecompress hands back a body stored as it is (as long in as out, as 006 writes it) and
 * answers 1 (refused) for any other body. Built by 006_DataAccessFileIO/DataAccess.FileIO.csproj.
 */
#include <string.h>

int fDecompress(const void *input, int inLength, void *output, int outLength)
{
    if (inLength < 0 || inLength != outLength)
        return 1;
    memcpy(output, input, (size_t)inLength);
    return 0;
}
