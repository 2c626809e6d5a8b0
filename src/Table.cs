/*
 * Stores integers in a flat array addressed in up to three dimensions, with x varying fastest,
 * then y, then z. getValue and setValue compare each index with its size: for an index at or
 * beyond its size, reads return -1 and writes do nothing. binary_write and the BinaryReader
 * constructor share one layout: the three sizes, an element count, then the values. The two
 * generators allocate three layers but fill only layer 0.
 */
using System;
using System.IO;

namespace RPG
{
	public class Table : IBinarizable
	{
		public int sizex;
		public int sizey;
		public int sizez;
		public int[] data;

		public Table()
		{
		}

		/// <summary>
		/// Sets only the data array. The sizes stay 0, so for any non-negative index getValue
		/// returns -1 and setValue does nothing until the sizes are assigned.
		/// </summary>
		public Table(int size)
		{
			this.data = new int [size];
		}

		/// <summary>
		/// A 2D table is one layer deep. For example, 4 by 3 gives 12 cells with sizez 1.
		/// </summary>
		public Table(int sizex, int sizey)
		{
			this.data = new int[sizex * sizey];
			this.sizex = sizex;
			this.sizey = sizey;
			this.sizez = 1;
		}

		public int getValue(int i, int j, int k)
		{
			if (i < sizex && j < sizey && k < sizez)
			{
				// With sizex 4 and sizey 3, (1, 2, 0) maps to 1 + 2*4 = 9, and layer k starts at
				// k*12.
				return this.data[i + j * sizex + k * (sizey * sizex)];
			}
			else
			{
				return -1;
			}
		}


		public void setValue(int i, int j, int k, int value)
		{
			if (i < sizex && j < sizey && k < sizez)
			{
				this.data[i + j * sizex + k * (sizey * sizex)] = value;
			}

		}

		public void binary_write(BinaryWriter bw)
		{
			bw.Write(sizex);
			bw.Write(sizey);
			bw.Write(sizez);
			// The element count is written apart from the sizes, and the reader allocates from
			// that count rather than from sizex*sizey*sizez.
			bw.Write(data.Length);
			foreach (int i in data)
			{
				bw.Write(i);
			}
		}
		public Table(BinaryReader br)
		{
			this.sizex = br.ReadInt32();
			this.sizey = br.ReadInt32();
			this.sizez = br.ReadInt32();
			int num = br.ReadInt32();
			this.data = new int[num];
			for (int i = 0; i < num; i++)
			{
				this.data[i] = br.ReadInt32();
			}
		}


        /// <summary>
        /// Allocates width*height*3 cells but fills only layer 0, with random values from 0 to
        /// 5887, so layers 1 and 2 stay 0.
        /// </summary>
        internal static Table GenerateRandom(Random rangen, int width, int height)
        {
            Table t = new Table(width * height * 3);
            t.sizex = width;
            t.sizey = height;
            t.sizez = 3;
            for (int i = 0; i < width; i++)
            {
                for (int j = 0; j < height; j++)
                {
                    for (int k = 0; k < 1; k++)
                    {
                        t.setValue(i, j, k, rangen.Next(5888));
                    }

                }
            }
            return t;
        }

        /// <summary>
        /// Fills layer 0 with each cell's position in x-fastest order, so with width 4 the cell (1,
        /// 2) holds 9. Layers 1 and 2 stay 0.
        /// </summary>
        internal static Table GenerateSerial(int width, int height)
        {
            Table t = new Table(width * height * 3);
            t.sizex = width;
            t.sizey = height;
            t.sizez = 3;
            for (int i = 0; i < width; i++)
            {
                for (int j = 0; j < height; j++)
                {
                    for (int k = 0; k < 1; k++)
                    {
                        t.setValue(i, j, k, i + (j * width));
                    }

                }
            }
            return t;

        }
	}

    /// <summary>
    /// Implemented by types that serialize themselves to a BinaryWriter, such as Table.
    /// </summary>
    public interface IBinarizable
    {
        void binary_write(BinaryWriter bw);
    }
}
