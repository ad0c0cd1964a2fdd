// Stand-in for the Game Center binding's GameCenterLeaderboardTimeScope (outside code, not part of this project).
public enum GameCenterLeaderboardTimeScope
{
	Today,
	Week,
	AllTime
}
