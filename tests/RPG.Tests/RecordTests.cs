/*
 * Round-trips each record type through Records. Each record is filled with non-default values,
 * saved, loaded with the type's reading constructor and compared field by field. Where the type
 * has a LoadArray, two records written after a count are also loaded as an array. A separate test
 * does the same with records as their parameterless constructors make them, and digests the ones
 * that hold commands.
 */
using System;
using System.IO;
using RPG;
using Xunit;
using SystemRecord = ProjectOne.RPG.System;

namespace RPG.Tests
{
    public class RecordTests
    {
        /// <summary>
        /// loadArray is optional; without it only the single record is checked.
        /// </summary>
        static void RoundTrip<T>(Func<T> make, Func<BinaryReader, T> read, Func<BinaryReader, T[]> loadArray = null)
            where T : class, IBinarizable
        {
            T record = Records.Fill(make());
            SavesAsMade(record, read);

            if (loadArray == null)
                return;
            // A record filled after the first one gets other values from the shared counter, so a
            // loader that repeats the first record is caught.
            T second = Records.Fill(make());
            T[] array = Records.Load(Records.Save(bw =>
            {
                // Writes the count ahead of the two records. LoadArray must read all of this,
                // since Load fails on unread bytes.
                bw.Write(2);
                record.binary_write(bw);
                second.binary_write(bw);
            }), loadArray);
            Records.AssertSame(new T[] { record, second }, array);
        }

        /// <summary>
        /// Saves the record, loads it back with read, checks that every byte was used and that all
        /// saved fields match.
        /// </summary>
        static void SavesAsMade<T>(T record, Func<BinaryReader, T> read) where T : class, IBinarizable
        {
            Records.AssertSame(record, Records.Load(Records.Save(record.binary_write), read));
        }

        // A record made with its parameterless constructor, as an editor makes a new one, saves, loads back and digests.
        [Fact]
        public void New_records_save_load_and_digest()
        {
            SavesAsMade(new Enemy(), br => new Enemy(br));
            SavesAsMade(new Animation { timings = new Timing[] { new Timing() } }, br => new Animation(br));
            SavesAsMade(new Item(), br => new Item(br));
            SavesAsMade(new Weapon(), br => new Weapon(br));
            SavesAsMade(new Armor(), br => new Armor(br));
            SavesAsMade(new Troop(), br => new Troop(br));
            SavesAsMade(new CommonEvent(), br => new CommonEvent(br));
            SavesAsMade(new Area(), br => new Area(br));
            SavesAsMade(new Event(), br => new Event(br));
            SavesAsMade(new MoveRoute(), br => new MoveRoute(br));
            SavesAsMade(new SystemRecord(), br => new SystemRecord(br));

            // Digest must also get through new Troop, CommonEvent and MoveRoute records with
            // nothing filled in.
            new Troop().DigestParameters();
            new CommonEvent().DigestParameters();
            new MoveRoute().DigestParameters();
        }

        /// <summary>
        /// Several test methods share a record type's name, and inside this class that name means
        /// the method in an expression. LoadArray is therefore reached through RPG. so that the
        /// name refers to the type.
        /// </summary>
        [Fact]
        public void Actor() => RoundTrip(() => new Actor(), br => new Actor(br), RPG.Actor.LoadArray);

        [Fact]
        public void Enemy_with_actions_drop_items_and_tags() => RoundTrip(() => new Enemy(), br => new Enemy(br), RPG.Enemy.LoadArray);

        [Fact]
        public void Animation_with_frames_and_timings() => RoundTrip(() => new Animation(), br => new Animation(br), RPG.Animation.LoadArray);

        [Fact]
        public void Item() => RoundTrip(() => new Item(), br => new Item(br), RPG.Item.LoadArray);

        [Fact]
        public void Weapon() => RoundTrip(() => new Weapon(), br => new Weapon(br), RPG.Weapon.LoadArray);

        [Fact]
        public void Armor() => RoundTrip(() => new Armor(), br => new Armor(br), RPG.Armor.LoadArray);

        [Fact]
        public void Skill() => RoundTrip(() => new Skill(), br => new Skill(br), RPG.Skill.LoadArray);

        [Fact]
        public void Troop_with_members_and_pages() => RoundTrip(() => new Troop(), br => new Troop(br), RPG.Troop.LoadArray);

        [Fact]
        public void CommonEvent() => RoundTrip(() => new CommonEvent(), br => new CommonEvent(br), RPG.CommonEvent.LoadArray);

        [Fact]
        public void Area() => RoundTrip(() => new Area(), br => new Area(br), RPG.Area.LoadArray);

        /// <summary>
        /// Event, Map and System are checked one record at a time; no array loader is passed.
        /// </summary>
        [Fact]
        public void Event_with_pages() => RoundTrip(() => new Event(), br => new Event(br));

        [Fact]
        public void Map_with_events_and_rumble_points() => RoundTrip(() => new Map(), br => new Map(br));

        [Fact]
        public void System_with_vehicles_terms_and_sounds() => RoundTrip(() => new SystemRecord(), br => new SystemRecord(br));
    }
}
