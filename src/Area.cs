/*
 * Holds one map region record and moves it to and from a binary stream. The BinaryReader
 * constructor reads the fields in exactly the order binary_write emits them, and LoadArray reads a
 * count-prefixed run of such records.
 */
using System.IO;
using Microsoft.Xna.Framework;

namespace RPG
{
    public class Area : IBinarizable
    {
        public int id;
        public string name = "";
        public int map_id;
        public Rectangle rect = new Rectangle(0, 0, 0, 0);
        public int[] encounter_list = new int[0];
        public int order;
        public int expected_level = 1;

        public Area() {
        }

        public Area(BinaryReader br) {
            id = br.ReadInt32();
            name = br.ReadString();
            map_id = br.ReadInt32();
            rect = new Rectangle();
            rect.X = br.ReadInt32();
            rect.Y = br.ReadInt32();
            rect.Width = br.ReadInt32();
            rect.Height = br.ReadInt32();
            // The encounter list is stored as an Int32 count followed by that many Int32 values,
            // so an empty list writes just a 0.
            int size = br.ReadInt32();
            encounter_list = new int[size];
            for (int i = 0; i < encounter_list.Length; i++) {
                encounter_list[i] = br.ReadInt32();
            }
            order = br.ReadInt32();
            expected_level = br.ReadInt32();
        }

        #region Binarizable
        public void binary_write(BinaryWriter bw) {
            bw.Write(id);
            bw.Write(name);
            bw.Write(map_id);
            bw.Write(rect.X);
            bw.Write(rect.Y);
            bw.Write(rect.Width);
            bw.Write(rect.Height);
            bw.Write(encounter_list.Length);
            foreach (int e in encounter_list) {
                bw.Write(e);
            }
            bw.Write(order);
            bw.Write(expected_level);
        }

        /// <summary>
        /// Reads an Int32 count, then builds that many Area records back to back, so the stream
        /// must hold that many records in binary_write layout.
        /// </summary>
        public static Area[] LoadArray(BinaryReader br) {
            int size = br.ReadInt32();
            Area[] arr = new Area[size];
            for (int i = 0; i < size; i++) {
                arr[i] = new Area(br);
            }
            return arr;
        }
        #endregion
    }

}
