/*
 * Lists the special effects a skill may carry. Skill stores them as Int32.
 */
namespace RPG
{
	public enum SkillSpecialEffect
	{
		None,
		Hide,
		Hunt
	}
	
}
