namespace ChartboostSDK
{
	// Constants that specify the type of scoring level being recorded.
	public enum CBLevelType {

		//Retrieves the max level reached. For example, your game has two stages, 1-1 and 1-2, and the player only reached 1-1 and went no further.
		HIGHEST_LEVEL_REACHED =1,
		//Determines the current level reached. Use when your game level has ended. Using the same example, this type will send either 1-1 or 1-2, labeling the current level when the level ended.
		CURRENT_AREA =2,
		/* Determines the current game level reached for a game where a character level is applicable.
		* Character levels apply when there are multiple different playable characters, and each character has a level that can be increased independently.
		* For example, your game has a main character level (e.g. a God-like character whose strength can increase from a value of 1 to 100) and each “opponent character” can also level up from 1 to 100.
		*/
		CHARACTER_LEVEL =3,
		/* Use this when recording a custom sequential level where the level can only progress incrementally. For example you are making an RPG game and there are 20 locations.
		* The game requires the player to MUST progress from location 1 to location 2 before location 3. The global level can only increase as a result of a player advancing to the next location.
		*/
		OTHER_SEQUENTIAL =4,
		/* Use this when recording a custom non-sequential level. This is where the player is not forced to progress sequentially.
		* An example is if your game has a highest level, and the the player can replay a lower level. Another example is your game has multiple different choices of character (A, B, and C) that can be independently leveled up.
		* The level achieved in this string is potentially lower than the highest value.
		*/
		OTHER_NONSEQUENTIAL =5
		
	}
}
