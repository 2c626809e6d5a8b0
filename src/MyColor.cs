/*
 * Stores an RGBA color as four floats that default to opaque white (all 1), and reads or writes
 * them as four singles in red, green, blue, alpha order.
 */
using System.IO;

namespace RPG
{
	public class MyColor
	{
		// a simple color type
		public float red = 1F;
		public float green = 1F;
		public float blue = 1F;
		public float alpha = 1F;

		public MyColor()
		{
			
		}

		public MyColor(float red, float green, float blue, float alpha)
		{
			this.red = red;
			this.green = green;
			this.blue = blue;
			this.alpha = alpha;
		}

		public MyColor(BinaryReader br)
		{
			this.red = br.ReadSingle();
			this.green = br.ReadSingle();
			this.blue = br.ReadSingle();
			this.alpha = br.ReadSingle();
		}
		
		/// <summary>
		/// Builds a new instance on each access, so changes to the copy leave this color unchanged.
		/// </summary>
		public MyColor Clone
		{
			get
			{
				return new MyColor(this.red, this.green, this.blue, this.alpha);
			}
		}

		/// <summary>
		/// The field order must match the BinaryReader constructor so that a written color reads
		/// back the same.
		/// </summary>
		public void binary_write(BinaryWriter bw)
		{
			bw.Write(this.red);
			bw.Write(this.green);
			bw.Write(this.blue);
			bw.Write(this.alpha);
		}

	}

}
