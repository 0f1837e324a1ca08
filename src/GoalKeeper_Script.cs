using UnityEngine;

/// <summary>
/// The goalkeeper's state: GoalKeeperJump sets a dive, Area_Script sends it back to its origin.
/// </summary>
public class GoalKeeper_Script : MonoBehaviour {

	public enum GoalKeeper_State { GO_ORIGIN, JUMP_LEFT, JUMP_RIGHT };

	public GoalKeeper_State state;
}
