/*
 * Swaps the goal's materials so the keeper view shows the goal without its net and the shooter
 * view shows it with the net.
 */
using UnityEngine;

public class StadiumEnvElement : VariableEnvElement {

	public Renderer goalRenderer;
	
	public Material[] withNetMaterial;
	public Material[] withoutNetMaterial;
	
	protected override void EnvChange (bool forKeeper) {
		goalRenderer.materials = forKeeper ? withoutNetMaterial : withNetMaterial;
	}
}
