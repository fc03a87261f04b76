/*
 * Platform hook with a single action: hide the on-screen keyboard.
 */
namespace DallaVex.Shared
{
    public interface IKeyboardInteractions
    {
        void HideKeyboard();
    }
}
