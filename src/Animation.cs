/*
 * Describes an animation record made of frames and timed effects, and moves it to and from a
 * binary stream. Animation reads and writes its scalar fields, then each list as an Int32 count
 * followed by that many Frame or Timing entries. Each of those handles its own fields in the same
 * order on both sides. LoadArray reads a count and then that many Animation records back to back.
 */
using System;
using System.IO;

namespace RPG
{
    [Serializable]
    public class Animation : IBinarizable
    {
        public int id;
        public string name = "";
        public string animation1_name = "";
        public int animation1_hue = 0;
        public string animation2_name = "";
        public int animation2_hue = 0;
        public int position = 1;
        /// <summary>
        /// This is stored and read as its own field. Nothing here ties it to the length of frames.
        /// </summary>
        public int frame_max = 1;
        /// <summary>
        /// A new Animation starts with one empty Frame and no timings, so writing it emits a frames
        /// count of 1 and a timings count of 0.
        /// </summary>
        public Frame[] frames = new Frame[] { new Frame() };
        public Timing[] timings = new Timing[0];

        public Animation()
        {

        }
        public Animation(BinaryReader br)
        {
            this.id = br.ReadInt32();
            this.name = br.ReadString();
            this.animation1_name = br.ReadString();
            this.animation1_hue = br.ReadInt32();
            this.animation2_name = br.ReadString();
            this.animation2_hue = br.ReadInt32();
            this.position = br.ReadInt32();
            this.frame_max = br.ReadInt32();
            // The stored count replaces the default one-Frame array entirely. A count of 0 leaves
            // frames empty.
            int n = br.ReadInt32();
            this.frames = new Frame[n];
            for (int i = 0; i < n; i++)
            {
                this.frames[i] = new Frame(br);
            }
            n = br.ReadInt32();
            this.timings = new Timing[n];
            for (int i = 0; i < n; i++)
            {
                this.timings[i] = new Timing(br);
            }



        }
        public void binary_write(BinaryWriter bw)
        {
            bw.Write(this.id);
            bw.Write(this.name);
            bw.Write(this.animation1_name);
            bw.Write(this.animation1_hue);
            bw.Write(this.animation2_name);
            bw.Write(this.animation2_hue);
            bw.Write(this.position);
            bw.Write(this.frame_max);
            // Counts come from the live array lengths, so each list's count matches the number of
            // entries the reader will then consume. A null entry in either array throws
            // NullReferenceException here.
            int n = this.frames.Length;
            bw.Write(n);
            for (int i = 0; i < n; i++)
            {
                this.frames[i].binary_write(bw);
            }
            n = this.timings.Length;
            bw.Write(n);
            for (int i = 0; i < n; i++)
            {
                this.timings[i].binary_write(bw);
            }
        }
        public static Animation[] LoadArray(BinaryReader br)
        {
            int n = br.ReadInt32();
            Animation[] array_data = new Animation[n];
            for (int i = 0; i < n; i++)
            {
                array_data[i] = new Animation(br);
            }
            return array_data;
        }

    }

    [Serializable]
    public class Frame
    {
        public int			cell_max  = 0;
        /// <summary>
        /// A default Frame carries an empty Table(0, 0) with cell_max 0.
        /// </summary>
        public Table		cell_data = new Table(0,0);

        public Frame()
        {

        }
        public Frame(BinaryReader br)
        {
            cell_max = br.ReadInt32();
            cell_data = new Table(br);
        }

        internal void binary_write(BinaryWriter bw)
        {
            bw.Write(cell_max);
            cell_data.binary_write(bw);
        }
    }

    [Serializable]
    public class Timing
    {
        public int frame = 0;
        public SE SE = new SE();
        public int flash_scope = 0;
        public MyColor flash_color = new MyColor(255f, 255f, 255f, 255f);
        public int flash_duration = 5;

        public Timing()
        {

        }

        /// <summary>
        /// The SE and MyColor readers run between the Int32 reads, so their own formats decide
        /// where flash_scope and flash_duration begin.
        /// </summary>
        public Timing(BinaryReader br)
        {
            this.frame = br.ReadInt32();
            this.SE = new SE(br);
            this.flash_scope = br.ReadInt32();
            this.flash_color = new MyColor(br);
            this.flash_duration = br.ReadInt32();
        }

        internal void binary_write(BinaryWriter bw)
        {
            bw.Write(this.frame);
            this.SE.binary_write(bw);
            bw.Write(this.flash_scope);
            this.flash_color.binary_write(bw);
            bw.Write(this.flash_duration);
        }
    }
}
