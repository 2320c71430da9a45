using InscryptionAPI.Helpers;
using System.Reflection;
using UnityEngine;

namespace RevenantMod
{
    /// <summary>
    /// Loads images embedded in this assembly by file name.
    /// </summary>
    internal class Asset
    {
        private static Assembly _assembly;

        public static Assembly CurrentAssembly =>
            _assembly ?? (_assembly = Assembly.GetExecutingAssembly());

        /// <summary>
        /// Adds a prefix, adds ".png" if missing, and lower-cases the name, so "Torsavex" loads
        /// "ability_torsavex.png".
        /// </summary>
        public static Texture2D LoadIcon(string name) =>
            TextureHelper.GetImageAsTexture(("ability_" + name + (name.EndsWith(".png" ) ? "" : ".png")).ToLowerInvariant(), CurrentAssembly);

        public static Texture2D LoadPortrait(string name) =>
            TextureHelper.GetImageAsTexture(("portrait_" + name + (name.EndsWith(".png") ? "" : ".png")).ToLowerInvariant(), CurrentAssembly);

        /// <summary>
        /// "Torsavex" loads "portrait_torsavex_emission.png". A name already ending in "_emission.png"
        /// gets no second suffix.
        /// </summary>
        public static Texture2D LoadEmission(string name) =>
            TextureHelper.GetImageAsTexture(("portrait_" + name + (name.EndsWith("_emission.png")?"":"_emission.png")).ToLowerInvariant(), CurrentAssembly);

        /// <summary>
        /// No prefix and no lower-casing here, so the name must match the resource's case.
        /// </summary>
        public static Texture2D LoadTexture(string name) =>
            TextureHelper.GetImageAsTexture(name + (name.EndsWith(".png") ? "" : ".png"), CurrentAssembly);

        public static Sprite LoadSprite(string name) =>
            TextureHelper.ConvertTexture(TextureHelper.GetImageAsTexture(name + (name.EndsWith(".png") ? "" : ".png"), CurrentAssembly));
    }
}
