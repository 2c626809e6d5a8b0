/*
 * Serializes a named event record with its command list to a binary stream and reads it back. The
 * command list is count-prefixed, and each EventCommand writes and reads its own layout in turn.
 * After loading, DigestParameters turns each command's typed lists into its parameters array.
 */
using System.IO;

namespace RPG {
    public class CommonEvent : IBinarizable {
        public int id;
        public string name = "";
        public int trigger;
        public int switch_id = 1;
        /// <summary>
        /// A new instance starts with one default command, so binary_write on a fresh object emits
        /// a count of 1.
        /// </summary>
        public EventCommand[] list = new EventCommand[] { new EventCommand() };

        public CommonEvent(BinaryReader br) {
            id = br.ReadInt32();
            name = br.ReadString();
            trigger = br.ReadInt32();
            switch_id = br.ReadInt32();
            int size = br.ReadInt32();
            list = new EventCommand[size];
            for (int i = 0; i < size; i++) {
                list[i] = new EventCommand(br);
            }
        }

        public CommonEvent() {
        }

        public static CommonEvent[] LoadArray(BinaryReader br) {
            int size = br.ReadInt32();
            CommonEvent[] arr = new CommonEvent[size];
            for (int i = 0; i < size; i++) {
                arr[i] = new CommonEvent(br);
            }
            return arr;
        }

        #region Binarizable
        public void binary_write(BinaryWriter bw) {
            bw.Write(id);
            bw.Write(name);
            bw.Write(trigger);
            bw.Write(switch_id);
            int size = list.Length;
            bw.Write(size);
            for (int i = 0; i < size; i++) {
                list[i].binary_write(bw);
            }
        }
        #endregion

        /// <summary>
        /// Forwards to every command in list; see EventCommand.DigestParameters for why it should
        /// run once per loaded command.
        /// </summary>
        public void DigestParameters() {
            foreach (EventCommand item in list) {
                item.DigestParameters();
            }
        }
    }
}
