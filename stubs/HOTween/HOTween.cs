// Stand-in for Holoville.HOTween (a tweening library). The game only imports the namespace (no tween is made),
// so the stand-in is just the library's main type, empty.
namespace Holoville.HOTween {
    public static class HOTween { }
}
