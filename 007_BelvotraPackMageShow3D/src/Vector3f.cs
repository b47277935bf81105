/*
 * Mutable 3D vector with public fields, static cross and dot helpers, and a Euclidean length.
 */
using System;
 
namespace Belvotra.PackMage.Show3D
	{
	public class Vector3f
		{

        public Vector3f()
        {
            
        }
        public Vector3f(float X, float Y, float Z)
        {
            this.x = X;
            this.y = Y;
            this.z = Z;
        }
       

        public float x;
		public float y;
		public float z;

        /// <summary>
        /// Writes v1 × v2 into Result, e.g. (1,0,0) × (0,1,0) = (0,0,1). Result must not be v1 or
        /// v2, since Result.x changes before it is read again.
        /// </summary>
        public static void cross(Vector3f Result, Vector3f v1, Vector3f v2)
        {
            Result.x = (v1.y) * (v2.z) - (v1.z) * (v2.y);
            Result.y = (v1.z) * (v2.x) - (v1.x) * (v2.z);
            Result.z = (v1.x) * (v2.y) - (v1.y) * (v2.x);
        }

        public static float dot(Vector3f v1, Vector3f v2)
        {
            return (v1.x) * (v2.x) + (v1.y) * (v2.y) + ((v1.z * v2.z));
        }

        public float length()
        {
            return (float)Math.Sqrt((x) * (x) + (y) * (y) + (z) * (z));
        }

		}
	}
