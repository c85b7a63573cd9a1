/*
 * On click, asks the game services plugin to display leaderboards for the given id.
 */
using UnityEngine;
public class GoogleAchievementsButton : MonoBehaviour {
	private void OnClick(){
		pririto.plugins.GameServicesPlugin.DisplayLeaderboards( "YOUR_LEADERBOARD_ID" );
	}
}
