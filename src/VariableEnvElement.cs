/*
 * Base for scene pieces that change between keeper and shooter views; the default EnvChange does
 * nothing.
 */
using UnityEngine;

public class VariableEnvElement : MonoBehaviour {

	public void EnvChangeForKeeper() {
		EnvChange(true);
	}
	
	public void EnvChangeForShooter() {
		EnvChange(false);
	}
	
	protected virtual void EnvChange(bool forKeeper) {}

}
