/* Stand-in for HASP.DLL / HASP64.DLL, the HASP HL dongle API that 005 DataAccess.Dongle calls.
   No key is attached here: Open finds none and answers false. Built as HASP64.DLL (and hasp64.dll, the file the hash check reads). */
int Open(short moduleAddress, void *refKey, void *verKey) { return 0; }
void Close(void) { }
