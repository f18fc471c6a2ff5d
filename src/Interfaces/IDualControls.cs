/*
 * Contract for a control whose value is read out and loaded back as one string.
 */
namespace ralmeVio.Components.Interfaces
{
    public interface IDualControls
    {
        string GetValue();
        void LoadValues(string value);
    }
}
