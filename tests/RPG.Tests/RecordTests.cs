using System;
using System.IO;
using RPG;
using Xunit;
using SystemRecord = ProjectOne.RPG.System;

namespace RPG.Tests
{
    public class RecordTests
    {
        static void RoundTrip<T>(Func<T> make, Func<BinaryReader, T> read, Func<BinaryReader, T[]> loadArray = null)
            where T : class, IBinarizable
        {
            T record = Records.Fill(make());
            T loaded = Records.Load(Records.Save(record.binary_write), read);
            Records.AssertSame(record, loaded);

            if (loadArray == null)
                return;
            T second = Records.Fill(make());
            T[] array = Records.Load(Records.Save(bw =>
            {
                bw.Write(2);
                record.binary_write(bw);
                second.binary_write(bw);
            }), loadArray);
            Records.AssertSame(new T[] { record, second }, array);
        }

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

        [Fact]
        public void Event_with_pages() => RoundTrip(() => new Event(), br => new Event(br));

        [Fact]
        public void Map_with_events_and_rumble_points() => RoundTrip(() => new Map(), br => new Map(br));

        [Fact]
        public void System_with_vehicles_terms_and_sounds() => RoundTrip(() => new SystemRecord(), br => new SystemRecord(br));
    }
}
