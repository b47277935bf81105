
namespace Belvotra.PackMage.Common
{
    internal class TestAA
    {
        public TestAA()

        {
            
        }

}
    public class SChar
    {
        static string chars = "§︙௫€◊∆◌•←↑→↓↖↗↘↙■□▲△▼▽◆◇○◎●★☆︗︘︵︶︷︸︻︼︽︾︿﹀﹁﹂﹃﹄";

        /// <summary>
        /// idx must lie within the length of chars, otherwise indexing throws.
        /// </summary>
        public static char GetCharByIndex(int idx)
{
	return chars[idx];

}
    }


}
