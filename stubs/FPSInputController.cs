// Stand-in for the first-person input script of Unity's Standard Assets: the game only switches it
// on and off through enabled; it moves nothing.
public class FPSInputController : UnityEngine.MonoBehaviour { }
