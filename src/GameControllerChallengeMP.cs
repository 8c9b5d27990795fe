/*
 * Adds no members, so IsMp stays false and all challenge behaviour is inherited unchanged.
 */
using UnityEngine;

public class GameControllerChallengeMP : GameControllerChallenge {
	
}
