using CoreSystem;
using UIMod;
using UIMod.Components;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Both ComponentsBase overrides are empty, so this component adds no behavior.
/// </summary>
public class SideInfoHandler : ComponentsBase
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public override void ResetControlComponents()
    {

    }

    public override void SetControlComponents()
    {

    }
}
