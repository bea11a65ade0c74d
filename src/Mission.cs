/// <summary>
/// Serializable record of one mission: its environment (missionBase), its place there, texts and
/// rewards.
/// </summary>
[System.Serializable]
public class Mission
{
	public int missionBase;

	public string MissionSummary;

	public string[] details;

	public int CashReward;

	public int XP_Reward;

	public int MissionIndex;

	public int isLocked;
}
