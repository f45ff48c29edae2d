/*
 * Gathers constants for mover code: bit flags for motion options, requests and object types,
 * numbered item-update codes, combat and tick values, and enums for trade, skill, PvP and PK
 * cases. Apart from the chat colours, which are instance fields made anew for each MoverDefine,
 * everything is const or a nested enum.
 */
using Microsoft.Xna.Framework;

namespace Madrigal.Lib
{
    public class MoverDefine
    {
        public const int MaxName = 64;
        
        /// <summary>
        /// Each option is one bit (1, 2, 4, 8), so options combine with OR, e.g. SwdForce | HitSlow
        /// = 0x0009, and are tested with AND; None has no bits set.
        /// </summary>
        public const int MotionOptionNone = 0x0000;
        public const int MotionOptionSwdForce = 0x0001;
        public const int MotionOptionFixed = 0x0002;
        public const int MotionOptionNoTrans = 0x0004;
        public const int MotionOptionHitSlow = 0x0008;


        public const int ReqUseSkill = 0x0001;
        public const int ReqMotion = 0x0002;
        
        /// <summary>
        /// Player, Monster and Ctrl take low bits while Flying sits at bit 16, so a flying player
        /// is 0x00010001 and AND with ObjTypeFlying isolates that flag.
        /// </summary>
        public const int ObjTypePlayer = 0x0001;
        public const int ObjTypeMonster = 0x0002;
        public const int ObjTypeCtrl = 0x0004;
        public const int ObjTypeFlying = 0x00010000;

        public const int CriticalProbability = 3;
        public const int CriticalBerserkHP = 30;
        public const int CriticalBerserkProb = 22;
        public const int CriticalAfterDeath = 22;

         public enum ReplaceType
        {
            Normal,
            Force
        }
        
        public enum SlaughterType
        {
            Attack,
            Kill,
            Recovery,
            Set
        }

        public enum TradeConfirmType
        {
            Error,  // 처리실패
            OK
        }

        public enum TradeState
        {
            Item,
            OK,
            Confirm
        }
        
        public enum SkillUseType
        {
            Normal,
            QueueStart,
            Queueing,
        }
 
        public enum PVPMode
        {
            None,
            GuildWar,
            PK,
            Duel
        }
 
        /// <summary>
        /// Nine values cover every pairing of Normal, Semi and Chao; taking those as 0, 1, 2, a
        /// value equals first * 3 + second, e.g. SemiChao = 1 * 3 + 2 = 5.
        /// </summary>
        public enum PKType
        {
	        NormalNormal,
	        NormalSemi,
	        NormalChao,
	        SemiNormal,
	        SemiSemi,
	        SemiChao,
	        ChaoNormal,
	        ChaoSemi,
	        ChaoChao
        }
 
        /// <summary>
        /// Consecutive codes 0 to 18, one per item-update kind; PetVisDefaultSlotSize after them is
        /// a slot count, not an update code.
        /// </summary>
        public const int UpdateItemNum = 0;
        public const int UpdateItemHP = 1;
        public const int UpdateItemRN = 2;
        public const int UpdateItemAO = 3;
        public const int UpdateItemRAO = 4;
        public const int UpdateItemIR = 5;
        public const int UpdateItemPiercingSize = 6;
        public const int UpdateItemPiercing = 7;
        public const int UpdateItemCoolTime = 8;
        public const int UpdateItemFlag = 9;
        public const int UpdateItemRandomOptItemID = 10;
        public const int UpdateItemKeepTime = 11;
        public const int UpdateItemRepairNum = 12;
        public const int UpdateItemUltimatePiercingSize = 13;
        public const int UpdateItemUltimatePiercing = 14;
        public const int UpdateItemPetVisSize = 15;
        public const int UpdateItemPetVisItem = 16;
        public const int UpdateItemPetVisItemSwap = 17;
        public const int UpdateItemTransformVisPet = 18;
        public const int PetVisDefaultSlotSize = 2;
        
        /// <summary>
        /// Arguments run red, green, blue, alpha; Monster is white at alpha 160 of 255, so it draws
        /// partly transparent.
        /// </summary>
        public Color PlayerChat = new Color(255, 255, 255, 255);
        public Color NPCChat = new Color(255, 160, 160, 255);
        public Color Monster = new Color(255, 255, 255, 160);
        public Color Party = new Color(112, 240, 112, 255);
        public Color GuildCombat = new Color(0, 255, 0, 255);

        public const int RestateLow = 50;
        public const int AddCheerPoint = 3600;
        public const int MaxCheerPoint = 3;
        public const int NullChangeParam = int.MaxValue;

        // Tick func parameter
        public const int NextTickDuel = 1;
        public const int NextTickEndDuel = 90;  // second
        public const int NextTickRecovery = 2;
        public const int NextTickRecoveryStand = 3;

        // constant    
        public const int LegendClassNormal = 0;		// 일반
        public const int LegendClassMaster = 1;	// 영웅
        public const int LegendClassHero = 2;		// 전설

    }
}
