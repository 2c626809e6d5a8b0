/*
 * Holds an enemy's stats, drops, resistances, action list and tags, and moves them to and from a
 * binary stream. The BinaryReader constructor and binary_write walk the same sequence. First come
 * the scalar stats, two nested DropItem records and three flags. Then come two Tables, a counted
 * Action list, note, weapon, hiddenHp, priority, and a counted list of tag strings. Action and
 * DropItem each read and write their own fixed seven and five Int32 fields. LoadArray reads a
 * count and then that many Enemy records back to back.
 */
using System;
using System.Collections.Generic;

namespace RPG
{
    [Serializable]
	public class Enemy : IBinarizable
	{
		public int          id;
		public string       name = "";
        public string battler_name = "";
        public int    battler_hue = 0;
		public int			maxhp = 10; 
		public int			maxmp = 10;
		public int			atk = 10;
		public int          def = 10;
        public int          spi = 10; 
		public int			agi = 10;
		public int			hit = 95;
        public int          eva = 5;
		public int			exp = 0;
		public int			gold = 0;
        public int          cri = 0;
        public int retribution_factor = 0;
        public int syphon_factor = 0;
		public DropItem		drop_item1 = new DropItem();
		public DropItem		drop_item2 = new DropItem();
		public bool			nomana = false;
        public bool levitate = false;
		public bool			has_critical = false;
		/// <summary>
		/// Both rank tables start as Table(1) and are replaced wholesale when read from a stream.
		/// </summary>
		public Table		element_ranks = new Table(1);
		public Table		state_ranks = new Table(1);
		/// <summary>
		/// A new Enemy has one default Action: kind 0, skill_id 1, rating 5.
		/// </summary>
		public Action[]		actions = new Action[] { new Action() };
		public string		note = "";
        public int weapon = -1;
        public bool hiddenHp = false;
        public int priority;
        public List<string> tags = new List<string>();

        public Enemy()
		{
		}

		public Enemy(System.IO.BinaryReader br)
		{

			id = br.ReadInt32();
			name = br.ReadString();
			battler_name = br.ReadString();
			battler_hue = br.ReadInt32();
			maxhp = br.ReadInt32();
			maxmp = br.ReadInt32();
			atk = br.ReadInt32();
			def = br.ReadInt32();
			spi = br.ReadInt32();
			agi = br.ReadInt32();
			hit = br.ReadInt32();
			eva = br.ReadInt32();
			exp = br.ReadInt32();
			gold = br.ReadInt32();
			cri = br.ReadInt32();
            retribution_factor = br.ReadInt32();
            syphon_factor = br.ReadInt32();
			drop_item1 = new DropItem(br);
			drop_item2 = new DropItem(br);
			nomana = br.ReadBoolean();
			levitate = br.ReadBoolean();
			has_critical = br.ReadBoolean();
			element_ranks = new Table(br);
			state_ranks = new Table(br);
			
			// Actions are stored as an Int32 count followed by that many seven-field Action
			// records. A count of 0 yields an empty array.
			int n = br.ReadInt32();
			actions = new Action[n];
			for ( int i = 0; i < n; i++ )
			{
				actions[i] = new Action(br);
			}
			
			note = br.ReadString();
            weapon = br.ReadInt32();
            hiddenHp = br.ReadBoolean();
            priority = br.ReadInt32();
            // Tags are first read into an array of exactly n strings, then copied into a new List,
            // which replaces the default empty list. With n = 0 the result is an empty list.
            n = br.ReadInt32();
            string[] values = new string[n];
            for( int i = 0; i < n; i++)
            {
                values[i] = br.ReadString();
            }
            tags = new List<string>(values);
		}

        public void binary_write(System.IO.BinaryWriter bw)
        {
            bw.Write(id);
            bw.Write(name);
            bw.Write(battler_name);
            bw.Write(battler_hue);
            bw.Write(maxhp);
            bw.Write(maxmp);
            bw.Write(atk);
            bw.Write(def);
            bw.Write(spi);
            bw.Write(agi);
            bw.Write(hit);
            bw.Write(eva);
            bw.Write(exp);
            bw.Write(gold);
            bw.Write(cri);
            bw.Write(retribution_factor);
            bw.Write(syphon_factor);
            drop_item1.binary_write(bw);
            drop_item2.binary_write(bw);
            bw.Write(nomana);
            bw.Write(levitate);
            bw.Write(has_critical);
            element_ranks.binary_write(bw);
            state_ranks.binary_write(bw);

            // Counts are taken from the current array and list sizes, so the reader sees exactly
            // as many entries as are written.
            int n = actions.Length;
            bw.Write(n);
            for (int i = 0; i < n; i++)
            {
                actions[i].binary_write(bw);
            }
            bw.Write(note);
            bw.Write(weapon);
            bw.Write(hiddenHp);
            bw.Write(priority);

            n = tags.Count;
            bw.Write(n);
            for (int i = 0; i < n; i++)
            {
                bw.Write(tags[i]);
            }
        }

        public static Enemy[] LoadArray(System.IO.BinaryReader br)
        {
            int n = br.ReadInt32();
            Enemy[] array_data = new Enemy[n];
            for (int i = 0; i < n; i++)
            {
                array_data[i] = new Enemy(br);
            }
            return array_data;
        }
        /// <summary>
        /// This is the nested record for one entry in an Enemy's action list. Its binary_write is
        /// internal, so only code in the same assembly can call it; Enemy calls it once per action.
        /// </summary>
        [Serializable]
		public class Action
		{
			public int kind = 0;
			public int basic = 0;
			public int skill_id = 1;
			public int condition_type = 0;
			public int condition_param1 = 0;
			public int condition_param2 = 0;
			public int rating = 5;
			/// <summary>
			/// Returns true only when kind is 1. Any other kind, including the default 0, returns
			/// false.
			/// </summary>
			public bool skill()
			{
				return ( kind == 1 );
			}

			public Action()
			{
			}

			public Action(System.IO.BinaryReader br)
			{
				kind = br.ReadInt32();
				basic = br.ReadInt32();
				skill_id = br.ReadInt32();
				condition_type = br.ReadInt32();
				condition_param1 = br.ReadInt32();
				condition_param2 = br.ReadInt32();
				rating = br.ReadInt32();
			}
            internal void binary_write(System.IO.BinaryWriter bw)
            {
                bw.Write(kind);
                bw.Write(basic);
                bw.Write(skill_id);
                bw.Write(condition_type);
                bw.Write(condition_param1);
                bw.Write(condition_param2);
                bw.Write(rating);
            }
        }
        [Serializable]
        public class DropItem
		{
			public int kind = 0;
			public int item_id = 1;
			public int weapon_id = 1;
			public int armor_id = 1;
			public int denominator = 1;
			public DropItem()
			{
			}

			/// <summary>
			/// Reads five Int32 fields in declaration order, the same order binary_write uses. All
			/// four ids are stored whatever kind holds.
			/// </summary>
			public DropItem(System.IO.BinaryReader br)
			{
				kind =				br.ReadInt32();
				item_id =			br.ReadInt32();
				weapon_id =			br.ReadInt32();
				armor_id =			br.ReadInt32();
				denominator =		br.ReadInt32();
			}
            internal void binary_write(System.IO.BinaryWriter bw)
            {
                bw.Write(kind);
                bw.Write(item_id);
                bw.Write(weapon_id);
                bw.Write(armor_id);
                bw.Write(denominator);
            }
        }
    }
}
