// Stand-in for DarkTonic.MasterAudio (an audio manager plugin). The game only imports the namespace (no call is
// made), so the stand-in is just the plugin's main type, empty.
namespace DarkTonic.MasterAudio {
    public static class MasterAudio { }
}
