/*
 * Holds a status condition's settings: flat plus modifiers that default to 0, rate fields that
 * default to 100, slip damage, duration and release rules, related element and state id sets, and
 * four messages plus a note.
 */
namespace RPG
{
	public class State
	{
		public int id;
		public string name = "";
		public int icon_index;
		public int restriction;
		/// <summary>
		/// Priority starts at 5 rather than 0 when no value is set.
		/// </summary>
		public int priority = 5;
		public bool nonresistance;
		public bool offset_by_opposite;
		public int atk_plus;
		public int def_plus;
		public int spi_plus;
		public int agi_plus;
		public int dmg_plus;
		public int hp_plus;
		public int mdmg_plus;
		public int mp_plus;
		public int ini_plus;
		public int cri_plus;
		public int eva_plus;
		public int res_plus;
		/// <summary>
		/// Rate fields default to 100, while every plus field above defaults to 0.
		/// </summary>
		public int atk_rate = 100;
		public int def_rate = 100;
		public int spi_rate = 100;
		public int agi_rate = 100;
		public int dmg_rate = 100;
		public int hp_rate = 100;
		public int mdmg_rate = 100;
		public int mp_rate = 100;
		public int ini_rate = 100;
		public int cri_rate = 100;
		public int eva_rate = 100;
		public int res_rate = 100;
		
		
		public bool slip_damage;
		public int slip_damage_ratio; 
		public int slip_damage_fixed;

		public bool reduce_hit_ratio;


		/// <summary>
		/// Defaults to true, unlike the other flags, which start false.
		/// </summary>
		public bool battle_only = true;
		public int hold_turn;
		public bool release_by_damage;
		public int auto_release_prob;
		/// <summary>
		/// element_set and state_set stay null until assigned, unlike the string fields, which
		/// start empty.
		/// </summary>
		public int[] element_set;
		public int[] state_set;
		public string message1 = "";
		public string message2 = "";
		public string message3 = "";
		public string message4 = "";
		public string note = "";

		public State()
		{
		}
	}

	}
