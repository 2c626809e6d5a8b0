/*
 * Holds one movement step as a code plus typed value lists, serializes them as count-prefixed
 * blocks and rebuilds an ordered parameters array from them. It uses the same scheme as
 * EventCommand but with fewer lists and only type codes 0 to 7. It can nest further move commands
 * and routes, so reading and writing recurse through MoveRoute and MoveCommand until the innermost
 * lists are empty.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace RPG {
    public class MoveCommand : IBinarizable {
        public int code;
        public List<int> ints = new List<int>();
        public List<long> int64s = new List<long>();
        public List<string> strings = new List<string>();
        public List<bool> bools = new List<bool>();
        public List<SE> sEs = new List<SE>();
        public List<BGM> bGMs = new List<BGM>();
        public List<MoveCommand> moveCommands = new List<MoveCommand>();
        public List<MoveRoute> moveRoutes = new List<MoveRoute>();
        public int[] types = new int[0];
        /// <summary>
        /// Stays empty until DigestParameters runs and is not part of the binary layout.
        /// </summary>
        public object[] parameters = new object[0];

        /// <summary>
        /// Reads eight count-prefixed lists in binary_write order (ints, int64s, strings, bools,
        /// SE, BGM, move commands, move routes), then the types array. Unlike EventCommand, there
        /// is no indent field.
        /// </summary>
        public MoveCommand(BinaryReader br) {
            code = br.ReadInt32();
            int size = br.ReadInt32();
            ints = new List<int>();
            for (int i = 0; i < size; i++) {
                ints.Add(br.ReadInt32());
            }
            size = br.ReadInt32();
            int64s = new List<long>();
            for (int i = 0; i < size; i++) {
                int64s.Add(br.ReadInt64());
            }
            size = br.ReadInt32();
            strings = new List<string>();
            for (int i = 0; i < size; i++) {
                strings.Add(br.ReadString());
            }
            size = br.ReadInt32();
            bools = new List<bool>();
            for (int i = 0; i < size; i++) {
                bools.Add(br.ReadBoolean());
            }
            size = br.ReadInt32();
            sEs = new List<SE>();
            for (int i = 0; i < size; i++) {
                sEs.Add(new SE(br));
            }
            size = br.ReadInt32();
            bGMs = new List<BGM>();
            for (int i = 0; i < size; i++) {
                bGMs.Add(new BGM(br));
            }
            size = br.ReadInt32();
            moveCommands = new List<MoveCommand>();
            for (int i = 0; i < size; i++) {
                // A nested MoveCommand reads its own complete record, including its own nested
                // lists, before the outer loop reads the next one.
                moveCommands.Add(new MoveCommand(br));
            }
            size = br.ReadInt32();
            moveRoutes = new List<MoveRoute>();
            for (int i = 0; i < size; i++) {
                moveRoutes.Add(new MoveRoute(br));
            }
            size = br.ReadInt32();
            types = new int[size];
            for (int i = 0; i < types.Length; i++) {
                types[i] = br.ReadInt32();
            }
        }

        public MoveCommand() { }

        #region Binarizable
        /// <summary>
        /// Writes the typed lists rather than parameters, so it has to run before DigestParameters
        /// empties them if the values are to be kept.
        /// </summary>
        public void binary_write(BinaryWriter bw) {
            bw.Write(code);
            bw.Write(ints.Count);
            for (int i = 0; i < ints.Count; i++) {
                bw.Write(ints[i]);
            }
            bw.Write(int64s.Count);
            for (int i = 0; i < int64s.Count; i++) {
                bw.Write(int64s[i]);
            }
            bw.Write(strings.Count);
            for (int i = 0; i < strings.Count; i++) {
                bw.Write(strings[i]);
            }
            bw.Write(bools.Count);
            for (int i = 0; i < bools.Count; i++) {
                bw.Write(bools[i]);
            }
            bw.Write(sEs.Count);
            for (int i = 0; i < sEs.Count; i++) {
                sEs[i].binary_write(bw);
            }
            bw.Write(bGMs.Count);
            for (int i = 0; i < bGMs.Count; i++) {
                bGMs[i].binary_write(bw);
            }
            bw.Write(moveCommands.Count);
            for (int i = 0; i < moveCommands.Count; i++) {
                moveCommands[i].binary_write(bw);
            }
            bw.Write(moveRoutes.Count);
            for (int i = 0; i < moveRoutes.Count; i++) {
                moveRoutes[i].binary_write(bw);
            }
            bw.Write(types.Length);
            for (int i = 0; i < types.Length; i++) {
                bw.Write(types[i]);
            }
        }
        #endregion

        #region DigestParameters
        /// <summary>
        /// Works like EventCommand.DigestParameters: each entry of types takes and removes the head
        /// of the matching list. For example, types [0, 0, 3] with ints [2, 4] and bools [true]
        /// yields [2, 4, true]. Nested move commands and routes are stored as they are, without
        /// being digested here.
        /// </summary>
        public void DigestParameters() {
            List<Object> pars = new List<object>();
            for (int i = 0; i < types.Length; i++) {
                switch (types[i]) {
                    case 0:
                        pars.Add(ints[0]);
                        ints.RemoveAt(0);
                        break;
                    case 1:
                        pars.Add(int64s[0]);
                        int64s.RemoveAt(0);
                        break;
                    case 2:
                        pars.Add(strings[0]);
                        strings.RemoveAt(0);
                        break;
                    case 3:
                        pars.Add(bools[0]);
                        bools.RemoveAt(0);
                        break;
                    case 4:
                        pars.Add(sEs[0]);
                        sEs.RemoveAt(0);
                        break;
                    case 5:
                        pars.Add(bGMs[0]);
                        bGMs.RemoveAt(0);
                        break;
                    case 6:
                        pars.Add(moveCommands[0]);
                        moveCommands.RemoveAt(0);
                        break;
                    case 7:
                        pars.Add(moveRoutes[0]);
                        moveRoutes.RemoveAt(0);
                        break;
                    // Any code outside 0 to 7 throws here, whereas EventCommand skips unknown
                    // codes. The throw happens mid-loop, after earlier lists were already consumed
                    // and before parameters is assigned.
                    default:
                        throw new Exception("Typo in ingresso non è dotato di un case adeguato");
                }
            }
            parameters = pars.ToArray();
        }
        #endregion
    }
}
