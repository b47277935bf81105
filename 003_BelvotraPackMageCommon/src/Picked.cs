/*
 * Holds the index of a selectable item and its selection flag. Its setter also records whether the
 * latest assignment actually changed the flag.
 */
namespace Belvotra.PackMage.Common
{
    /// <summary>
    /// 选择的对象
    /// </summary>
    public struct Picked
    {
        public int PdIndex;
        private bool _BPicked;
        private bool _BPickedChanged;

        /// <summary>
        /// 判断是否被选
        /// </summary>
        public bool BPicked
        {
            get { return _BPicked; }
            set
            {
                // Only the most recent assignment counts: setting the same value again clears
                // BPickedChanged.
                if (_BPicked != value)
                    _BPickedChanged = true;
                else
                    _BPickedChanged = false;

                _BPicked = value;
            }
        }
        /// <summary>
        /// 判断选择状态是否改变
        /// </summary>
        public bool BPickedChanged
        {
            get { return _BPickedChanged; }
        }
    }
}
