/*
 * Holds the game-wide settings (title, starting party, name tables, vehicles, system music and
 * sounds, display terms and start position) and moves them to and from a binary stream. The
 * BinaryReader constructor and binary_write walk the fields in one fixed order. The nested Vehicle
 * and Terms types and the AudioFile, BGM and ME objects each read and write their own part at
 * their place in that order, so a field added or moved must change both sides together. Arrays are
 * stored as an Int32 count followed by the items, and strings use the length-prefixed form of
 * BinaryWriter and BinaryReader. passages and test_battlers are not part of the stream.
 */
using System;
using System.IO;
using RPG;

namespace ProjectOne.RPG
{
    /// <summary>
    /// Inside ProjectOne.RPG the simple name System resolves to this class rather than the .NET
    /// namespace, so code in this namespace that needs the framework namespace must write
    /// global::System.
    /// </summary>
    public class System : IBinarizable
    {
        /// <summary>
        /// Start settings for one vehicle, stored as name, index, a BGM record (name, volume,
        /// pitch), map id, x and y. With an empty name and an empty BGM name this comes to 1 + 4 +
        /// (1 + 4 + 4) + 4 + 4 + 4 = 26 bytes.
        /// </summary>
        public class Vehicle
        {
            public int character_index;
            public int start_map_id;
            public int start_x;
            public int start_y;

            public String character_name = "";
            public BGM bgm = new BGM();

            public Vehicle(BinaryReader br)
            {
                this.character_name = br.ReadString();
                this.character_index = br.ReadInt32();
                // The BGM takes its name, volume and pitch from the shared reader here, so in the
                // stream it sits between character_index and start_map_id.
                this.bgm = new BGM(br);
                this.start_map_id = br.ReadInt32();
                this.start_x = br.ReadInt32();
                this.start_y = br.ReadInt32();
            }

            /// <summary>
            /// Keeps the field defaults: character_name is empty and bgm is an empty BGM with
            /// volume 100 and pitch 100. Both are non-null, which binary_write relies on.
            /// </summary>
            public Vehicle()
            {

            }

            internal void binary_write(BinaryWriter bw)
            {
                bw.Write(this.character_name);
                bw.Write(this.character_index);
                this.bgm.binary_write(bw);
                bw.Write(this.start_map_id);
                bw.Write(this.start_x);
                bw.Write(this.start_y);
            }
        }

        /// <summary>
        /// Has no reader or writer and never enters the stream. actor_id and level start at 1 and
        /// the equipment ids at 0.
        /// </summary>
        public class TestBattler
        {
            private int actor_id = 1;
            private int level = 1;
            private int weapon_id;
            private int armor1_id;
            private int armor2_id;
            private int armor3_id;
            private int armor4_id;

            public TestBattler()
            {
            }

        }

        /// <summary>
        /// Display labels, 33 strings read and written in the same fixed order. Every field starts
        /// as an empty string because BinaryWriter.Write throws on a null string.
        /// </summary>
        public class Terms
        {
            public String level = "";
            public String level_a = "";
            public String hp = "";
            public String hp_a = "";
            public String mp = "";
            public String mp_a = "";
            public String atk = "";
            public String def = "";
            public String spi = "";
            public String agi = "";
            public String weapon = "";
            public String armor1 = "";
            public String armor2 = "";
            public String armor3 = "";
            public String armor4 = "";
            public String weapon1 = "";
            public String weapon2 = "";
            public String attack = "";
            public String skill = "";
            public String guard = "";
            public String item = "";
            public String equip = "";
            public String status = "";
            public String save = "";
            public String game_end = "";
            public String fight = "";
            public String escape = "";
            public String new_game = "";
            /// <summary>
            /// The @ prefix lets the C# keyword continue serve as a field name.
            /// </summary>
            public String @continue = "";
            public String shutdown = "";
            public String to_title = "";
            public String cancel = "";
            public String gold = "";

