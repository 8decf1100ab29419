//Stand-in for the touch-input kit: the mouse button that the start pressed this frame, and the cursor lock.
namespace ControlFreak2
{
    public static class CF2Input
    {
        //Button pressed this frame, -1 for none
        public static int pressed = -1;
        public static bool GetMouseButtonDown(int button) => pressed == button;
    }

    public static class CFScreen
    {
        public static bool lockCursor;
    }
}
