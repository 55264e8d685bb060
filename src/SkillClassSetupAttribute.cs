/*
 * Marks classes only; it carries no data, and its constructor just calls the base.
 */
using System;
using UnityEngine;
using CoreSystem;
using UIMod;
using UnityEngine.UI;
using UIMod.Components;
using UIMod.Extensions;

[AttributeUsage(AttributeTargets.Class)]
public class SkillClassSetupAttribute : Attribute
{
    public SkillClassSetupAttribute() : base() { }
}