            public Terms(BinaryReader br)
            {
                this.level = br.ReadString();
                this.level_a = br.ReadString();
                this.hp = br.ReadString();
                this.hp_a = br.ReadString();
                this.mp = br.ReadString();
                this.mp_a = br.ReadString();
                this.atk = br.ReadString();
                this.def = br.ReadString();
                this.spi = br.ReadString();
                this.agi = br.ReadString();
                this.weapon = br.ReadString();
                this.armor1 = br.ReadString();
                this.armor2 = br.ReadString();
                this.armor3 = br.ReadString();
                this.armor4 = br.ReadString();
                this.weapon1 = br.ReadString();
                this.weapon2 = br.ReadString();
                this.attack = br.ReadString();
                this.skill = br.ReadString();
                this.guard = br.ReadString();
                this.item = br.ReadString();
                this.equip = br.ReadString();
                this.status = br.ReadString();
                this.save = br.ReadString();
                this.game_end = br.ReadString();
                this.fight = br.ReadString();
                this.escape = br.ReadString();
                this.new_game = br.ReadString();
                this.@continue = br.ReadString();
                this.shutdown = br.ReadString();
                this.to_title = br.ReadString();
                this.cancel = br.ReadString();
                this.gold = br.ReadString();
            }

            public Terms()
            {

            }

            internal void binary_write(BinaryWriter bw)
            {
                bw.Write(this.level);
                bw.Write(this.level_a);
                bw.Write(this.hp);
                bw.Write(this.hp_a);
                bw.Write(this.mp);
                bw.Write(this.mp_a);
                bw.Write(this.atk);
                bw.Write(this.def);
                bw.Write(this.spi);
                bw.Write(this.agi);
                bw.Write(this.weapon);
                bw.Write(this.armor1);
                bw.Write(this.armor2);
                bw.Write(this.armor3);
                bw.Write(this.armor4);
                bw.Write(this.weapon1);
                bw.Write(this.weapon2);
                bw.Write(this.attack);
                bw.Write(this.skill);
                bw.Write(this.guard);
                bw.Write(this.item);
                bw.Write(this.equip);
                bw.Write(this.status);
                bw.Write(this.save);
                bw.Write(this.game_end);
                bw.Write(this.fight);
                bw.Write(this.escape);
                bw.Write(this.new_game);
                bw.Write(this.@continue);
                bw.Write(this.shutdown);
                bw.Write(this.to_title);
                bw.Write(this.cancel);
                bw.Write(this.gold);
            }
        }

        public int version_id;                      // Internal version ID
        public String game_title = "";              // Game title string

        /// <summary>
        /// The default party is the single member id 1. After a load the array has whatever count
        /// the stream gave.
        /// </summary>
        public int[] party_members = new int[] { 1 }; // Party initial members
        /// <summary>
        /// By default elements, switches and variables each hold two empty names. Loading replaces
        /// them with arrays sized from the stream.
        /// </summary>
        public String[] elements = new String[] {   // Element names
            "",
			""
	    };
        public String[] switches = new String[] {   // Switch names
            "",
			""
	    };
        public String[] variables = new String[] {  // Variable names
            "",
			""
	    };

        public Vehicle boat = new Vehicle();        // Boat graphic
        public Vehicle ship = new Vehicle();        // Ship graphic
        public Vehicle airship = new Vehicle();     // Airship graphic

        public BGM title_bgm = new BGM();         // Title BGM

        public BGM battle_bgm = new BGM();        // Battle BGM

        public ME battle_end_me = new ME();       // Battle ending ME

        public ME gameover_me = new ME();         // Gameover ME

        /// <summary>
        /// The default constructor fills all 20 slots with empty entries, and a load resizes the
        /// array to the stored count. The entries are plain AudioFile objects, so calling play on
        /// them goes through the SE path.
        /// </summary>
        public AudioFile[] sounds = new AudioFile[20]; // System SEs

        /// <summary>
        /// Neither constructor assigns passages, so it starts as null.
        /// </summary>
        public Table[] passages;                     // Passage tables
        public int start_x;                         // Player initial X-coordinate
        public int start_y;                         // Player initial Y-coordinate
        public TestBattler[] test_battlers = new TestBattler[1];     // Test battler data
        public int test_troop_id = 1;               // Initial forces for test battle

        public int battler_hue;                     // Battler hue rotation range

        public int start_map_id = 1;                // Player initial location map ID
        public Terms terms = new Terms();           // Display term information
        public String battler_name = "";            // Debug battler character name

        public int edit_map_id = 1;                 // Last location map ID edited

        /// <summary>
        /// Every sounds slot gets an empty AudioFile (empty name, volume 100, pitch 100).
        /// binary_write calls binary_write on each slot, and a null slot would throw
        /// NullReferenceException.
        /// </summary>
        public System()
        {
            for (int i = 0; i < this.sounds.Length; i++)
            {
                this.sounds[i] = new AudioFile();
            }
        }

