/*
 * Declares two enums, a four-value Mode and a two-value LanguageMode, numbered from zero.
 */
namespace Belvotra.PackMage.MultiLanguage
{
    public enum Mode
    {
        CurrentForm,
        AllForm,
        Box,
        Worlds
    }

    public enum LanguageMode
    {
        Origion,
        Target
    }
}
