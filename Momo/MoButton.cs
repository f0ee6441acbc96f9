namespace MoMo
{
    /// <summary>
    /// A button drawn as part of a form's image: its region and its state.
    /// </summary>
    public class MoButton
    {
        public int x, y, width, height;
        public ButtonStates state;
    }

    public enum ButtonStates
    {
        ACTIVE,
        DEACTIVATED,
        PRESSED
    }
}
