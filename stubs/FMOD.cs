// A plain stand-in for FMOD Studio's API: only the type that src/Sound.cs holds.
namespace FMOD.Studio {
    public struct EventInstance {}
}
