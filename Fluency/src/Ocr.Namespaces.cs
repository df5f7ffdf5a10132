// Namespaces that using lines import but whose types the program never uses: speech recognition and audio
// formats (the synthesis stand-in is stubs/Speech), the global mouse/keyboard hooks and the OmniPage OCR SDK.
namespace System.Speech.Recognition { }
namespace System.Speech.AudioFormat { }
namespace GlobalMouseKey.MouseHook { }
namespace Nuance.OmniPage.CSDK.Objects { }
