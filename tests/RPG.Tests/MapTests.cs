/*
 * Checks the three ways a Map is built: from a seed, from a width and height, and by loading a
 * saved one that is then digested.
 */
using RPG;
using Xunit;

namespace RPG.Tests
{
    public class MapTests
    {
        [Fact]
        public void A_seed_makes_the_same_map_within_bounds()
        {
            for (int seed = 0; seed < 20; seed++)
            {
                Map map = new Map(seed);
                // Building twice from one seed must give equal saved fields, so generation depends
                // only on the seed.
                Records.AssertSame(map, new Map(seed));
                Assert.InRange(map.width, 25, 99);
                Assert.InRange(map.height, 15, 99);
                for (int x = 0; x < map.width; x++)
                    for (int y = 0; y < map.height; y++)
                        Assert.InRange(map.getValue(x, y, 0), 0, 5887);
            }
            // Different seeds must not give the same tile data.
            Assert.NotEqual(new Map(1).data.data, new Map(2).data.data);
        }

        [Fact]
        public void A_sized_map_numbers_its_tiles_in_order()
        {
            // A 7 by 4 map numbers layer 0 as x + y * 7, so (6, 3) holds 27, and it leaves layer 2
            // at 0.
            Map map = new Map(7, 4);
            for (int x = 0; x < 7; x++)
                for (int y = 0; y < 4; y++)
                    Assert.Equal(x + y * 7, map.getValue(x, y, 0));
            Assert.Equal(0, map.getValue(6, 3, 2));
        }

        [Fact]
        public void A_loaded_map_digests_its_events_by_key()
        {
            // Fill gives the saved map two event keys and two events. events is not saved, so each
            // event is looked up by its saved key and must be the same object the loaded
            // eventValues hold.
            Map saved = Records.Fill(new Map());
            Map map = Records.Load(Records.Save(saved.binary_write), br => new Map(br));
            map.DigestParameters();

            Assert.Equal(2, map.events.Count);
            for (int i = 0; i < 2; i++)
            {
                Event ev = map.events[saved.eventKeys[i]];
                Assert.Same(map.eventValues[i], ev);
                foreach (Event.Page page in ev.pages)
                {
                    foreach (EventCommand cmd in page.list)
                        Assert.Single(cmd.parameters);
                    foreach (MoveCommand move in page.move_route.list)
                        Assert.Single(move.parameters);
                }
                // Fill set every command's types to {0}, so each command digests into its first
                // int. Here that is the first command on the second page.
                Assert.Equal(saved.eventValues[i].pages[1].list[0].ints[0], ev.pages[1].list[0].parameters[0]);
            }
        }
    }
}
