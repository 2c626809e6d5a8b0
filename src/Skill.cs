/*
 * Defines a skill on top of UsableItem, adding costs, stat bonuses, summon data, animation and
 * special-effect settings, and a binary format. The BinaryReader constructor first lets the base
 * class read its part, then reads this class's fields in a fixed order. binary_write repeats that
 * order exactly, so any new field must go into both at the same position. LoadArray reads a count
 * followed by that many skills. Enums are stored as Int32 values.
 */
using System.Xml.Serialization;
using System.IO;

namespace RPG
{
	public enum AnimationType { Spell, Attack, Throw, Ranged, Contact, Launch, Custom, Summon };

	public class Skill:UsableItem
	{
		// the  members that are shared by weapons and armors are in the parent class, UsableItem

		public int pp = 0; // base points
		public int mp_cost;
		public int hit = 100; // base ratio
		public string message1 = "";
		public string message2 = "";
		public int price;
		public bool isPassive;

		public int maxhp_plus;
		public int maxmp_plus;
		public int spi_plus;
		public int eva_plus;
		public int atk_plus;
		public int def_plus;
		public int agi_plus;
		public int dmg_plus;
		public int cri_plus;
		public int mdmg_plus;
		public int ini_plus;
		public int res_plus;

		/// <summary>
		/// Starts as an empty array rather than null, so binary_write can write its length without
		/// a null check.
		/// </summary>
		public int[] effect_icons = new int [0]; // chained effects

		public bool no_hate;

		public int summon_index;
		public int summon_x;
		public int summon_y;

		// new graphical effects

		public int ranged_bullet_icon; // a bullet for a ranger's attack
		public AnimationType animation_type;

		public SkillSpecialEffect SpecialEffect;
		
		// set blank defaults

		public Skill()
		{
		}

		public Skill(string name, int icon_indx)
		{
			this.name = name;
			this.icon_index = icon_indx;
		}

		/// <summary>
		/// The base class consumes its fields from the stream first, and only then are this class's
		/// fields read, matching binary_write.
		/// </summary>
		public Skill(BinaryReader br):base(br)
		{
			this.pp = br.ReadInt32();
			this.mp_cost = br.ReadInt32();
			this.hit = br.ReadInt32();
			this.message1 = br.ReadString();
			this.message2 = br.ReadString();
			this.price = br.ReadInt32();
			this.isPassive = br.ReadBoolean();
			this.maxhp_plus = br.ReadInt32();
			this.maxmp_plus = br.ReadInt32();
			this.spi_plus = br.ReadInt32();
			this.eva_plus = br.ReadInt32();
			this.atk_plus = br.ReadInt32();
			this.def_plus = br.ReadInt32();
			this.agi_plus = br.ReadInt32();
			this.dmg_plus = br.ReadInt32();
			this.cri_plus = br.ReadInt32();
			this.mdmg_plus = br.ReadInt32();
			this.ini_plus = br.ReadInt32();
			this.res_plus = br.ReadInt32();
			this.no_hate = br.ReadBoolean();
			this.summon_index = br.ReadInt32();
			this.summon_x = br.ReadInt32();
			this.summon_y = br.ReadInt32();
			this.ranged_bullet_icon = br.ReadInt32();
			// Both enums are read as their Int32 value and cast back, the same way binary_write
			// stores them.
			this.animation_type = (AnimationType)br.ReadInt32();
			this.SpecialEffect = (SkillSpecialEffect)br.ReadInt32();
			// A length prefix comes before the icons. A count of 0 yields an empty array, and a
			// negative count makes the array allocation throw.
			int num = br.ReadInt32();
			this.effect_icons = new int [num];
			for (int i = 0; i < num; i++)
			{
				this.effect_icons[i] = br.ReadInt32();
			}
		}

		/// <summary>
		/// Expects an Int32 count followed by that many serialized skills. For example, a count of
		/// 3 reads three skills in turn and leaves the reader positioned just after the last one.
		/// </summary>
		public static Skill[] LoadArray(BinaryReader br)
		{
			int num = br.ReadInt32();
			Skill[] array_data = new Skill [ num ];
			for (int i=0; i < num; i++)
			{
				array_data[i] = new Skill(br);
			}
			return array_data;

		}

		/// <summary>
		/// Writes the base fields first so the layout mirrors the BinaryReader constructor.
		/// </summary>
		public override void binary_write(BinaryWriter bw)
		{
			base.binary_write(bw);

			bw.Write(this.pp);
			bw.Write(this.mp_cost);
			bw.Write(this.hit);
			bw.Write(this.message1);
			bw.Write(this.message2);
			bw.Write(this.price);
			bw.Write(this.isPassive);
			bw.Write(this.maxhp_plus);
			bw.Write(this.maxmp_plus);
			bw.Write(this.spi_plus);
			bw.Write(this.eva_plus);
			bw.Write(this.atk_plus);
			bw.Write(this.def_plus);
			bw.Write(this.agi_plus);
			bw.Write(this.dmg_plus);
			bw.Write(this.cri_plus);
			bw.Write(this.mdmg_plus);
			bw.Write(this.ini_plus);
			bw.Write(this.res_plus);
			bw.Write(no_hate);
			bw.Write(summon_index);
			bw.Write(summon_x);
			bw.Write(summon_y);
			bw.Write(this.ranged_bullet_icon);
			bw.Write((int)this.animation_type);
			bw.Write((int)this.SpecialEffect);
			// The length is written before the values so the reader knows how many Int32s to read
			// back.
			bw.Write(effect_icons.Length);
			foreach (int i in effect_icons)
			{
				bw.Write(i);
			}
		}

		/// <summary>
		/// Treats a skill as a blank slot when its name is empty or exactly " - EMPTY - ". Any
		/// other spacing or letter case counts as a real skill.
		/// </summary>
		public bool isEmptySkill()
		{
			return (this.name == " - EMPTY - " || this.name == "");
		}
	}
}
