/*
 * Wraps an array of MapInfos in a struct.
 */
namespace RPG
{
	public struct MapInfosArray 
	{
		public MapInfos[] MapInfoArray;
	}
}
