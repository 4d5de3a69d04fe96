/*
 * Activates the Google Play Games platform on Start and signs the user in. Once sign-in succeeds,
 * it reports the locally saved "gameScore" to a leaderboard and unlocks achievements by score
 * threshold. The login flag, set only after a successful sign-in, gates the leaderboard and
 * achievement UI methods.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

public class GPService : MonoBehaviour
{
	/// <summary>
	/// Stays false if sign-in fails, so both Show methods then do nothing.
	/// </summary>
	private bool login;

	private const string leadBoardID = "LEADERBOARD_ID_PLACEHOLDER";

	private const string achiveID1 = "ACHIEVEMENT_ID_1_PLACEHOLDER";
	private const string achiveID2 = "ACHIEVEMENT_ID_2_PLACEHOLDER";
	private const string achiveID3 = "ACHIEVEMENT_ID_3_PLACEHOLDER";
	private const string achiveID4 = "ACHIEVEMENT_ID_4_PLACEHOLDER";
	private const string achiveID5 = "ACHIEVEMENT_ID_5_PLACEHOLDER";

	void LoadScores() {
		// The callback runs asynchronously and prints one tab-indented line per score.
		Social.LoadScores("Leaderboard01", scores => {
			if (scores.Length > 0) {
				print("Got " + scores.Length + " scores");
				string myScores = "Leaderboard:\n";
				foreach (IScore score in scores)
					myScores += "\t" + score.userID + " " + score.formattedValue + " " + score.date + "\n";
				print(myScores);
			}
			else
				print("No scores loaded");
		});
	}

	void Start()
	{
		PlayGamesPlatform.DebugLogEnabled = true;
		PlayGamesPlatform.Activate();

		// Authentication is asynchronous, so score reporting and achievements happen only inside
		// the success branch.
		Social.localUser.Authenticate((bool success) => {
			if (success) {
				print ("Login success!");
				this.login = true;

				//add score
				Social.ReportScore(this.scoreGet(), leadBoardID, (bool successScore) => {});
				//add achive
				this.setAchive();
			}
			else {
				print ("Login fail!");
			}
		});
	}

	/// <summary>
	/// Returns 0 when no score has been saved.
	/// </summary>
	private int scoreGet() {
		int gameScore = 0;
		if(PlayerPrefs.HasKey("gameScore")) {
			gameScore = PlayerPrefs.GetInt("gameScore");
		}

		return gameScore;
	}

	public void ShowLeaderboard () {
		if (this.login) {
			Social.ShowLeaderboardUI();
		}
	}

	public void ShowAchives () {
		if (this.login) {
			Social.ShowAchievementsUI();
		}
	}

	private void getAchive (string ID) {
		// Reporting 100 percent unlocks the achievement in one step; the result is ignored.
		Social.ReportProgress(
				ID,
				100.0f,
				(result) => {
		});
	}

	/// <summary>
	/// Thresholds are checked independently, so a score of 5000 unlocks the first three
	/// achievements.
	/// </summary>
	private void setAchive() {
		int gameScore = this.scoreGet();

		//Acrchive add
		if(gameScore >= 1000) {
			this.getAchive(achiveID1);
		}

		if(gameScore >= 2000) {
			this.getAchive(achiveID2);
		}

		if(gameScore >= 4000) {
			this.getAchive(achiveID3);
		}

		if(gameScore >= 8000) {
			this.getAchive(achiveID4);
		}

		if(gameScore >= 16000) {
			this.getAchive(achiveID5);
		}
	}

	void Update()
	{
	}
}
