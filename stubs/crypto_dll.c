/* Stand-in for CryptoDllWin32.DLL / CryptoDllWin64.DLL, the dongle-bound encryption library that 017 Crypto calls.
   No dongle is attached here: nothing is encrypted and the answer is 0, "dongle not found". Built as CryptoDllWin64.DLL. */
short CryptoLib_Encrypt(unsigned char *dataBlock, unsigned char *key) { return 0; }
