/*
 * Quaternion holding public x, y, z, w fields, zero by default.
 */
namespace Belvotra.PackMage.Show3D
	{
	public class Quat4f
		{

        public Quat4f()
        {

        }

        public float x;
		public float y;
		public float z;
		public float w;
		}
	}
