/*
 * Hides the fence renderer in the keeper view and shows it in the shooter view.
 */
using UnityEngine;

public class UrbanEnvElement : VariableEnvElement {

	public Renderer fenceRenderer;
	
	protected override void EnvChange (bool forKeeper) {
		fenceRenderer.enabled = !forKeeper;
	}
}
