/*
 * Lets a card trade one bone for one energy while the player has under six energy. If the energy
 * cap isn't full, each use also raises the cap by one and counts it in active. At the end of the
 * owner's turn, those extra cap points are removed, along with any energy above the reduced cap.
 */
using DiskCardGame;
using System;
using System.Collections;
using UnityEngine;
using InscryptionAPI.Guid;
using InscryptionAPI.Card;
using InscryptionAPI.Ascension;

namespace RevenantMod
{
    public class ActivatedBonesToEnergy : ActivatedAbilityBehaviour
    {
        public override Ability Ability => ability;

        public override int BonesCost => bonesCost;

        public static Ability ability;
        private const int bonesCost = 1;

        public override bool CanActivate()
        {
            return ResourcesManager.Instance.PlayerEnergy < 6;
        }

        private int active = 0;

        public override IEnumerator Activate()
        {
            yield return this.PreSuccessfulTriggerSequence();
            this.Card.Anim.StrongNegationEffect();
            AudioController.Instance.PlaySound2D("creepy_cue_long_lower", MixerGroup.TableObjectsSFX, 1f, 0.625f);
            if (!ResourcesManager.Instance.EnergyAtMax)
            {
                yield return ResourcesManager.Instance.AddMaxEnergy(1);
                active++;
            }
            yield return ResourcesManager.Instance.AddEnergy(1);
            yield return LearnAbility(0f);
        }

        public override bool RespondsToTurnEnd(bool playerTurnEnd)
        {
            // Only the card's own side's turn end counts: a player card responds when
            // playerTurnEnd is true.
            return active > 0 && Card.OpponentCard != playerTurnEnd && !this.Card.Dead;
        }

        public override IEnumerator OnTurnEnd(bool playerTurnEnd)
        {
            this.Card.Anim.StrongNegationEffect();
            // Trims energy to the cap minus active before the cap shrinks; e.g. max 6, active 2,
            // energy 5 spends 1, leaving 4.
            yield return ResourcesManager.Instance.SpendEnergy(ResourcesManager.Instance.PlayerEnergy > ResourcesManager.Instance.PlayerMaxEnergy - active ? ResourcesManager.Instance.PlayerEnergy - Math.Max(0, ResourcesManager.Instance.PlayerMaxEnergy - active) : 0);
            // Math.Min stops the removal from exceeding the current cap.
            yield return InscryptionAPI.Helpers.ResourcesManagerHelpers.RemoveMaxEnergy(ResourcesManager.Instance, Math.Min(active, ResourcesManager.Instance.PlayerMaxEnergy));
            active = 0;
            yield break;
        }
    }
}
