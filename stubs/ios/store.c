/* Stand-in for the native app store that StoreManager reaches through DllImport("__Internal").
   The store is not here: a kept request is processed at once and answered not authorised
   (unpaid). Only a test's own call to _SetStoreAnswer may make it answer otherwise. */
static int requested = 0;
static int answer = 1;

void _BuyFeature(const char *featureId) { (void)featureId; requested = 1; }
int _GetManagerState(void) { return requested ? 2 : 0; }
int _GetErrorCode(void) { return answer; }
void _SetStoreAnswer(int code) { answer = code; }
