using Bamboo;
using Autumn;

namespace OpenGLV
{
	/// <summary>
	/// 透視図の描き方.
	/// </summary>
	public class GLCamera
	{
		private Matrax3D matrax;

		/// <summary>
		/// 初期設定
		/// </summary>
		public GLCamera()
		{
			// Starts as the identity matrix, so a new camera shows the scene untransformed.
			double[] ds={1,0,0,0,
					0,1,0,0,
					0,0,1,0,
					0,0,0,1
			};
			matrax = new Matrax3D(ds);
		}
		/// <summary>
		/// 透視図行列
		/// </summary>
		public Matrax3D Matrax { get => matrax; set => matrax = value; }
		/// <summary>
		/// カメラを設定します。
		/// </summary>
		public void setModelViewMatrix()
		{
			VGL.glMatrixMode(VGL.GL_MODELVIEW);
			// Loads the matrix as the whole modelview, replacing any earlier transforms rather
			// than multiplying onto them.
			VGL.glLoadMatrixd((double[])matrax);
		}
		/// <summary>
		/// 視点を移動します。
		/// </summary>
		/// <param name="x"></param>
		/// <param name="y"></param>
		/// <param name="z"></param>
		public void MoveView(double x, double y, double z)
		{
			matrax.Move(x,y,z);
		}
		/// <summary>
		/// マウスによる視線移動
		/// </summary>
		/// <param name="x"></param>
		/// <param name="y"></param>
		public void MouseRotate(double x, double y)
		{
			// Both axes are read before either rotation, so the second turn uses the old X axis,
			// not one already moved by the first.
			VECTOR3D w1 = matrax.VectorX;
			VECTOR3D w2 = matrax.VectorY;
			// Mouse deltas are scaled by 0.01 before rotating, so a 100 pixel drag turns by 1.
			matrax *= Matrax3D.Rotate2(x * 0.01, w2);
			matrax *= Matrax3D.Rotate2(y * 0.01, w1);
		}
		/// <summary>
		/// ｘ軸を回転
		/// </summary>
		/// <param name="angle"></param>
		public void RotateLookMatrixX(double angle)
		{
			matrax *= Matrax3D.RotateMatrixX(angle);
		}
		/// <summary>
		/// ｙ軸を回転
		/// </summary>
		/// <param name="angle"></param>
		public void RotateLookMatrixY(double angle)
		{
			matrax *= Matrax3D.RotateMatrixY(angle);
		}
		/// <summary>
		/// ｚ軸を回転
		/// </summary>
		/// <param name="angle"></param>
		public void RotateLookMatrixZ(double angle)
		{
			matrax *=matrax.RotateMatrixZ(angle);
		}
		/// <summary>
		/// 配列の形式で変換行列を返す。
		/// </summary>
		/// <returns></returns>
		public double[] GetArray()
		{
			return (double[])Matrax;
		}
		/// <summary>
		/// ファイル書込
		/// </summary>
		/// <param name="f"></param>
		public void WriteFile(EFile f)
		{
			// Leading byte 1 is the format version; RedFile reads and ignores it.
			f.WriteByte(1);
			// Sixteen doubles in column-major order; RedFile must read them in exactly this order.
			f.WriteDouble(matrax.C0R0);
			f.WriteDouble(matrax.C0R1);
			f.WriteDouble(matrax.C0R2);
			f.WriteDouble(matrax.C0R3);
			f.WriteDouble(matrax.C1R0);
			f.WriteDouble(matrax.C1R1);
			f.WriteDouble(matrax.C1R2);
			f.WriteDouble(matrax.C1R3);
			f.WriteDouble(matrax.C2R0);
			f.WriteDouble(matrax.C2R1);
			f.WriteDouble(matrax.C2R2);
			f.WriteDouble(matrax.C2R3);
			f.WriteDouble(matrax.C3R0);
			f.WriteDouble(matrax.C3R1);
			f.WriteDouble(matrax.C3R2);
			f.WriteDouble(matrax.C3R3);
		}
		/// <summary>
		/// ファイル読込
		/// </summary>
		/// <param name="f"></param>
		public void RedFile(EFile f)
		{
			f.RedByte(); // version
			matrax.C0R0 = f.RedDouble();
			matrax.C0R1 = f.RedDouble();
			matrax.C0R2 = f.RedDouble();
			matrax.C0R3 = f.RedDouble();

			matrax.C1R0 = f.RedDouble();
			matrax.C1R1 = f.RedDouble();
			matrax.C1R2 = f.RedDouble();
			matrax.C1R3 = f.RedDouble();

			matrax.C2R0 = f.RedDouble();
			matrax.C2R1 = f.RedDouble();
			matrax.C2R2 = f.RedDouble();
			matrax.C2R3 = f.RedDouble();

			matrax.C3R0 = f.RedDouble();
			matrax.C3R1 = f.RedDouble();
			matrax.C3R2 = f.RedDouble();
			matrax.C3R3 = f.RedDouble();
		}
	}
}
