/*
 * A 4×4 float matrix, kept as four row arrays, that builds a model transform from a quaternion
 * rotation, a uniform scale and an x/y pan. It also converts to and from 16-element column-major
 * arrays. Scale and Pan only store values that the Rotation setter reads, so they must be set
 * before Rotation to take effect.
 */
namespace Belvotra.PackMage.Show3D
	{
	public class Matrix4f
		{
		private float [][] M;
		private float scl = 1.0f;
		private Vector3f pan = new Vector3f();
		
		public Matrix4f()
			{
			SetIdentity();
			}
		
		/// <summary>
		/// dest[0..3] receives column 0, so dest[1] = M[1][0]; dest needs 16 slots.
		/// </summary>
		public void get_Renamed(float [] dest)
			{
			int k = 0;
			for (int i = 0; i < 4; i++)
				{
				for (int j = 0; j < 4; j++)
					{
					dest[k] = M[j][i];
					k++;
					}
				}
			return ;
			}
		
		public void  SetIdentity()
			{
			M = new float[4][]{new[] { 1f, 0, 0, 0 }, new[] { 0, 1f, 0, 0 },
		                            new[] { 0, 0, 1f, 0 }, new[] { 0, 0, 0, 1f }};	
			}
		
		public void  set_Renamed(Matrix4f m1)
			{
			// Shares m1's arrays instead of copying them, so later writes through either matrix
			// show in both.
			M = m1.M;
			}
		
		public void  set_Renamed(float [] dest)
			{

            M = new float[4][] { new[] { 1f, 0, 0, 0 }, new[] { 0, 1f, 0, 0 },
		                            new[] { 0, 0, 1f, 0 }, new[] { 0, 0, 0, 1f }};
			int k = 0;
			for (int i = 0; i < 4; i++)
				{
				for (int j = 0; j < 4; j++)
					{
					M[j][i] = dest[k];
					k++;
					}
				}
			return ;
			}
		
		/// <summary>
		/// Stores m1 × m2 into m1, not into this. res holds all 16 results first, so no entry of m1
		/// is overwritten while it is still needed.
		/// </summary>
		public void  MatrixMultiply(Matrix4f m1, Matrix4f m2)
			{
			float [] res = new float[16];
			float tmp = 0.0f;
			
			int k = 0;
			for (int i = 0; i < 4; i++)
				{
				for (int j = 0; j < 4; j++)
					{
					for (int l = 0; l < 4; l++)
						tmp += m1.M[i][l] * m2.M[l][j];
					
					res[k] = tmp;
					tmp = 0.0f;
					k++;
					}
				}
			
			k = 0;
			for (int i = 0; i < 4; i++)
				{
				for (int j = 0; j < 4; j++)
					{
					m1.M[i][j] = res[k];
					k++;
					}
				}
			return ;
			}
		
		public Quat4f Rotation
			{
			set
				{
                M = new float[4][] { new[] { 1f, 0, 0, 0 }, new[] { 0, 1f, 0, 0 },
		                            new[] { 0, 0, 1f, 0 }, new[] { 0, 0, 0, 1f }};
				
				float n, s;
				float xs, ys, zs;
				float wx, wy, wz;
				float xx, xy, xz;
				float yy, yz, zz;
				n = value.x * value.x + value.y * value.y + value.z * value.z + value.w * value.w;
				// s = 2/n gives a pure rotation even for a non-unit quaternion, and the identity
				// for a zero one; (0,0,0,1) gives n = 1 and every product 0.
				s = (n > 0.0f)?2.0f / n:0.0f;
				
				xs = value.x * s;
				ys = value.y * s;
				zs = value.z * s;
				
				wx = value.w * xs;
				wy = value.w * ys;
				wz = value.w * zs;
				
				xx = value.x * xs;
				xy = value.x * ys;
				xz = value.x * zs;
				
				yy = value.y * ys;
				yz = value.y * zs;
				zz = value.z * zs;
				
				M[0][0] = 1.0f - (yy + zz);
				M[0][1] = xy - wz;
				M[0][2] = xz + wy;

                M[1][0] = xy + wz;
				M[1][1] = 1.0f - (xx + zz);
				M[1][2] = yz - wx;

                M[2][0] = xz - wy;
				M[2][1] = yz + wx;
				M[2][2] = 1.0f - (xx + yy);

				M[3][3] = 1.0f;
				
				M[0][3] = this.pan.x;
				M[1][3] = this.pan.y;
				
				for (int i = 0; i < 3; i++)
					{
					for (int j = 0; j < 3; j++)
						{
						M[i][j] *= scl;
						}
					}
				}
			}
		
		public float Scale
			{
			set
				{
				this.scl = value;
				}
			}
		
		public Vector3f Pan
			{
			set
				{
				this.pan = value;
				}
			}
		}
	}
