/// <summary>
/// Groups compile-time string constants for achievements, a leaderboard and an event, so callers
/// can refer to these identifiers by field name instead of repeating the literal strings.
/// </summary>
public static class GPGSIds {
	public const string achievement_lord_of_the_worlds = "YOUR_ACHIEVEMENT_LORD_OF_THE_WORLDS_ID";
	public const string achievement_engineer = "YOUR_ACHIEVEMENT_ENGINEER_ID";
	public const string leaderboard_kings_of_the_game = "YOUR_LEADERBOARD_KINGS_OF_THE_GAME_ID";
	public const string event_score = "YOUR_EVENT_SCORE_ID";
	public const string achievement_beginner = "YOUR_ACHIEVEMENT_BEGINNER_ID";
	public const string achievement_learner = "YOUR_ACHIEVEMENT_LEARNER_ID";
	public const string achievement_creator = "YOUR_ACHIEVEMENT_CREATOR_ID";
}
