/*
 * Adds Id and Name as read-only properties that both return ID.
 */
namespace Belvotra.PackMage.BaseForDraw
{
    public partial struct Parts
    {
        /// <summary>
        /// 零件编号（即ID，也是零件表中的键）
        /// </summary>
        public int Id { get { return ID; } }
        public int Name { get { return ID; } }
    }
}
