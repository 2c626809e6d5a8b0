/*
 * Describes a placed map event as a set of pages, each with its own flags, command list, move
 * route, graphic and condition, and round-trips the whole tree through a binary stream. Reading is
 * strictly positional: Event reads its scalars, then a count-prefixed list of pages, and then its
 * name last. Each Page in turn reads its command list before its MoveRoute, Graphic and Condition.
 * DigestParameters walks the same tree after loading, digesting each page's move route and
 * commands.
 */
using System.IO;

namespace RPG {
    public class Event : IBinarizable {
        public int id;
        public string name = "";
        public int x;
        public int y;
        public bool isFixed;
        /// <summary>
        /// A new event starts with one default page rather than none.
        /// </summary>
        public Page[] pages = new Page[] { new Page() };
        public bool toDraw = true;

        /// <summary>
        /// Field order here is not declaration order: name is read last, after the pages, to match
        /// binary_write, and moving either read breaks every record that follows in the stream.
        /// </summary>
        public Event(BinaryReader br) {
            id = br.ReadInt32();
            x = br.ReadInt32();
            y = br.ReadInt32();
            isFixed = br.ReadBoolean();
            toDraw = br.ReadBoolean();
            int size = br.ReadInt32();
            pages = new Page[size];
            for (int i = 0; i < pages.Length; i++) {
                // Each Page constructor consumes its whole nested record, including commands and
                // move route, before the next page starts.
                pages[i] = new Page(br);
            }
            name = br.ReadString();
        }

        public Event() { }

        public void DigestParameters() {
            foreach (Page item in pages)
                item.DigestParameters();
        }

        #region Binarizable
        /// <summary>
        /// This must stay in step with the BinaryReader constructor. BinaryWriter.Write(bool)
        /// writes isFixed and toDraw as single bytes, while the page count is an Int32.
        /// </summary>
        public void binary_write(BinaryWriter bw) {
            bw.Write(id);
            bw.Write(x);
            bw.Write(y);
            bw.Write(isFixed);
            bw.Write(toDraw);
            bw.Write(pages.Length);
            for (int i = 0; i < pages.Length; i++) {
                pages[i].binary_write(bw);
            }
            bw.Write(name);
        }
        #endregion

        public class Page {
            public int trigger;
            /// <summary>
            /// Unlike the event and common-event defaults, a new page starts with no commands.
            /// </summary>
            public EventCommand[] list = new EventCommand[0];
            public bool step_anime;
            public int move_frequency = 3;
            public int priority_type;
            public bool walk_anime = true;
            public int move_speed = 3;
            public bool through;
            public int move_type;
            public bool direction_fix;
            public MoveRoute move_route = new MoveRoute();
            public Graphic graphic = new Graphic();
            public Condition condition = new Condition();

            public Page() { }

            /// <summary>
            /// Reads the scalar flags, then the count-prefixed command list, then the nested
            /// MoveRoute, Graphic and Condition in that order; each nested reader consumes what its
            /// own binary_write emitted.
            /// </summary>
            public Page(BinaryReader br) {
                trigger = br.ReadInt32();
                step_anime = br.ReadBoolean();
                move_frequency = br.ReadInt32();
                priority_type = br.ReadInt32();
                walk_anime = br.ReadBoolean();
                move_speed = br.ReadInt32();
                through = br.ReadBoolean();
                move_type = br.ReadInt32();
                direction_fix = br.ReadBoolean();
                int size = br.ReadInt32();
                list = new EventCommand[size];
                for (int i = 0; i < list.Length; i++) {
                    list[i] = new EventCommand(br);
                }
                move_route = new MoveRoute(br);
                graphic = new Graphic(br);
                condition = new Condition(br);
            }

            /// <summary>
            /// Digests the move route before the commands. Each of them must be digested only once,
            /// because digesting consumes the typed parameter lists.
            /// </summary>
            public void DigestParameters() {
                move_route.DigestParameters();
                foreach (EventCommand item in list)
                    item.DigestParameters();
            }

            #region Binarizable
            internal void binary_write(BinaryWriter bw) {
                bw.Write(trigger);
                bw.Write(step_anime);
                bw.Write(move_frequency);
                bw.Write(priority_type);
                bw.Write(walk_anime);
                bw.Write(move_speed);
                bw.Write(through);
                bw.Write(move_type);
                bw.Write(direction_fix);
                bw.Write(list.Length);
                for (int i = 0; i < list.Length; i++) {
                    list[i].binary_write(bw);
                }
                move_route.binary_write(bw);
                graphic.binary_write(bw);
                condition.binary_write(bw);
            }
            #endregion

            public class Condition {
                public bool switch1_valid;
                public int switch1_id = 1;
                public bool switch2_valid;
                public int switch2_id = 1;
                public bool variable_valid;
                public int variable_id = 1;
                public int variable_value;
                public bool self_switch_valid;
                public char self_switch_ch = 'A';
                public bool item_valid;
                public int item_id = 1;
                public bool actor_valid;
                public int actor_id = 1;

                public Condition() { }

                /// <summary>
                /// All six flags are read first as a block, then the ids and values, with
                /// self_switch_ch between variable_value and item_id. binary_write uses the same
                /// grouping, which differs from the field declaration order.
                /// </summary>
                public Condition(BinaryReader br) {
                    switch1_valid = br.ReadBoolean();
                    switch2_valid = br.ReadBoolean();
                    variable_valid = br.ReadBoolean();
                    self_switch_valid = br.ReadBoolean();
                    item_valid = br.ReadBoolean();
                    actor_valid = br.ReadBoolean();
                    switch1_id = br.ReadInt32();
                    switch2_id = br.ReadInt32();
                    variable_id = br.ReadInt32();
                    variable_value = br.ReadInt32();
                    // ReadChar consumes one encoded character, as many bytes as Write(char)
                    // emitted, so the reader and the writer must use the same encoding.
                    self_switch_ch = br.ReadChar();
                    item_id = br.ReadInt32();
                    actor_id = br.ReadInt32();
                }

                #region Binarizable
                internal void binary_write(BinaryWriter bw) {
                    bw.Write(switch1_valid);
                    bw.Write(switch2_valid);
                    bw.Write(variable_valid);
                    bw.Write(self_switch_valid);
                    bw.Write(item_valid);
                    bw.Write(actor_valid);
                    bw.Write(switch1_id);
                    bw.Write(switch2_id);
                    bw.Write(variable_id);
                    bw.Write(variable_value);
                    bw.Write(self_switch_ch);
                    bw.Write(item_id);
                    bw.Write(actor_id);
                }
                #endregion
            }
            public class Graphic : IBinarizable {
                public int tile_id;
                public string character_name = "";
                public int character_index;
                public int direction = 2;
                public int pattern;

                public Graphic() { }

                /// <summary>
                /// Five fields in fixed order, with character_name as a length-prefixed string
                /// between Int32 values.
                /// </summary>
                public Graphic(BinaryReader br) {
                    tile_id = br.ReadInt32();
                    character_name = br.ReadString();
                    character_index = br.ReadInt32();
                    direction = br.ReadInt32();
                    pattern = br.ReadInt32();
                }

                #region Binarizable
                public void binary_write(BinaryWriter bw) {
                    bw.Write(tile_id);
                    bw.Write(character_name);
                    bw.Write(character_index);
                    bw.Write(direction);
                    bw.Write(pattern);
                }
                #endregion
            }
        }

    }
}
