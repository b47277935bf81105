namespace Belvotra.PackMage.Chat
{
    /// <summary>
    /// UserSearchCondition.FilterStyle: how the condition is matched (SearchUser builds 1 for a
    /// value that must be equal).
    /// </summary>
    public enum EnumFilialConditonType
    {
        Equal = 1,
    }

    /// <summary>
    /// UserSearchCondition.TableNum: the table the condition applies to (0 is the user table).
    /// </summary>
    public enum EnumTableNum
    {
        UserTable = 0,
    }
}
