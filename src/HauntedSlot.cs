using DiskCardGame;
using InscryptionAPI.Card;
using System.Collections;
using System.Collections.Generic;

namespace RevenantMod;
/// <summary>
/// Left by Haunter Linger in the slot where its card dies: the first creature that resolves in
/// that slot gains all the old sigils, and the haunt ends there.
/// </summary>
public class HauntedSlot : NonCardTriggerReceiver
{
    private CardSlot slot;
    private List<Ability> sigils;
    public static void SetupSlot(PlayableCard card)
    {
        HauntedSlot haunt = Singleton<BoardManager>.Instance.gameObject.AddComponent<HauntedSlot>();
        haunt.slot = card.Slot;
        haunt.sigils = card.AllAbilities();
    }
    public override bool RespondsToOtherCardResolve(PlayableCard otherCard) => otherCard.Slot == slot;
    public override IEnumerator OnOtherCardResolve(PlayableCard otherCard)
    {
        otherCard.Anim.PlayTransformAnimation();
        otherCard.AddTemporaryMod(new CardModificationInfo { abilities = sigils });
        Destroy(this);
        yield break;
    }
}
