/*
 * Special abilities that reshape a card's graveyard copy when it dies. OuroCoreBase answers every
 * IModifyDeadCard call by adding +1 attack and +1 health to the copy. It then passes the copy to
 * the virtual ModifyOuroCard, which subclasses override to raise a cost. OuroCoreBones raises the
 * bones cost and, once the copy lands in the graveyard, asks GraveyardManager.DrawCard to draw it
 * for the player. OuroCoreEnergy raises the energy cost instead.
 */
using DiskCardGame;
using InscryptionAPI.Card;
using InscryptionAPI.Triggers;
using System.Collections;
using static GraveyardManager;

namespace RevenantMod
{
    public class OuroCoreBase : SpecialCardBehaviour, IModifyDeadCard
    {
        private const string PluginPrefix = "RevenantMod";
        private const string abilityName = "OuroCoreBase";

        /// <summary>
        /// Registered during static initialisation; the Id is the handle
        /// SpecialTriggeredAbilityManager returns for this type.
        /// </summary>
        public static readonly SpecialTriggeredAbility Base = SpecialTriggeredAbilityManager.Add(PluginPrefix, abilityName, typeof(OuroCoreBase)).Id;

        public bool RespondsToModifyDeadCard(CardInfo deadCard, bool wasSacrifice, bool opponentCard, CardInfo killer) => true;
        public CardInfo OnModifyDeadCard(CardInfo deadCard, bool wasSacrifice, bool opponentCard, CardInfo killer)
        {
            UnityEngine.Debug.Log("OuroCoreBase running");
            deadCard.Mods.Add(new CardModificationInfo(1, 1));
            return ModifyOuroCard(deadCard);
        }
        public virtual CardInfo ModifyOuroCard(CardInfo ouroCard)
        {
            return ouroCard;
        }
    }

    public class OuroCoreBones : OuroCoreBase, IOnCardAddedToGraveyard
    {
        private const string PluginPrefix = "RevenantMod";
        private const string abilityName = "OuroCoreBones";

        public static readonly SpecialTriggeredAbility Bones = SpecialTriggeredAbilityManager.Add(PluginPrefix, abilityName, typeof(OuroCoreBones)).Id;

        /// <summary>
        /// Responds only when the graveyard copy has the same name as this card.
        /// </summary>
        public bool RespondsToAddDeadCardToPile(CardInfo deadCard, bool wasSacrifice, bool opponentCard, CardInfo killer) => deadCard.name == PlayableCard.Info.name;
        public IEnumerator OnAddDeadCardToPile(CardInfo deadCard, bool wasSacrifice, bool opponentCard, CardInfo killer)
        {
            UnityEngine.Debug.Log("Ourobones drawn");
            yield return Singleton<GraveyardManager>.Instance.DrawCard(deadCard, DrawType.Player);
        }

        public override CardInfo ModifyOuroCard(CardInfo ouroCard)
        {
            UnityEngine.Debug.Log("Modify Bone Cost");
            // Sprint on the dying card halves the added bones cost, giving 1 instead of 2.
            ouroCard.Mods.Add(new CardModificationInfo 
            {
                bonesCostAdjustment = PlayableCard.HasAbility(Ability.Sprint) ? 1 : 2
            });

            UnityEngine.Debug.Log($"Bone Cost : {ouroCard.BonesCost}");
            return ouroCard;
        }
    }

    public class OuroCoreEnergy : OuroCoreBase
    {
        private const string PluginPrefix = "RevenantMod";
        private const string abilityName = "OuroCoreEnergy";

        public static readonly SpecialTriggeredAbility Energy = SpecialTriggeredAbilityManager.Add(PluginPrefix, abilityName, typeof(OuroCoreEnergy)).Id;

        public override CardInfo ModifyOuroCard(CardInfo ouroCard)
        {
            UnityEngine.Debug.Log("Modify Energy Cost");
            // EnergyCost is read before this mod is added. Below 5 it rises by 2, or by 1 with
            // Sprint; at exactly 5 it rises by 1; above 5 it is unchanged. So without Sprint, 3
            // becomes 5, 5 becomes 6 and 6 stays 6.
            ouroCard.Mods.Add(new CardModificationInfo
            {
                energyCostAdjustment = ouroCard.EnergyCost < 5 ? 
                (PlayableCard.HasAbility(Ability.Sprint) ? 1 : 2) : 
                (ouroCard.EnergyCost == 5 ? 1 : 0)
            }) ;

            UnityEngine.Debug.Log($"Energy Cost : {ouroCard.EnergyCost}");
            return ouroCard;
        }
    }
}
