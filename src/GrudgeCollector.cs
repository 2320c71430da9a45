/*
 * The card keeps one mod and a hit counter. Every second time a card on its side is dealt damage,
 * it gains 1 attack through that mod.
 */
using DiskCardGame;
using System.Collections;
using UnityEngine;

namespace RevenantMod;
public class GrudgeCollector : AbilityBehaviour
{
    public static Ability ability;
    public const string ModSingletonId = "RevenantMod_GrudgeCollector";
    public override Ability Ability => ability;
    private CardModificationInfo _modInfo;
    private int hitTaken = 0;
    private void Start()
    {
        _modInfo = new() { singletonId = ModSingletonId };
        Card.AddTemporaryMod(_modInfo);
    }
    /// <summary>
    /// Fires whenever an allied card is dealt damage.
    /// </summary>
    public override bool RespondsToOtherCardDealtDamage(PlayableCard attacker, int amount, PlayableCard target) => target.OpponentCard == Card.OpponentCard;
    /// <summary>
    /// Any two hits, from any attackers, make one point of attack. The first hit sets the counter
    /// to 1, and the second adds +1 attack and resets the counter to 0.
    /// </summary>
    public override IEnumerator OnOtherCardDealtDamage(PlayableCard attacker, int amount, PlayableCard target)
    {
        // Fancy sequence setup thing
        yield return base.PreSuccessfulTriggerSequence();
        hitTaken++;
        Card.Anim.StrongNegationEffect();
        if (hitTaken > 1)
        {
            Singleton<ViewManager>.Instance.SwitchToView(View.Board, false, true);
            Card.Anim.PlayTransformAnimation();
            _modInfo.attackAdjustment++;
            hitTaken = 0;
            // The mod is changed in place rather than re-added, so OnStatsChanged is called to
            // refresh the displayed stats.
            base.Card.OnStatsChanged();
            yield return new WaitForSeconds(0.5f);
            Singleton<ViewManager>.Instance.Controller.LockState = ViewLockState.Unlocked;
        }
        yield return base.LearnAbility(0.5f);
    }
}
