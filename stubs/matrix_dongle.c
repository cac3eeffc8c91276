/* Stand-in for MATRIX32.DLL / MATRIX64.DLL, the Matrix USB/LPT dongle API that 005 DataAccess.Dongle calls.
   No dongle is attached here: the API starts, finds no dongle on any port and reads nothing. Built as MATRIX64.DLL. */
short Init_MatrixAPI(void) { return 0; }
short Release_MatrixAPI(void) { return 0; }
short Dongle_Count(short port) { return 0; }
short Dongle_ReadData(int userCode, int *data, short count, short dngNr, short port) { return -1; }
