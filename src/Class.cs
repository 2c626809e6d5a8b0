/*
 * Holds one class's weapon and armor id sets, one-cell element and state rank tables, an optional
 * skill name and its skill learnings.
 */
namespace RPG
{
	public class Class
	{
		public int id;
		public string name = "";
		public int position;
		public int[] weapon_set;
		public int[] armor_set;
		public Table element_ranks = new Table(1);
		public Table state_ranks = new Table(1);
		public bool skill_name_valid;
		public string skill_name = "";
		public Learning[] learnings;
	}

	public class Learning
	{
		public int level = 1;
		public int skill_id = 1;
	}


}
