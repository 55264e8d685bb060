/*
 * Overrides ComponentsBase's two control-component hooks with empty bodies; Start and Update are
 * empty as well.
 */
using CoreSystem;
using UnityEngine;

public class MapMenuHandler : ComponentsBase
{
	private	void	Start()
	{
	}

	private	void	Update()
	{
	}

	public override void ResetControlComponents()
	{
	}

	public override void SetControlComponents()
	{
	}
}
