/*
 * At the start of each of its owner's turns, the card loses 1 attack and 1 health through one
 * shared mod, and it dies once its health reaches 0.
 */
using DiskCardGame;
using System.Collections;

namespace RevenantMod;
public class Decay : AbilityBehaviour
{
    public static Ability ability;
    public const string ModSingletonId = "RevenantMod_Decay";
    public override Ability Ability => ability;
    private CardModificationInfo _modInfo;
    private void Start()
    {
        // The mod is added once and then changed in place, so the losses build up. A 3/2 card is
        // 2/1 after one upkeep and 1/0 after two, and at 1/0 it dies.
        _modInfo = new() { singletonId = ModSingletonId };
        Card.AddTemporaryMod(_modInfo);
    }
    public override bool RespondsToUpkeep(bool playerUpkeep) => base.Card.OpponentCard != playerUpkeep && !Card.Dead;
    public override IEnumerator OnUpkeep(bool playerUpkeep)
    {
        yield return base.PreSuccessfulTriggerSequence();
        base.Card.Anim.StrongNegationEffect();
        _modInfo.attackAdjustment--;
        _modInfo.healthAdjustment--;
        base.Card.Anim.StrongNegationEffect();
        yield return base.LearnAbility(0.5f);
        if (Card.Health <= 0)
            yield return Card.Die(false);
    }
}
