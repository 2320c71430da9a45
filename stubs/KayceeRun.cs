// Stand-in for the KCM run mod (GUID zorro.inscryption.infiniscryption.p03kayceerun), an optional
// plug-in the plug-in only asks for by GUID.
using BepInEx;

namespace Infiniscryption.P03KayceeRun
{
    [BepInPlugin("zorro.inscryption.infiniscryption.p03kayceerun", "P03KayceeRun", "1.0.0")]
    public class P03Plugin : BaseUnityPlugin { }
}
