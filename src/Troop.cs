/*
 * Holds several record types: troops with their members and battle pages, battle-page conditions,
 * and maps with their audio, encounter, parallax, tile table, events and rumble points. Each type
 * except MapInfos writes itself with binary_write and reads itself back with a BinaryReader
 * constructor in the same field order, nesting calls into Member, Page, Condition, EventCommand,
 * Event, Table and RumblePoint. After loading, DigestParameters on a Troop or Map walks down to
 * every EventCommand, and on a Map it also fills the events dictionary.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace RPG {
	public class Troop : IBinarizable {
		public int id;
		public string name = "";
		/// <summary>
		/// This field has no initializer; the parameterless constructor sets members to empty and
		/// pages to one default Page.
		/// </summary>
		public Member[] members;
        public Page[] pages;

        public Troop() {
            members = new Member[0];
            pages = new Page[] { new Page() };
        }

        /// <summary>
        /// The layout is id, name, a count-prefixed member list, then a count-prefixed page list,
        /// and binary_write emits the same sequence.
        /// </summary>
        public Troop(BinaryReader br) {
            id = br.ReadInt32();
            name = br.ReadString();
            int size = br.ReadInt32();
            members = new Member[size];
            for (int i = 0; i < size; i++) {
                members[i] = new Member(br);
            }
            size = br.ReadInt32();
            pages = new Page[size];
            for (int i = 0; i < size; i++) {
                pages[i] = new Page(br);
            }
        }

        public void DigestParameters() {
            foreach (Page page in pages)
                page.DigestParameters();
        }

        #region Binarizable
        public void binary_write(BinaryWriter bw) {
            bw.Write(id);
            bw.Write(name);
            int size = members.Length;
            bw.Write(size);
            for (int i = 0; i < size; i++) {
                members[i].binary_write(bw);
            }
            size = pages.Length;
            bw.Write(size);
            for (int i = 0; i < size; i++) {
                pages[i].binary_write(bw);
            }
        }

        /// <summary>
        /// Reads an Int32 count and then that many Troop records back to back.
        /// </summary>
        public static Troop[] LoadArray(BinaryReader br) {
            int size = br.ReadInt32();
            Troop[] arr = new Troop[size];
            for (int i = 0; i < size; i++) {
                arr[i] = new Troop(br);
            }
            return arr;
        }
        #endregion
	}

	/// <summary>
	/// A fixed five-field record: enemy_id, x and y as Int32, then hidden and immortal as one-byte
	/// booleans.
	/// </summary>
	public class Member {
		public int enemy_id = 1;
		public int x;
		public int y;
		public bool hidden = false;
		public bool immortal = false;
        public Member() { }
        public Member(BinaryReader br) {
            enemy_id = br.ReadInt32();
            x = br.ReadInt32();
            y = br.ReadInt32();
            hidden = br.ReadBoolean();
            immortal = br.ReadBoolean();
        }

        #region Binarizable
        internal void binary_write(BinaryWriter bw) {
            bw.Write(enemy_id);
            bw.Write(x);
            bw.Write(y);
            bw.Write(hidden);
            bw.Write(immortal);
        }
        #endregion
    }

    /// <summary>
    /// A top-level battle page, separate from the nested Event.Page. It holds its own Condition,
    /// the span value and a command list that starts with one default command.
    /// </summary>
    public class Page {
        public class Condition {
            public bool turn_ending = false;
            public int turn_a = 0;
            public int turn_b = 0;
            public bool turn_valid = false;
            public bool enemy_valid = false;
            public int enemy_index = 0;
            public int enemy_hp = 50;
            public bool actor_valid = false;
            public int actor_id = 1;
            public int actor_hp = 50;
            public bool switch_valid = false;
            public int switch_id = 1;
            public Condition() { }
            /// <summary>
            /// Reads the five flags as a block, then the seven Int32 values. This grouping differs
            /// from the field declaration order, and binary_write must follow it exactly.
            /// </summary>
            public Condition(BinaryReader br) {
                turn_ending = br.ReadBoolean();
                turn_valid = br.ReadBoolean();
                enemy_valid = br.ReadBoolean();
                actor_valid = br.ReadBoolean();
                switch_valid = br.ReadBoolean();
                turn_a = br.ReadInt32();
                turn_b = br.ReadInt32();
                enemy_index = br.ReadInt32();
                enemy_hp = br.ReadInt32();
                actor_id = br.ReadInt32();
                actor_hp = br.ReadInt32();
                switch_id = br.ReadInt32();
            }

            #region Binarizable
            internal void binary_write(BinaryWriter bw) {
                bw.Write(turn_ending);
                bw.Write(turn_valid);
                bw.Write(enemy_valid);
                bw.Write(actor_valid);
                bw.Write(switch_valid);
                bw.Write(turn_a);
                bw.Write(turn_b);
                bw.Write(enemy_index);
                bw.Write(enemy_hp);
                bw.Write(actor_id);
                bw.Write(actor_hp);
                bw.Write(switch_id);
            }
            #endregion
        }

        public Condition condition = new Condition();
        public int span = 0;
        public EventCommand[] list = new EventCommand[] { new EventCommand() };

        public Page() { }

        /// <summary>
        /// The condition comes first in the stream, before span and the command list.
        /// </summary>
        public Page(BinaryReader br) {
            condition = new Condition(br);
            span = br.ReadInt32();
            int size = br.ReadInt32();
            list = new EventCommand[size];
            for (int i = 0; i < size; i++) {
                list[i] = new EventCommand(br);
            }
        }
        #region Binarizable
        internal void binary_write(BinaryWriter bw) {
            condition.binary_write(bw);
            bw.Write(span);
            int size = list.Length;
            bw.Write(size);
            for (int i = 0; i < size; i++) {
                list[i].binary_write(bw);
            }
        }
        #endregion

        public void DigestParameters() {
            foreach (EventCommand item in list)
                item.DigestParameters();
        }
    }

    public class Map : IBinarizable {
        public int width;
        public int height;
        public int scroll_type = 0;
        public bool autoplay_bgm = false;
        public BGM bgm;
        public bool autoplay_bgs = false;
        public BGS bgs;
        public bool disable_dashing = false;
        public int[] encounter_list = new int[0];
        public int encounter_step = 30;
        public string parallax_name = "";
        public bool parallax_loop_x = false;
        public bool parallax_loop_y = false;
        public int parallax_sx = 0;
        public int parallax_sy = 0;
        public bool parallax_show = false;
        /// <summary>
        /// This field is named after its type; the data property returns it, and getValue indexes
        /// through it.
        /// </summary>
        public Table Table;
        public int[] eventKeys;
        public Event[] eventValues;
        public List<RumblePoint> rumble_points = new List<RumblePoint>();

        public Table data {
            get {
                return Table;
            }
        }

        /// <summary>
        /// Treats the table as a flat array with x varying fastest, then y, then z: index = x + y *
        /// sizex + z * sizex * sizey. For sizex 20 and sizey 15, the cell (3, 2, 1) is at 3 + 40 +
        /// 300 = 343. Coordinates are not range-checked here, so x equal to sizex lands on the
        /// first cell of the next row.
        /// </summary>
        public int getValue(int x, int y, int z) {
            return data.data[x + y * data.sizex + z * data.sizey * data.sizex];
        }

        /// <summary>
        /// DigestParameters builds this from eventKeys and eventValues. XmlIgnore makes XML
        /// serialization skip it, and it is not part of the binary layout either.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Dictionary<int, Event> events = new Dictionary<int, Event>();

        public int map_id;

        /// <summary>
        /// Clears and refills events, pairing eventKeys[i] with eventValues[i] and digesting each
        /// event on the way. The key array must be at least as long as the value array. A duplicate
        /// key makes Dictionary.Add throw ArgumentException partway through, leaving events partly
        /// filled.
        /// </summary>
        public void DigestParameters() {
            events.Clear();
            for (int i = 0; i < eventValues.Length; i++) {
                eventValues[i].DigestParameters();
                events.Add(eventKeys[i], eventValues[i]);
            }
        }

        #region Binarizable
        /// <summary>
        /// map_id is written first although it is declared last. The BinaryReader constructor also
        /// reads it first, and every field after it depends on this order.
        /// </summary>
        public void binary_write(BinaryWriter bw) {
            bw.Write(map_id);
            bw.Write(width);
            bw.Write(height);
            bw.Write(scroll_type);
            bw.Write(autoplay_bgm);
            // A null bgm, as the generating constructors leave it, goes through
            // AudioFile.WriteEmpty. This is because the reader always constructs a BGM at this
            // position and has no null flag.
            if (bgm != null)
                bgm.binary_write(bw);
            else
                AudioFile.WriteEmpty(bw);
            bw.Write(autoplay_bgs);
            if (bgs != null)
                bgs.binary_write(bw);
            else
                AudioFile.WriteEmpty(bw);
            bw.Write(disable_dashing);
            bw.Write(encounter_list.Length);
            for (int i = 0; i < encounter_list.Length; i++) {
                bw.Write(encounter_list[i]);
            }
            bw.Write(encounter_step);
            bw.Write(parallax_name);
            bw.Write(parallax_loop_x);
            bw.Write(parallax_loop_y);
            bw.Write(parallax_sx);
            bw.Write(parallax_sy);
            bw.Write(parallax_show);
            Table.binary_write(bw);
            // Keys and values are written as two separate count-prefixed arrays, keys first,
            // rather than as pairs.
            bw.Write(eventKeys.Length);
            for (int i = 0; i < eventKeys.Length; i++) {
                bw.Write(eventKeys[i]);
            }
            bw.Write(eventValues.Length);
            for (int i = 0; i < eventValues.Length; i++) {
                eventValues[i].binary_write(bw);
            }
            bw.Write(rumble_points.Count);
            for (int i = 0; i < rumble_points.Count; i++) {
                rumble_points[i].binary_write(bw);
            }
        }
        #endregion

        public Map() { }

        public Map(BinaryReader br) {
            map_id = br.ReadInt32();
            width = br.ReadInt32();
            height = br.ReadInt32();
            scroll_type = br.ReadInt32();
            autoplay_bgm = br.ReadBoolean();
            bgm = new BGM(br);
            autoplay_bgs = br.ReadBoolean();
            bgs = new BGS(br);
            disable_dashing = br.ReadBoolean();
            int size = br.ReadInt32();
            encounter_list = new int[size];
            for (int i = 0; i < encounter_list.Length; i++) {
                encounter_list[i] = br.ReadInt32();
            }
            encounter_step = br.ReadInt32();
            parallax_name = br.ReadString();
            parallax_loop_x = br.ReadBoolean();
            parallax_loop_y = br.ReadBoolean();
            parallax_sx = br.ReadInt32();
            parallax_sy = br.ReadInt32();
            parallax_show = br.ReadBoolean();
            Table = new Table(br);
            size = br.ReadInt32();
            eventKeys = new int[size];
            for (int i = 0; i < eventKeys.Length; i++) {
                eventKeys[i] = br.ReadInt32();
            }
            size = br.ReadInt32();
            eventValues = new Event[size];
            for (int i = 0; i < eventValues.Length; i++) {
                eventValues[i] = new Event(br);
            }
            // Appends to the list created by the field initializer, so a freshly read map holds
            // just the rumble points from the stream.
            size = br.ReadInt32();
            for (int i = 0; i < size; i++) {
                rumble_points.Add(new RumblePoint(br));
            }
        }

        /// <summary>
        /// Builds a map from a seed. Random.Next has an exclusive upper bound, so width falls in 25
        /// to 99 and height in 15 to 99, and the same Random instance then goes to
        /// Table.GenerateRandom. bgm and bgs stay null, and rumble_points stays empty.
        /// </summary>
        public Map(int randomSeed) {
            Random rand = new Random(randomSeed);
            width = rand.Next(25, 100);
            height = rand.Next(15, 100);
            scroll_type = 0;
            autoplay_bgm = false;
            autoplay_bgs = false;
            disable_dashing = false;
            encounter_list = new int[0];
            encounter_step = 0;
            parallax_name = "";
            parallax_loop_x = false;
            parallax_loop_y = false;
            parallax_sx = 0;
            parallax_sy = 0;
            parallax_show = false;
            Table = Table.GenerateRandom(rand, width, height);
            eventKeys = new int[0];
            eventValues = new Event[0];
        }

        /// <summary>
        /// Uses the same defaults as the seeded constructor, but with a caller-given size and a
        /// table from Table.GenerateSerial. The event arrays start empty, so DigestParameters
        /// leaves events empty.
        /// </summary>
        public Map(int w, int h) {
            width = w;
            height = h;
            scroll_type = 0;
            autoplay_bgm = false;
            autoplay_bgs = false;
            disable_dashing = false;
            encounter_list = new int[0];
            encounter_step = 0;
            parallax_name = "";
            parallax_loop_x = false;
            parallax_loop_y = false;
            parallax_sx = 0;
            parallax_sy = 0;
            parallax_show = false;
            Table = Table.GenerateSerial(width, height);
            eventKeys =new int[0];
            eventValues = new Event[0];
        }

    }

    /// <summary>
    /// A plain data holder with public fields only.
    /// </summary>
    public class MapInfos {
        public int parent_id;
        public int order;
        public bool expanded;
        public int scroll_x;
        public int scroll_y;
        public string name = "";
    }

    public class RumblePoint {
        public int F;
        public int event_id;

        public RumblePoint() {
        }

        public RumblePoint(BinaryReader br) {
            F = br.ReadInt32();
            event_id = br.ReadInt32();
        }

        public RumblePoint(int event_id, int F) {
            this.event_id = event_id;
            this.F = F;
        }

        #region Binarizable
        /// <summary>
        /// Writes F and then event_id, the reverse of the two-argument constructor's parameter
        /// order, so this order must be kept whenever either side changes.
        /// </summary>
        internal void binary_write(BinaryWriter bw) {
            bw.Write(F);
            bw.Write(event_id);
        }

        #endregion
    }

}
