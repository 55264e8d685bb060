/*
 * Field-only attribute whose Name stores the constructor argument unchanged; ModAssetsReferences
 * tags each of its sound clips with one.
 */
using System;

namespace UIMod.Unity
{
    [AttributeUsage(AttributeTargets.Field)]
    public class AssetNameAttribute : Attribute
    {
        //
        // Fields
        //

        public readonly string Name;

        //
        // Constructors
        //

        public AssetNameAttribute(string name)
        {
            Name = name;
        }
    }
}
