/// <summary>
/// Kinds of achievement: levelling, kills, hires, mission completions and purchases.
/// </summary>
public enum AchievementType
{
	LvlUp,
	KillPolice,
	KillTraders,
	HireAssistent,
	KillBeast,
	CompliteStoryMissions,
	CompliteOpenWorldMissions,
	BuyBonusObjects


}
