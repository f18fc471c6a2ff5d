/*
 * Three dialog button orderings, numbered explicitly from 0 to 2: OS, Ltr and Rtl.
 */
namespace ralmeVio.Components
{
    public enum DialogButtonsOrder
    {
        OS = 0,
        Ltr = 1,
        Rtl = 2
    }
}