        /// <summary>
        /// Reads the fields in the same order that binary_write writes them. A truncated stream
        /// makes the reader throw EndOfStreamException, and a negative count makes the array
        /// allocation throw OverflowException. In either case no object is returned.
        /// </summary>
        public System(BinaryReader br)
        {
            this.game_title = br.ReadString();
            this.version_id = br.ReadInt32();
            // Each array is an Int32 count followed by its items. For the default party {1}, that
            // is the four bytes of 1 followed by the four bytes of 1, eight bytes in all.
            int length = br.ReadInt32();
            this.party_members = new int[length];
            for (int i = 0; i < length; i++)
            {
                this.party_members[i] = br.ReadInt32();
            }
            length = br.ReadInt32();
            this.elements = new String[length];
            for (int i = 0; i < length; i++)
            {
                this.elements[i] = br.ReadString();
            }
            length = br.ReadInt32();
            this.switches = new String[length];
            for (int i = 0; i < length; i++)
            {
                this.switches[i] = br.ReadString();
            }
            length = br.ReadInt32();
            this.variables = new String[length];
            for (int i = 0; i < length; i++)
            {
                this.variables[i] = br.ReadString();
            }
            // The three vehicles, then the system BGMs and MEs, each read their own group of
            // values from the same reader. Swapping any two of these lines would misread every
            // later field.
            this.boat = new Vehicle(br);
            this.ship = new Vehicle(br);
            this.airship = new Vehicle(br);
            this.title_bgm = new BGM(br);
            this.battle_bgm = new BGM(br);
            this.battle_end_me = new ME(br);
            this.gameover_me = new ME(br);
            // The sound count comes from the stream rather than the 20 used by the default
            // constructor.
            length = br.ReadInt32();
            this.sounds = new AudioFile[length];
            for (int i = 0; i < length; i++)
            {
                this.sounds[i] = new AudioFile(br);
            }
            this.test_troop_id = br.ReadInt32();
            this.start_map_id = br.ReadInt32();
            this.start_x = br.ReadInt32();
            this.start_y = br.ReadInt32();
            // Terms reads its 33 strings here, between start_y and battler_name.
            this.terms = new Terms(br);
            this.battler_name = br.ReadString();
            this.battler_hue = br.ReadInt32();
            this.edit_map_id = br.ReadInt32();
        }

        /// <summary>
        /// Mirrors the reading constructor. A null array, nested object or string field throws
        /// here, because .Length, binary_write and Write are called on them directly.
        /// </summary>
        public void binary_write(BinaryWriter bw)
        {
            int length = 0;

            bw.Write(this.game_title);
            bw.Write(this.version_id);
            length = this.party_members.Length;
            bw.Write(length);
            for (int i = 0; i < length; i++)
            {
                bw.Write(this.party_members[i]);
            }
            length = this.elements.Length;
            bw.Write(length);
            for (int i = 0; i < length; i++)
            {
                bw.Write(this.elements[i]);
            }
            length = this.switches.Length;
            bw.Write(length);
            for (int i = 0; i < length; i++)
            {
                bw.Write(this.switches[i]);
            }
            length = this.variables.Length;
            bw.Write(length);
            for (int i = 0; i < length; i++)
            {
                bw.Write(this.variables[i]);
            }
            this.boat.binary_write(bw);
            this.ship.binary_write(bw);
            this.airship.binary_write(bw);
            this.title_bgm.binary_write(bw);
            this.battle_bgm.binary_write(bw);
            this.battle_end_me.binary_write(bw);
            this.gameover_me.binary_write(bw);
            // The count goes first so the reader knows how many name, volume and pitch records
            // follow.
            length = this.sounds.Length;
            bw.Write(length);
            for (int i = 0; i < this.sounds.Length; i++) 
            {
                this.sounds[i].binary_write(bw);
            }
            bw.Write(this.test_troop_id);
            bw.Write(this.start_map_id);
            bw.Write(this.start_x);
            bw.Write(this.start_y);
            // Terms must be written at this point, after start_y, to match where the reader
            // expects them.
            this.terms.binary_write(bw);
            bw.Write(this.battler_name);
            bw.Write(this.battler_hue);
            bw.Write(this.edit_map_id);
        }
    }
}
