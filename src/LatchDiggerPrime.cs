/*
 * Works like the Bone Digger latch, adding one bone at the end of its owner's turn while alive.
 * The ability it latches onto other cards is this same ability.
 */
using DiskCardGame;
using System.Collections;
using UnityEngine;

namespace RevenantMod
{
    public class LatchDiggerPrime : Latch
    {
        public static Ability ability;
        public override Ability Ability => ability;
        /// <summary>
        /// Latching a card therefore passes on this bone-making latch itself, not plain Bone
        /// Digger.
        /// </summary>
        public override Ability LatchAbility => ability;

        public override bool RespondsToTurnEnd(bool playerTurnEnd) => Card.OpponentCard != playerTurnEnd && !Card.Dead;
        public override IEnumerator OnTurnEnd(bool playerTurnEnd)
        {
            yield return PreSuccessfulTriggerSequence();
            ViewManager.Instance.SwitchToView(View.Default, false, true);
            yield return new WaitForSeconds(0.1f);

            Card.Anim.LightNegationEffect();
            yield return ResourcesManager.Instance.AddBones(1, Card.Slot);

            yield return new WaitForSeconds(0.1f);

            ViewManager.Instance.Controller.LockState = ViewLockState.Unlocked;
            yield return LearnAbility(0.5f);
        }
    }
}
