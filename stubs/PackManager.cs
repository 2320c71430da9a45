// Stand-in for the pack manager (GUID zorro.inscryption.infiniscryption.packmanager), an optional
// plug-in: it keeps one pack per card prefix, made on first ask.
using System.Collections.Generic;
using BepInEx;
using UnityEngine;

namespace Infiniscryption.PackManagement
{
    [BepInPlugin("zorro.inscryption.infiniscryption.packmanager", "PackManager", "1.0.0")]
    public class PackPlugin : BaseUnityPlugin { }

    public class PackInfo
    {
        public enum PackMetacategory { LeshyPack, GrimoraPack, P03Pack }
        public string Title { get; set; }
        public string Description { get; set; }
        public Texture2D Texture { get; private set; }
        public List<PackMetacategory> ValidFor { get; } = new();
        public bool SplitPackByCardTemple { get; set; } = true;
        public void SetTexture(Texture2D texture) => Texture = texture;
    }

    public static class PackManager
    {
        private static readonly Dictionary<string, PackInfo> packs = new();

        public static PackInfo GetPackInfo(string prefix)
        {
            if (!packs.TryGetValue(prefix, out PackInfo pack))
                packs[prefix] = pack = new PackInfo();
            return pack;
        }
    }
}
