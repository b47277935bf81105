namespace Belvotra.PackMage.Design
{
    /// <summary>
    /// Values are explicit from Move at zero, so reordering members keeps stored numbers unchanged.
    /// </summary>
    public enum EOperationCAD
    {
        Change = 3,
        Delete = 1,
        Move = 0,
        Paste = 2
    }
}
