/* winmm.dll: no multimedia device here; MCI commands and the wave-out volume answer failure. */
#include "win32.h"

#define MCIERR_DEVICE_NOT_INSTALLED 306
#define MMSYSERR_NODRIVER 6

EXPORT DWORD mciSendString(const char *command, char *returnString, DWORD returnLength, HANDLE callback) { return MCIERR_DEVICE_NOT_INSTALLED; }
EXPORT DWORD waveOutGetVolume(HANDLE waveOut, DWORD *volume) { return MMSYSERR_NODRIVER; }
EXPORT DWORD waveOutSetVolume(HANDLE waveOut, DWORD volume) { return MMSYSERR_NODRIVER; }
