/*
 * Holds one actor record's settings and moves it to and from a binary stream. The BinaryReader
 * constructor and binary_write touch the same fields in the same order, so a record written by one
 * reads back through the other, and a new field must go at the same spot in both. LoadArray reads
 * an Int32 count and then that many records back to back, leaving the reader just past the last
 * one.
 */
using System;
using System.IO;

namespace RPG
{
    [Serializable]
    public class Actor : IBinarizable
    {
        public int id;
        public string name = "";
        public int class_id = 1;
        public int initial_level = 1;
        public int exp_basis = 25;
        public int exp_inflation = 35;
        public string character_name = "";
        public int character_index;
        public string face_name = "";
        public int face_index;
        public Table parameters = new Table(6, 100);
        public int weapon_id;
        public int armor1_id;
        public int armor2_id;
        public int armor3_id;
        public int armor4_id;
        public bool two_swords_style;
        public bool fix_equipment;
        public bool auto_battle;
        public bool super_guard;
        public bool pharmacology;
        public bool critical_bonus;
        public Actor()
        {
            // Fills six values for each of the 100 levels, with entry k of level i at index k + 6
            // * i, each growing linearly with integer division. For i = 3: index 18 gets 400 + 150
            // = 550, index 19 gets 80 + 30 = 110, indices 20 and 21 get 15 + 15 / 4 = 18, and
            // indices 22 and 23 get 20 + 15 / 2 = 27.
            for (int i = 0; i < 100; i++)
            {
                parameters.data[6 * i] = 400 + i * 50;
                parameters.data[1 + 6 * i] = 80 + i * 10;
                parameters.data[2 + 6 * i] = 15 + i * 5 / 4;
                parameters.data[3 + 6 * i] = 15 + i * 5 / 4;
                parameters.data[4 + 6 * i] = 20 + i * 5 / 2;
                parameters.data[5 + 6 * i] = 20 + i * 5 / 2;
            }
        }

        /// <summary>
        /// Strings use BinaryReader's length-prefixed form. The Table reader must consume exactly
        /// what Table.binary_write produced, or every later field starts at the wrong byte.
        /// </summary>
        public Actor(BinaryReader br)
        {
            this.id = br.ReadInt32();
            this.name = br.ReadString();
            this.class_id = br.ReadInt32();
            this.initial_level = br.ReadInt32();
            this.exp_basis = br.ReadInt32();
            this.exp_inflation = br.ReadInt32();
            this.character_name = br.ReadString();
            this.character_index = br.ReadInt32();
            this.face_name = br.ReadString();
            this.face_index = br.ReadInt32();
            this.parameters = new Table(br);
            this.weapon_id = br.ReadInt32();
            this.armor1_id = br.ReadInt32();
            this.armor2_id = br.ReadInt32();
            this.armor3_id = br.ReadInt32();
            this.armor4_id = br.ReadInt32();
            this.two_swords_style = br.ReadBoolean();
            this.fix_equipment = br.ReadBoolean();
            this.auto_battle = br.ReadBoolean();
            this.super_guard = br.ReadBoolean();
            this.pharmacology = br.ReadBoolean();
            this.critical_bonus = br.ReadBoolean();

        }
        public void binary_write(BinaryWriter bw)
        {
            bw.Write(this.id);
            bw.Write(this.name);
            bw.Write(this.class_id);
            bw.Write(this.initial_level);
            bw.Write(this.exp_basis);
            bw.Write(this.exp_inflation);
            bw.Write(this.character_name);
            bw.Write(this.character_index);
            bw.Write(this.face_name);
            bw.Write(this.face_index);
            // The Table goes between face_index and weapon_id, at the same point where the stream
            // constructor calls the Table reader.
            parameters.binary_write(bw);
            bw.Write(this.weapon_id);
            bw.Write(this.armor1_id);
            bw.Write(this.armor2_id);
            bw.Write(this.armor3_id);
            bw.Write(this.armor4_id);
            bw.Write(this.two_swords_style);
            bw.Write(this.fix_equipment);
            bw.Write(this.auto_battle);
            bw.Write(this.super_guard);
            bw.Write(this.pharmacology);
            bw.Write(this.critical_bonus);
        }
        public static Actor[] LoadArray(BinaryReader br)
        {
            // A negative count makes the array allocation throw. Running out of data partway
            // through a record makes the reader throw EndOfStreamException.
            int n = br.ReadInt32();
            Actor[] array_data = new Actor[n];
            for (int i = 0; i < n; i++)
            {
                array_data[i] = new Actor(br);
            }
            return array_data;
        }
    }
}
