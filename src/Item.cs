/*
 * Defines a hierarchy of item records and their binary layout. BaseItem stores the fields every
 * kind shares. UsableItem adds effect data and properties that classify scope and occasion codes.
 * Item extends UsableItem, while Weapon and Armor extend BaseItem directly. Each stream
 * constructor chains to its base first, and each binary_write override calls base.binary_write
 * first, so a record on disk is the base fields followed by each subclass's fields in turn. Item,
 * Weapon and Armor each offer a LoadArray that reads an Int32 count and then that many records of
 * that type.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using System;

namespace RPG
{
    [Serializable]
    public class BaseItem : IBinarizable
    {
        public int		id = 0;
        public string	name = "";
        public int icon_index = 0;
        public string description = "";
        public string	note = "";
        public int kind = 0;
        public int priority = 0;
        public int tokens = 0;
        /// <summary>
        /// Resets the shared fields to the values their initializers already set. kind, priority
        /// and tokens keep their initializer value 0.
        /// </summary>
        public BaseItem()
        {
            this.id			    = 0;
            this.name		    = "";
            this.icon_index     = 0;
            this.description	= "";
            this.note			= "";
        }

        /// <summary>
        /// Reads eight fields in the order binary_write writes them. Derived stream constructors
        /// call this first, so it must consume exactly the base portion before they start reading.
        /// </summary>
        public BaseItem(System.IO.BinaryReader br)
        {
            this.id				= br.ReadInt32();
            this.name			= br.ReadString();
            this.icon_index     = br.ReadInt32();
            this.description    = br.ReadString();
            this.note			= br.ReadString();
            kind                = br.ReadInt32();
            priority            = br.ReadInt32();
            tokens              = br.ReadInt32();
        }
        /// <summary>
        /// This is virtual, so writing through a BaseItem reference still emits the full derived
        /// layout; each override writes these base fields first.
        /// </summary>
        public virtual void binary_write(System.IO.BinaryWriter bw)
        {
            bw.Write(this.id);
            bw.Write(this.name);
            bw.Write(this.icon_index);
            bw.Write(this.description);
            bw.Write(this.note);
            bw.Write(kind);
            bw.Write(priority);
            bw.Write(tokens);
        }

	}

	[Serializable]
    public class UsableItem : BaseItem
    {
        public int rage_all = 0;
        public int rage_target = 0;
        /// <summary>
        /// This is the scope code tested by the for_* properties, dual and need_selection below.
        /// The default 0 matches none of them.
        /// </summary>
        public int scope = 0;
        /// <summary>
        /// This is the occasion code read by battle_ok and menu_ok. 0 allows both, 1 only
        /// battle_ok, 2 only menu_ok, and any other value neither.
        /// </summary>
        public int occasion = 0;
        public int speed = 0;
        public int animation_id = 0;
        public int common_event_id = 0;
        public int base_damage = 0;
        /// <summary>
        /// Stored as a float, and read and written with ReadSingle and Write(float), unlike the
        /// Int32 fields before it.
        /// </summary>
        public float variance = 20;
        public float atk_f = 0.0f;
        public float spi_f = 0.0f;
        public float def_f = 0.0f;
        public float agi_f = 0.0f;
        public bool physical_attack = false;
        public bool damage_to_mp = false;
        public bool absorb_damage = false;
        public bool ignore_defense = false;

        public int[] element_set = new int[0];
        public int[] plus_state_set = new int[0];
        public int[] minus_state_set = new int[0];
        public int stun = 0;

        public UsableItem()
        {
        }

        /// <summary>
        /// base(br) runs first, so BaseItem's eight fields are read before rage_all. The reads
        /// below must follow the order of the writes after base.binary_write.
        /// </summary>
        public UsableItem(System.IO.BinaryReader br)
            : base(br)
        {

            rage_all = br.ReadInt32();
            rage_target = br.ReadInt32();
            scope = br.ReadInt32();
            occasion = br.ReadInt32();
            speed = br.ReadInt32();
            animation_id = br.ReadInt32();
            common_event_id = br.ReadInt32();
            base_damage = br.ReadInt32();
            variance = br.ReadSingle();
            atk_f = br.ReadSingle();
            spi_f = br.ReadSingle();
            def_f = br.ReadSingle();
            agi_f = br.ReadSingle();
            physical_attack = br.ReadBoolean();
            damage_to_mp = br.ReadBoolean();
            absorb_damage = br.ReadBoolean();
            ignore_defense = br.ReadBoolean();

            // Each of the three id sets is an Int32 count followed by that many Int32 values. The
            // order is element, plus-state, minus-state, then stun, matching binary_write.
            int n = br.ReadInt32();
            element_set = new int[n];
            for (int i = 0; i < n; i++)
            {
                element_set[i] = br.ReadInt32();
            }
            n = br.ReadInt32();
            plus_state_set = new int[n];
            for (int i = 0; i < n; i++)
            {
                plus_state_set[i] = br.ReadInt32();
            }
            n = br.ReadInt32();
            minus_state_set = new int[n];
            for (int i = 0; i < n; i++)
            {
                minus_state_set[i] = br.ReadInt32();
            }

            stun = br.ReadInt32();
        }
        public override void binary_write(System.IO.BinaryWriter bw)
        {
            base.binary_write(bw);
            bw.Write(rage_all);
            bw.Write(rage_target);
            bw.Write(scope);
            bw.Write(occasion);
            bw.Write(speed);
            bw.Write(animation_id);
            bw.Write(common_event_id);
            bw.Write(base_damage);
            bw.Write(variance);
            bw.Write(atk_f);
            bw.Write(spi_f);
            bw.Write(def_f);
            bw.Write(agi_f);
            bw.Write(physical_attack);
            bw.Write(damage_to_mp);
            bw.Write(absorb_damage);
            bw.Write(ignore_defense);
            // Each set is written as its current length and then its values, so an empty set costs
            // only its Int32 count.
            int n = element_set.Length;
            bw.Write(n);
            for (int i = 0; i < n; i++)
            {
                bw.Write(element_set[i]);
            }

            n = plus_state_set.Length;
            bw.Write(n);
            for (int i = 0; i < n; i++)
            {
                bw.Write(plus_state_set[i]);
            }

            n = minus_state_set.Length;
            bw.Write(n);
            for (int i = 0; i < n; i++)
            {
                bw.Write(minus_state_set[i]);
            }

            bw.Write(stun);
        }
        /// <summary>
        /// Every scope property below builds a fresh array on each call and tests membership with
        /// LINQ Contains, so scope must equal a listed code exactly. For example, scope 3 makes
        /// for_opponent, for_one, dual and need_selection true. Scope 9 makes for_friend,
        /// for_dead_friend, for_one and need_selection true.
        /// </summary>
        public bool for_opponent
        {
            get
            {

                return new int[] { 1, 2, 3, 4, 5, 6 }.Contains(scope);
            }
        }

		/// <summary>
		/// Codes 7 through 11 all count as for_friend. Of these, 7 is also for_one and
		/// need_selection, and 8 is also for_all.
		/// </summary>
		public bool for_friend
		{
			get
			{
				return new int[] { 7, 8, 9, 10, 11 }.Contains(scope);
			}
		}

		/// <summary>
		/// Codes 9 and 10 are a subset of for_friend's codes, so any scope that passes this also
		/// passes for_friend.
		/// </summary>
		public bool for_dead_friend
		{
			get
			{
				return new int[] { 9, 10 }.Contains(scope);
			}
		}

		/// <summary>
		/// Code 11 also counts as for_friend and for_one.
		/// </summary>
		public bool for_user
		{
			get
			{
				return new int[] { 11 }.Contains(scope);
			}
		}

		public bool for_one
		{
			get
			{
				return new int[] { 1, 3, 4, 7, 9, 11 }.Contains(scope);
			}
		}

		public bool for_two
		{
			get
			{
				return new int[] { 5 }.Contains(scope);
			}
		}

		public bool for_three
		{
			get
			{
				return new int[] { 6 }.Contains(scope);
			}
		}

		/// <summary>
		/// Codes 4, 5 and 6 fall into for_one, for_two and for_three respectively, so each random
		/// scope also sets exactly one of those three.
		/// </summary>
		public bool for_random
		{
			get
			{
				return new int[] { 4,5,6 }.Contains(scope);
			}
		}

		/// <summary>
		/// Code 2 is also for_opponent. Codes 8 and 10 are for_friend, and 10 is also
		/// for_dead_friend.
		/// </summary>
		public bool for_all
		{
			get
			{
				return new int[] { 2,8,10 }.Contains(scope);
			}
		}

        public bool dual
        {
            get
            {
                return new int[] { 3 }.Contains(scope);
            }
        }

		/// <summary>
		/// These codes are a subset of for_one's: 4 and 11 are for_one but return false here.
		/// </summary>
		public bool need_selection
		{
			get
			{
				return new int[] { 1, 3, 7, 9 }.Contains(scope);
			}
		}

		public bool	battle_ok
		{
			get
			{
				return new int[] { 0, 1 }.Contains(occasion);
			}
		}

		/// <summary>
		/// menu_ok and battle_ok overlap only at occasion 0.
		/// </summary>
		public bool	menu_ok
		{
			get
			{
				return new int[] { 0, 2 }.Contains(occasion);
			}
		}

    }

    [Serializable]
    public class Item : UsableItem
    {
        public int price = 0;
        public bool consumable = true;
        public int hp_recovery_rate = 0;
        public int hp_recovery = 0;
        public int mp_recovery_rate = 0;
        public int mp_recovery = 0;
        public int parameter_type = 0;
        public int parameter_points = 0;
        public bool isRation = false;
        public AnimationType animation_type = AnimationType.Throw;
        /// <summary>
        /// A new Item starts with scope 7, which counts as for_friend, for_one and need_selection.
        /// </summary>
        public Item()
        {
            scope = 7;
            price = 0;
            consumable = true;
            hp_recovery_rate = 0;
            hp_recovery = 0;
            mp_recovery_rate = 0;
            mp_recovery = 0;
            parameter_type = 0;
            parameter_points = 0;
        }

        /// <summary>
        /// Appends Item's ten fields after the UsableItem layout. The enum is written as its Int32
        /// value.
        /// </summary>
        public override void binary_write(System.IO.BinaryWriter bw)
        {
            base.binary_write(bw);
            bw.Write(price);
            bw.Write(consumable);
            bw.Write(hp_recovery_rate);
            bw.Write(hp_recovery);
            bw.Write(mp_recovery_rate);
            bw.Write(mp_recovery);
            bw.Write(parameter_type);
            bw.Write(parameter_points);
            bw.Write(isRation);
            bw.Write((int)animation_type);
        }

        public Item(System.IO.BinaryReader br)
            : base(br)
        {
            price = br.ReadInt32();
            consumable = br.ReadBoolean();
            hp_recovery_rate = br.ReadInt32();
            hp_recovery = br.ReadInt32();
            mp_recovery_rate = br.ReadInt32();
            mp_recovery = br.ReadInt32();
            parameter_type = br.ReadInt32();
            parameter_points = br.ReadInt32();
            isRation = br.ReadBoolean();
            // Casting back from Int32 keeps whatever number was stored, even one that matches no
            // named AnimationType member.
            animation_type = (AnimationType)br.ReadInt32();
        }

        /// <summary>
        /// Each record read walks the BaseItem, UsableItem and Item fields in turn. A count of 0
        /// returns an empty array.
        /// </summary>
        public static Item[] LoadArray(System.IO.BinaryReader br)
        {
            int n = br.ReadInt32();
            Item[] array_data = new Item[n];
            for (int i = 0; i < n; i++)
            {
                array_data[i] = new Item(br);
            }

            return array_data;
        }
    }

    /// <summary>
    /// Weapon derives from BaseItem directly, so it has none of UsableItem's scope or damage
    /// fields. Its stream layout goes from BaseItem's fields straight to its own.
    /// </summary>
    [Serializable]
    public class Weapon : BaseItem
    {
        public int		animation_id = 0;
        public int          price = 0;
        public int atk = 0;
        public int def = 0;
        public int spi = 0;
        public int  agi = 0;
        public int maxhp_plus = 0;
        public int maxmp_plus = 0;
        public int hit = 95;
        public int eva_plus = 0;
        public int dmg_plus = 0;
        public int cri_plus = 0;
        public int mdmg_plus = 0;
        public int ini_plus = 0;
        public int res_plus = 0;
        public bool two_handed = false;
        public bool fast_attack = false;
        public bool dual_attack = false;
        public bool critical_bonus = false;
        public int[] element_set = new int[0];
        public int[] state_set = new int[0];
        public int ranged_bullet_icon = 0;
        public AnimationType animation_type = AnimationType.Attack;

        public Weapon()
        {
        }

        /// <summary>
        /// On disk, hit comes right after price and ahead of atk, unlike the declaration order. The
        /// stream constructor reads in this same order, and the two must change together.
        /// </summary>
        public override void binary_write(System.IO.BinaryWriter bw)
        {
            base.binary_write(bw);
            bw.Write(animation_id);
            bw.Write(price);
            bw.Write(hit);
            bw.Write(atk);
            bw.Write(def);
            bw.Write(spi);
            bw.Write(agi);
            bw.Write(maxhp_plus);
            bw.Write(maxmp_plus);
            bw.Write(eva_plus);
            bw.Write(dmg_plus);
            bw.Write(cri_plus);
            bw.Write(mdmg_plus);
            bw.Write(ini_plus);
            bw.Write(res_plus);
            bw.Write(two_handed);
            bw.Write(fast_attack);
            bw.Write(dual_attack);
            bw.Write(critical_bonus);
            // The element and state sets follow the flags as count-prefixed Int32 lists, then come
            // ranged_bullet_icon and the AnimationType as an Int32.
            int n = element_set.Length;
            bw.Write(n);
            for (int i = 0; i < n; i++)
            {
                bw.Write(element_set[i]);
            }
            n = state_set.Length;
            bw.Write(n);
            for (int i = 0; i < n; i++)
            {
                bw.Write(state_set[i]);
            }
            bw.Write(ranged_bullet_icon);
            bw.Write((int)animation_type);
        }

        /// <summary>
        /// Chains to BaseItem's reader, then reads in binary_write's order, including hit before
        /// atk.
        /// </summary>
        public Weapon(System.IO.BinaryReader br)
            : base(br)
        {
            animation_id = br.ReadInt32();
            price = br.ReadInt32();
            hit = br.ReadInt32();
            atk = br.ReadInt32();
            def = br.ReadInt32();
            spi = br.ReadInt32();
            agi = br.ReadInt32();
            maxhp_plus = br.ReadInt32();
            maxmp_plus = br.ReadInt32();
            eva_plus = br.ReadInt32();
            dmg_plus = br.ReadInt32();
            cri_plus = br.ReadInt32();
            mdmg_plus = br.ReadInt32();
            ini_plus = br.ReadInt32();
            res_plus = br.ReadInt32();
            two_handed = br.ReadBoolean();
            fast_attack = br.ReadBoolean();
            dual_attack = br.ReadBoolean();
            critical_bonus = br.ReadBoolean();

            int n = br.ReadInt32();
            element_set = new int[n];
            for (int i = 0; i < n; i++)
            {
                element_set[i] = br.ReadInt32();
            }
            n = br.ReadInt32();
            state_set = new int[n];
            for (int i = 0; i < n; i++)
            {
                state_set[i] = br.ReadInt32();
            }
            ranged_bullet_icon = br.ReadInt32();
            animation_type = (AnimationType)br.ReadInt32();
        }
        public static Weapon[] LoadArray(System.IO.BinaryReader br)
        {
            int n = br.ReadInt32();
            Weapon[] array_data = new Weapon[n];
            for (int i = 0; i < n; i++)
            {
                array_data[i] = new Weapon(br);
            }
            return array_data;
        }

    }

    /// <summary>
    /// Armor also derives from BaseItem directly. Unlike Weapon, it stores no hit, animation id or
    /// AnimationType, and its own fields start with price and eva.
    /// </summary>
    [Serializable]
    public class Armor : BaseItem
    {
        public int price = 0;
        public int eva = 0;
        public int atk = 0;
        public int def = 0;
        public int spi = 0;
        public int agi = 0;
        public int maxhp_plus = 0;
        public int maxmp_plus = 0;
        public int dmg_plus = 0;
        public int cri_plus = 0;
        public int mdmg_plus = 0;
        public int ini_plus = 0;
        public int res_plus = 0;
        public bool prevent_critical = false;
        public bool half_mp_cost = false;
        public bool double_exp_gain = false;
        public bool auto_hp_recover = false;
        public int[] element_set = new int[0];
        public int[] state_set = new int[0];
        /// <summary>
        /// Writes in field declaration order after the base fields, with both sets count-prefixed
        /// at the end. The stream constructor below reads the same sequence.
        /// </summary>
        public override void binary_write(System.IO.BinaryWriter bw)
        {
            base.binary_write(bw);
            bw.Write(price);
            bw.Write(eva);
            bw.Write(atk);
            bw.Write(def);
            bw.Write(spi);
            bw.Write(agi);
            bw.Write(maxhp_plus);
            bw.Write(maxmp_plus);
            bw.Write(dmg_plus);
            bw.Write(cri_plus);
            bw.Write(mdmg_plus);
            bw.Write(ini_plus);
            bw.Write(res_plus);
            bw.Write(prevent_critical);
            bw.Write(half_mp_cost);
            bw.Write(double_exp_gain);
            bw.Write(auto_hp_recover);
            int n = element_set.Length;
            bw.Write(n);
            for (int i = 0; i < n; i++)
            {
                bw.Write(element_set[i]);
            }

            n = state_set.Length;
            bw.Write(n);
            for (int i = 0; i < n; i++)
            {
                bw.Write(state_set[i]);
            }
        }
        public Armor()
        {
        }

        public Armor(System.IO.BinaryReader br)
            : base(br)
        {
            price = br.ReadInt32();
            eva = br.ReadInt32();
            atk = br.ReadInt32();
            def = br.ReadInt32();
            spi = br.ReadInt32();
            agi = br.ReadInt32();
            maxhp_plus = br.ReadInt32();
            maxmp_plus = br.ReadInt32();
            dmg_plus = br.ReadInt32();
            cri_plus = br.ReadInt32();
            mdmg_plus = br.ReadInt32();
            ini_plus = br.ReadInt32();
            res_plus = br.ReadInt32();
            prevent_critical = br.ReadBoolean();
            half_mp_cost = br.ReadBoolean();
            double_exp_gain = br.ReadBoolean();
            auto_hp_recover = br.ReadBoolean();

            int n = br.ReadInt32();
            element_set = new int[n];
            for (int i = 0; i < n; i++)
            {
                element_set[i] = br.ReadInt32();
            }
            n = br.ReadInt32();
            state_set = new int[n];
            for (int i = 0; i < n; i++)
            {
                state_set[i] = br.ReadInt32();
            }
        }

        /// <summary>
        /// Each record read consumes the BaseItem fields and then the Armor fields.
        /// </summary>
        public static Armor[] LoadArray(System.IO.BinaryReader br)
        {
            int n = br.ReadInt32();
            Armor[] array_data = new Armor[n];
            for (int i = 0; i < n; i++)
            {
                array_data[i] = new Armor(br);
            }
            return array_data;
        }


	}
}
