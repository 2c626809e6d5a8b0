/*
 * Wraps a list of move commands with three flags. It writes them as the flags followed by a
 * count-prefixed command list and reads them back in that order, and DigestParameters forwards to
 * every command.
 */
using System.IO;

namespace RPG {
    public class MoveRoute : IBinarizable {
        public bool repeat = true;
        public bool skippable = false;
        public bool wait = false;
        /// <summary>
        /// A new route holds one default MoveCommand, so a fresh route writes a count of 1 and one
        /// empty command record.
        /// </summary>
        public MoveCommand[] list = new MoveCommand[] { new MoveCommand() };

        public MoveRoute() { }

        public MoveRoute(BinaryReader br) {
            repeat = br.ReadBoolean();
            skippable = br.ReadBoolean();
            wait = br.ReadBoolean();
            int size = br.ReadInt32();
            list = new MoveCommand[size];
            for (int i = 0; i < size; i++) {
                list[i] = new MoveCommand(br);
            }
        }

        public void DigestParameters() {
            foreach (MoveCommand item in list) {
                item.DigestParameters();
            }
        }

        #region Binarizable
        public void binary_write(BinaryWriter bw) {
            bw.Write(repeat);
            bw.Write(skippable);
            bw.Write(wait);
            bw.Write(list.Length);
            for (int i = 0; i < list.Length; i++) {
                list[i].binary_write(bw);
            }
        }
        #endregion

    }
}
