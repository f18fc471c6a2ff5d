/*
 * Lists three contents direction values, Ui, Ltr and Rtl, implicitly numbered 0, 1 and 2.
 */
namespace ralmeVio.Components
{
    public enum contentsLangDirections
    {
        Ui,
        Ltr,
        Rtl
    }

}
