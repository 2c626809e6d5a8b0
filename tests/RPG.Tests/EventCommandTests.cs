/*
 * Checks how an event command and a move command turn their saved typed lists into one parameters
 * list. Each command is filled by Records, given a chosen types array, then saved, loaded back and
 * digested, so the test runs on what the loader produced.
 */
using System;
using System.Collections.Generic;
using RPG;
using Xunit;

namespace RPG.Tests
{
    public class EventCommandTests
    {
        [Fact]
        public void Digest_takes_one_value_of_each_kind_in_the_order_of_types()
        {
            EventCommand saved = Records.Fill(new EventCommand());
            // 0..12 from the top, an unknown 99 in the middle and 4 (an SE) again at the end
            saved.types = new int[] { 12, 11, 10, 9, 8, 7, 99, 6, 5, 4, 3, 2, 1, 0, 4 };
            // Expected values are taken from the loaded copy, so they are the very objects that
            // digest should place in parameters.
            EventCommand cmd = Records.Load(Records.Save(saved.binary_write), br => new EventCommand(br));
            // Each type code takes the next unused value from its own list. The first 4 takes
            // sEs[0] and the last 4 takes sEs[1], while 99 adds nothing.
            List<object> expected = new List<object> {
                cmd.tones[0], cmd.colors[0], cmd.bGSs[0], cmd.mEs[0], cmd.arrays[0], cmd.moveRoutes[0],
                cmd.moveCommands[0], cmd.bGMs[0], cmd.sEs[0], cmd.bools[0], cmd.strings[0], cmd.int64s[0], cmd.ints[0],
                cmd.sEs[1] };
            MoveCommand move = cmd.moveCommands[0];
            MoveCommand routed = cmd.moveRoutes[0].list[0];
            // Nested move commands got types {0} from Fill, so each one digests into its single
            // int.
            int moveInt = move.ints[0], routedInt = routed.ints[0];

            cmd.DigestParameters();

            Assert.Equal(expected, cmd.parameters);
            Assert.Equal(new object[] { moveInt }, move.parameters);
            Assert.Equal(new object[] { routedInt }, routed.parameters);
        }

        [Fact]
        public void Move_command_digest_throws_on_an_unknown_type()
        {
            MoveCommand saved = Records.Fill(new MoveCommand());
            // An event command accepts 8 and takes it from arrays, but a move command throws on
            // it.
            saved.types = new int[] { 0, 8 };
            MoveCommand cmd = Records.Load(Records.Save(saved.binary_write), br => new MoveCommand(br));
            Assert.Throws<Exception>(() => cmd.DigestParameters());
        }
    }
}
