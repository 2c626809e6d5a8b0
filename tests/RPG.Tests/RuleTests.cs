/*
 * Checks the answers that records compute from their numbers. These are the scope and occasion
 * flags of items and skills, which skills count as empty, an enemy action's skill flag, the
 * default actor parameter table, and how a Table treats coordinates outside its size.
 */
using System.Linq;
using RPG;
using Xunit;

namespace RPG.Tests
{
    public class RuleTests
    {
        /// <summary>
        /// Names of UsableItem's bool properties. Every case reads all of them, so a flag that
        /// should be false is checked too.
        /// </summary>
        static readonly string[] ScopeAnswers = { "for_opponent", "for_friend", "for_dead_friend", "for_user", "for_one",
            "for_two", "for_three", "for_random", "for_all", "dual", "need_selection" };

        [Theory]
        [InlineData(0, "")]
        [InlineData(1, "for_opponent for_one need_selection")]
        [InlineData(2, "for_opponent for_all")]
        [InlineData(3, "for_opponent dual for_one need_selection")]
        [InlineData(4, "for_opponent for_random for_one")]
        [InlineData(5, "for_opponent for_random for_two")]
        [InlineData(6, "for_opponent for_random for_three")]
        [InlineData(7, "for_friend for_one need_selection")]
        [InlineData(8, "for_friend for_all")]
        [InlineData(9, "for_friend for_dead_friend for_one need_selection")]
        [InlineData(10, "for_friend for_dead_friend for_all")]
        [InlineData(11, "for_friend for_user for_one")]
        public void Scope_answers(int scope, string answers)
        {
            UsableItem item = new UsableItem { scope = scope };
            foreach (string answer in ScopeAnswers)
            {
                // GetProperty returns null for a name the type lacks, so a renamed property fails
                // with a NullReferenceException.
                bool value = (bool)typeof(UsableItem).GetProperty(answer).GetValue(item);
                // Each flag must be true exactly when it is listed; scope 0 lists none.
                Assert.True(answers.Split(' ').Contains(answer) == value, answer);
            }
        }

        [Theory]
        [InlineData(0, true, true)]
        [InlineData(1, true, false)]
        [InlineData(2, false, true)]
        [InlineData(3, false, false)]
        public void Occasion_answers(int occasion, bool battle, bool menu)
        {
            // Occasion 0 allows battle and menu, 1 only battle, 2 only menu and 3 neither.
            Skill skill = new Skill { occasion = occasion };
            Assert.Equal(battle, skill.battle_ok);
            Assert.Equal(menu, skill.menu_ok);
        }

        [Fact]
        public void Empty_skills_and_skill_actions()
        {
            Assert.True(new Skill().isEmptySkill());
            // The two-argument constructor with the name " - EMPTY - " gives an empty skill, as
            // the parameterless one does; "Fire" does not.
            Assert.True(new Skill(" - EMPTY - ", 0).isEmptySkill());
            Assert.False(new Skill("Fire", 12).isEmptySkill());
            // An action of kind 1 is a skill; the default kind is not.
            Assert.True(new Enemy.Action { kind = 1 }.skill());
            Assert.False(new Enemy.Action().skill());
        }

        [Fact]
        public void Actor_parameters_are_a_readable_two_dimensional_table()
        {
            Table parameters = new Actor().parameters;
            // The default table holds 400 at (0, 0) and 80 + 99 * 10 = 1070 at (1, 99).
            Assert.Equal(400, parameters.getValue(0, 0, 0));
            Assert.Equal(80 + 99 * 10, parameters.getValue(1, 99, 0));
            // setValue takes x, y and z and then the value, so this writes 7 to (5, 50, 0).
            parameters.setValue(5, 50, 0, 7);
            Assert.Equal(7, parameters.getValue(5, 50, 0));
        }

        [Fact]
        public void Table_cells_outside_answer_minus_one_and_take_no_value()
        {
            Table flat = new Table(2, 3);
            // The 2 by 3 map's Table has a layer 2: (1, 2, 2) is its last x, last y and layer 2,
            // and it holds the written 9.
            Table map = new Map(2, 3).Table;
            map.setValue(1, 2, 2, 9);
            Assert.Equal(9, map.getValue(1, 2, 2));
            foreach (Table t in new[] { flat, map })
            {
                // Each write below is one past a single bound: x equal to the width 2, y equal to
                // the height 3, or z equal to sizez. Each must leave the data unchanged.
                int[] before = (int[])t.data.Clone();
                t.setValue(2, 0, 0, 5);
                t.setValue(0, 3, 0, 5);
                t.setValue(0, 0, t.sizez, 5);
                Assert.Equal(before, t.data);
                // Reads at the same places return -1 instead of throwing.
                Assert.Equal(-1, t.getValue(2, 0, 0));
                Assert.Equal(-1, t.getValue(0, 3, 0));
                Assert.Equal(-1, t.getValue(0, 0, t.sizez));
            }
        }
    }
}
